// The account's way in and out, and friends recommended, each from the program's start on the server stand-in: the
// start's version check against the lowest version the server accepts, the logout after a long pause, and the
// recommended players, to whom "add all" sends friend requests.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class AccountTests
{
	const string Anchor = "UI_Popup/Camera_UI/UIControl/Anchor/";

	// A client older than the lowest version the server accepts gets the update dialog and no login (the server makes
	// no account); with the lowest set back, the start logs in.
	[Fact]
	public void AClientOlderThanTheServerAcceptsIsSentToItsUpdateAndLogsInOnceAccepted()
	{
		using Game game = new Game();
		game.server.replies.SetLowestVersion("1.0.1", null);
		game.Start();
		Assert.True(game.RunUntil(() =>
		{
			Game.Click(Anchor + "LoginCartoon/skipButton");
			return OfflineTests.DialogText() == Localization.Get("error_version_too_low");
		}));
		Assert.Null(game.server.replies.GetUser(100001));

		game.server.replies.SetLowestVersion("1.0.0", null);
		game.StartToLobby();
		Assert.NotNull(game.server.replies.GetUser(LPCommon.instance.user._number));
	}

	// An account whose picture is a number past int's range (eleven digits) logs in, the number kept as its picture's
	// address, as any address that is no built-in head's.
	[Fact]
	public void AnAccountWhosePictureIsALongNumberLogsIn()
	{
		using Game game = new Game();
		game.StartToLobby();
		game.server.replies.GetUser(LPCommon.instance.user._number).iconUrl = "12345678901";
		game.StartToLobby();
		Assert.Equal("12345678901", LPCommon.headUrl);
	}

	// Paused for over a minute, the game's background timer (a thread, counting real seconds) logs the account out: the
	// server logs it, and the resume shows no error. An earlier pause resumed within the minute leaves its thread counting
	// (.NET has no Thread.Abort): the logout still comes at the minute of the pause that is on, not before.
	[Fact]
	public void APauseOfOverAMinuteLogsTheAccountOutWithNoErrorDialog()
	{
		using Game game = new Game();
		game.StartToLobby();
		string logout = "logout of " + LPCommon.instance.user._number;
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(TextWriter.Synchronized(log));
		try
		{
			Program.Pause(true);
			Thread.Sleep(10000);
			Program.Pause(false);
			Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
			Program.Pause(true);
			Stopwatch paused = Stopwatch.StartNew();
			Assert.True(SpinWait.SpinUntil(() => !LPPopupController.isStartUpdateElapsed, 75000));
			Assert.True(paused.Elapsed.TotalSeconds > 59, "logged out " + paused.Elapsed.TotalSeconds + " s into the second pause");
			Assert.True(game.RunUntil(() => log.ToString().Contains(logout) && !NetworkController.isWaitingForResponse));
		}
		finally
		{
			Console.SetOut(stdout);
		}
		Program.Pause(false);
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		Assert.Null(OfflineTests.DialogText());
	}

	// The players recommended (the level start popup's button) are the server's other accounts not yet friends; "add all"
	// sends each a friend request, recorded as the search's add records one, and pressed again sends none.
	[Fact]
	public void RecommendedPlayersAreTheAccountsNotYetFriendsAndAddAllAsksEachOnce()
	{
		using Game game = new Game();
		Replies.User bear = game.server.replies.Account("bear"), fox = game.server.replies.Account("fox"), owl = game.server.replies.Account("owl");
		(bear.name, fox.name, owl.name) = ("Bear", "Fox", "Owl");
		game.StartToLobby(LobbyTests.Gold10);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		game.server.replies.MakeFriends(user, bear);
		Assert.True(Game.Click(LobbyTests.LevelButton(2)));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.True(Game.Click(Anchor + "popupTrs/LevelStartPopup/rankPanel/_addContainer/RecoBtn"));
		PartnerRecoListItem[] Rows() => PopupManager.instance.GetPopup<PartnerRecoPopup>().GetComponentsInChildren<PartnerRecoListItem>();
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<PartnerRecoPopup>() && Rows().Length == 2));
		Assert.Equal(new[] { "Fox", "Owl" }, Rows().Select(row => row.nameLabel.text).OrderBy(name => name));

		Assert.True(Game.Click(Anchor + "popupTrs/PartnerRecoPopup/QuickBtn"));
		Assert.True(game.RunUntil(() => Rows().All(row => !row.addBtn.isEnabled)));
		Assert.Equal(new[] { user.userNo }, fox.friendRequests);
		Assert.Equal(new[] { user.userNo }, owl.friendRequests);
		Assert.Empty(bear.friendRequests);
		Assert.True(Game.Click(Anchor + "popupTrs/PartnerRecoPopup/QuickBtn"));
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		Assert.Single(fox.friendRequests);
	}
}
