// The offline branch, the app's pause and resume, and the network's error paths, each from the program's start on the
// server stand-in: a start with the server down logs in from the local saves, the next online start sends what was
// played offline, a pause reserves the heart-refill notification, and a failed request ends in the code's own dialog.
using System;
using System.Linq;
using System.Reflection;
using JavaStandIns;
using UnityEngine;
using Xunit;

public class OfflineTests
{
	const string Dialog = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/LPCommonDialog";

	static bool InLevel()
	{
		return StageControl.instance != null && StageControl.instance._isLoaded && StageControl.instance._isCharged;
	}

	internal static string DialogText()
	{
		GameObject message = GameObject.Find(Dialog + "/_message");
		return message == null ? null : message.GetComponent<UILabel>().text;
	}

	[Fact]
	public void AStartWithTheServerDownPlaysFromTheLocalSavesAndTheNextStartSendsThatPlay()
	{
		// One online start: the new player's tutorial level 1 takes one of the account's 5 hearts; the app ends.
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(InLevel));
		long userNo = LPCommon.instance.user._number;
		int coins = LPCommon.instance.friendCoin;
		Program.Quit();

		// The server is down: the start logs in offline from the saves and reaches the lobby with what was saved, then
		// starts level 1 again, on a heart of its own count.
		game.server.Down();
		game.Start();
		Assert.True(game.RunUntil(() => NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.True(LPCommon.IsOfflineLogin);
		Assert.Equal(userNo, LPCommon.instance.user._number);
		Assert.Equal(4, LPCommon.instance.heartCount);
		Assert.Equal(coins, LPCommon.instance.friendCoin);
		Assert.Equal(1, LPCommon.instance.lastLevel);
		Assert.True(game.RunUntil(() => InLevel() && NetworkProxy.instance.storage.getAsset(CommonRewardType.CRT_HEART) == 3));
		Program.Quit();

		// The server is back: the next start sends the offline play before its first request, and the account has it.
		game.server.Up();
		game.Start();
		Assert.True(game.RunUntil(() => NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.False(LPCommon.IsOfflineLogin);
		Assert.False(NetworkProxy.instance.storage.needSynchronize());
		Assert.Equal(3, game.server.replies.GetUser(userNo).hearts);
	}

	// A start that finds the account stored checks its version before the sign-in SDK answers; that check logs in only
	// if the sign-in came first, the sign-in's own does: one login, so level 1 starts once, on one heart.
	[Fact]
	public void ASecondOnlineStartLogsInOnceAndTakesOneHeart()
	{
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(InLevel));
		long userNo = LPCommon.instance.user._number;
		Program.Quit();

		game.Start();
		Assert.True(game.RunUntil(InLevel));
		for (int i = 0; i < 600; i++)
			Engine.Frame();
		Assert.Equal(3, game.server.replies.GetUser(userNo).hearts);
	}

	[Fact]
	public void APauseReservesTheHeartRefillNotificationForTheTimeToFullHeartsAndTheResumeCancelsIt()
	{
		// In the lobby (the first chapter's tutorial levels cleared) the account has 4 hearts and the next on its way back.
		using Game game = new Game();
		game.StartToLobby(user =>
		{
			for (short level = 1; level <= 4; level++)
				user.medals[level] = 2;
			user.hearts = 4;
		});
		var reserved = LPAOSNotifcation.instance().scheduled;
		long remaining = LPCommon.instance.remainingForHeart;
		Assert.Equal(4, LPCommon.instance.heartCount);
		Assert.True(remaining > 0);
		// The hearts are full after the one on its way: the notification is reserved for then, if that is one of the
		// hours the game notifies in (after 8 and up to 23 on its server's clock, UTC + gzHour), else none.
		int zone = TimeUtils.gzHour;
		try
		{
			TimeUtils.gzHour = 12 - DateTime.UtcNow.AddSeconds(remaining).Hour;
			Program.Pause(true);
			Assert.Equal((int)remaining, reserved[1111].seconds);
			Program.Pause(false);
			Assert.False(reserved.ContainsKey(1111));

			TimeUtils.gzHour = 3 - DateTime.UtcNow.AddSeconds(remaining).Hour;
			Program.Pause(true);
			Assert.False(reserved.ContainsKey(1111));
			Program.Pause(false);

			// With the heart alert set off in the settings, none.
			TimeUtils.gzHour = 12 - DateTime.UtcNow.AddSeconds(remaining).Hour;
			Assert.True(Game.Click("UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_settingBtn"));
			Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<SettingPopup>()));
			Assert.True(Game.Click("UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/SettingPopup/_HeartAlertOn"));
			Assert.NotNull(GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/SettingPopup/_HeartAlertOff"));
			Program.Pause(true);
			Assert.False(reserved.ContainsKey(1111));
		}
		finally
		{
			// Back in the foreground: the game's background-logout timer (a thread) stands down.
			Program.Pause(false);
			TimeUtils.gzHour = zone;
		}
	}

	// A reply that is no envelope, or one with an error code and no messages: the request's data-sync error dialog,
	// whose Yes sends it again, and the login goes on once the server answers.
	[Theory]
	[InlineData("broken")]
	[InlineData("error")]
	public void AFailedReplyShowsTheDataSyncErrorAndItsRetryGoesOn(string fault)
	{
		using Game game = new Game();
		game.StartToLobby();
		Program.Quit();
		game.server.fault = fault;
		game.Start();
		Assert.True(game.RunUntil(() => DialogText() == Localization.Get("lb_data_sync_err")));
		game.server.fault = null;
		// Yes on each failed request's dialog (the start's version check, the sign-in's login).
		Assert.True(game.RunUntil(() => !Game.Click(Dialog + "/_yesnoStyle/Okay")
			&& NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.Null(DialogText());
	}

	// While the server can't be reached, a request the code has an offline answer for is answered from the local saves;
	// one it has none for shows the forced-disconnection dialog, whose No in a level goes back to the lobby.
	[Fact]
	public void WhileTheServerIsDownARequestIsAnsweredLocallyOrShowsTheDisconnectionDialog()
	{
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(InLevel));
		game.server.Down();
		NetworkController.instance.HttpAsyncCall(new REQ_ServerTime());
		for (int i = 0; i < 60; i++)
			Engine.Frame();
		Assert.Null(DialogText());

		NetworkController.instance.HttpAsyncCall(new REQ_ShopPackages { userNo = LPCommon.instance.user._number });
		Assert.True(game.RunUntil(() => DialogText() == Localization.Get("lobby_forced_disconnection")));
		Assert.True(Game.Click(Dialog + "/_yesnoStyle/Deny"));
		Assert.True(game.RunUntil(() => LPCommon._curScene == "NewLobby" && !LPCommon._loadingScene));
	}

	// Offline play for an account the server no longer has (the server stand-in started anew while the player played
	// offline): the sync is refused (ERR_FAILED), the local save is cleared, and Yes on the code's dialog goes back to
	// the login.
	[Fact]
	public void OfflinePlayForAnAccountTheServerNoLongerHasGoesBackToTheLogin()
	{
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(InLevel));
		game.server.Down();
		NetworkController.instance.HttpAsyncCall(new REQ_ShopPackages { userNo = LPCommon.instance.user._number });
		Assert.True(game.RunUntil(() => DialogText() == Localization.Get("lobby_forced_disconnection")));
		Assert.True(Game.Click(Dialog + "/_yesnoStyle/Deny"));
		Assert.True(game.RunUntil(() => LPCommon._curScene == "NewLobby" && !LPCommon._loadingScene && NewLobbyControl.instance.isAllReady));
		// Level 1 again, offline: a heart of the local count.
		Assert.True(Game.Click(LobbyTests.LevelButton(1)));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.True(Game.Click("UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => NetworkProxy.instance.storage.needSynchronize()));

		using GameServer anew = GameServer.Start(new Uri(game.server.url).Port);
		Assert.True(game.RunUntil(() => DialogText() == Localization.Get("lp_err_offlinedata")));
		Assert.True(Game.Click(Dialog + "/_yesnoStyle/Okay"));
		Assert.True(game.RunUntil(() => DialogText() == null && LPCommon.loadingState == LOADING_STATE.NONE));
		Assert.Null(StageControl.instance);
	}

	// The local saves: what a session keeps (the last user, assets, items, level progress, the records of offline
	// play) is what the next session loads, and the records go once the server has them.
	[Fact]
	public void TheLocalSavesComeBackOnTheNextLoadAndTheirRecordsGoOnceSynchronized()
	{
		using Game game = new Game();
		LocalStorage saved = new LocalStorage();
		saved.saveLastUserId(7);
		saved.LoadUserConfig(7);
		saved.setAsset(CommonRewardType.CRT_HEART, 2);
		saved.setAsset(CommonRewardType.CRT_FRIEND_COIN, 55);
		saved.saveInventoryItem(CommonRewardType.CRT_MAP_KEY, 3);
		saved.appendInvenItem(CommonRewardType.CRT_MAP_KEY, -1);
		saved.changeStage(4, 2, 900);
		saved.saveUserLog(new LocalCoinLog { delta = 5 });
		saved.SaveAll();

		LocalStorage loaded = new LocalStorage();
		Assert.Equal(7, loaded.getLastUserId());
		loaded.LoadUserConfig(7);
		Assert.Equal(2, loaded.getAsset(CommonRewardType.CRT_HEART));
		Assert.Equal(55, loaded.getAsset(CommonRewardType.CRT_FRIEND_COIN));
		Assert.Equal(2, loaded.getInvenItemCount(CommonRewardType.CRT_MAP_KEY));
		Assert.Equal(2, loaded.getStageInfo(4).medal);
		Assert.True(loaded.needSynchronize());
		REQ_OfflineDataSync req = new REQ_OfflineDataSync();
		loaded.LoadOfflineSync(req);
		Assert.Equal(5, Assert.IsType<LocalCoinLog>(Assert.Single(req.lstUserLogs)).delta);

		loaded.setSynchronized();
		LocalStorage next = new LocalStorage();
		next.LoadUserConfig(7);
		Assert.False(next.needSynchronize());
		req = new REQ_OfflineDataSync();
		next.LoadOfflineSync(req);
		Assert.Empty(req.lstUserLogs);
	}
}
