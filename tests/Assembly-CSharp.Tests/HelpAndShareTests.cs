// Help, exit and share from the program's start on the server stand-in: the beer park's help and exit, the settings' how-to-play
// closed, and the turntable's share (its own and the prize popup's) with the share task it finishes.
using System.Linq;
using JavaStandIns;
using UnityEngine;
using Xunit;

public class HelpAndShareTests
{
	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";

	// On level 11 the map shows neither the park's help nor its exit; in the park its help opens with the park's text and
	// closes; its exit goes back to the map.
	[Fact]
	public void TheParksHelpOpensAndClosesAndItsExitGoesBackToTheMap()
	{
		using Game game = new Game();
		game.StartToLobby(LobbyTests.Gold10);
		Assert.False(Game.Click("UI_HLobby/_beerParkController/DescButton") || Game.Click("UI_HLobby/_beerParkController/ExitButton"));
		Assert.True(Game.Click("UI_HLobby/_beerObj"));
		Assert.True(game.RunUntil(() => LPCommon._advanceProcessState && !NetworkController.isWaitingForResponse));

		Assert.True(Game.Click("UI_HLobby/_beerParkController/DescButton"));
		Assert.True(game.RunUntil(() => LobbyTests.Shown<BeerParkDescPopup>() && PopupManager.instance.GetPopup<BeerParkDescPopup>().label.text == Localization.Get("lb_beerpark_desc")));
		Assert.True(Game.CloseTopPopup());
		Assert.True(game.RunUntil(() => !LobbyTests.Shown<BeerParkDescPopup>(), 5));

		Assert.True(Game.Click("UI_HLobby/_beerParkController/ExitButton"));
		Assert.False(LPCommon._advanceProcessState);
		Assert.Null(GameObject.Find("UI_HLobby/_beerParkController"));
		Assert.True(game.RunUntil(() => Program.Shown(LobbyTests.LevelButton(1)) != null, 5));
		Assert.NotNull(GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel"));
	}

	// Settings → how to play: the help opens over the settings and its close leaves the settings shown.
	[Fact]
	public void TheSettingsHowToPlayClosesBackToTheSettings()
	{
		using Game game = new Game();
		game.StartToLobby(LobbyTests.Cleared4);
		Assert.True(Game.Click("UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_settingBtn"));
		Assert.True(game.RunUntil(() => LobbyTests.Shown<SettingPopup>() && NetworkController.waitingCount == 0));
		Assert.True(Game.Click(Popups + "SettingPopup/HowToPlayButton"));
		Assert.True(game.RunUntil(() => LobbyTests.Shown<LevelHelpPopup>()));
		Assert.True(Game.CloseTopPopup());
		Assert.True(game.RunUntil(() => !LobbyTests.Shown<LevelHelpPopup>(), 10));
		Assert.True(LobbyTests.Shown<SettingPopup>());
		Assert.Same(PopupManager.instance.GetPopup<SettingPopup>(), PopupManager.instance.GetTop());
	}

	// The prize popup's share after a spin, then the turntable's own: each goes to the share stand-in, which answers it
	// shared; the game says so and the server records the day's share, which finishes the share task (the first slot):
	// its points are claimed once, and a later share leaves it claimed.
	[Fact]
	public void TheTurntablesSharesFinishTheShareTaskWhosePointsAreClaimedOnce()
	{
		using Game game = new Game();
		game.StartToLobby(LobbyTests.Cleared4);
		Replies.Record record = game.server.replies.RecordOf(LPCommon.instance.user._number);
		const string Turntable = Popups + "TurntableActivityPopup/", Task = Turntable + "Popup/TaskToday/UIGrid/taskItem_0/";
		EventsTests.Tap(game, "UI_HLobby/turntableBtn");
		Assert.Equal("0/1", GameObject.Find(Task + "_ProgressLabel").GetComponent<UILabel>().text);
		Assert.Null(GameObject.Find(Task + "_getBtn"));

		EventsTests.Tap(game, Turntable + "beginBtn");
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "FriendPointGachaPopup/ShareBtn") != null, 20));
		WXUtil.Shares.Clear();
		EventsTests.Tap(game, Popups + "FriendPointGachaPopup/ShareBtn");
		Assert.Equal(new[] { "0", "share_image" }, WXUtil.Shares.Single());
		Assert.True(InviteTests.Toast(Localization.Get("lp_share_successe")));
		Assert.Equal(Replies.Today(), record.turnTableShareDay);
		Assert.Equal("1/1", GameObject.Find(Task + "_ProgressLabel").GetComponent<UILabel>().text);

		EventsTests.Tap(game, Popups + "FriendPointGachaPopup/Ok2Btn");
		EventsTests.Tap(game, Task + "_getBtn");
		Assert.Equal(10, record.points);
		Assert.Equal("10", GameObject.Find(Turntable + "allIntegral_Label").GetComponent<UILabel>().text);
		Assert.False(Game.Click(Task + "_getBtn"));

		// The turntable's own share: shared the same way, and the task stays claimed.
		EventsTests.Tap(game, Turntable + "shareBtn");
		Assert.Equal(2, WXUtil.Shares.Count);
		Assert.True(InviteTests.Toast(Localization.Get("lp_share_successe")));
		Assert.NotNull(GameObject.Find(Task + "_mask"));
		Assert.False(Game.Click(Task + "_getBtn"));
		Assert.Equal(10, record.points);
	}
}
