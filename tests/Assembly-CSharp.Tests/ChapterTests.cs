// The chapter gate between the first chapter and the second, from the program's start on the server stand-in: its popup,
// the chapter opened with keys, asking friends for help.
using System.Linq;
using UnityEngine;
using Xunit;

public class ChapterTests
{
	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";
	// An account that has cleared the first chapter (levels 1 to 10), whose second chapter is still locked.
	static void Cleared10(Replies.User user)
	{
		for (short level = 1; level <= 10; level++)
			user.medals[level] = 2;
	}

	static bool Shown<T>() where T : LPCommonPopup
	{
		return PopupManager.instance.IsPopupShown<T>();
	}

	static string Text(string path)
	{
		return GameObject.Find(path)?.GetComponent<UILabel>()?.text;
	}

	// The second chapter's gate on the map: its button, clicked.
	static void ClickGate()
	{
		HorizontalGate gate = Object.FindObjectsOfType<HorizontalGate>().Single();
		Assert.True(Program.Click(gate.transform.Find("_btn").gameObject));
	}

	[Fact]
	public void TheGateOpensTheChapterPopupAndKeysOpenTheChapter()
	{
		using Game game = new Game();
		game.StartToLobby(user => { Cleared10(user); user.items[CommonRewardType.CRT_MAP_KEY] = 4; });
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.True(game.RunUntil(() => Object.FindObjectsOfType<HorizontalGate>().Length == 1));

		// The gate asks the server for the friends' help (none yet) and opens the chapter's popup with the server's prices.
		ClickGate();
		Assert.True(game.RunUntil(() => Shown<ChapterPopup>()));
		Assert.Equal("60", Text(Popups + "ChapterPopup/_ruby"));
		Assert.Equal("3", Text(Popups + "ChapterPopup/_keys"));
		Assert.Equal("(0/3)", Text(Popups + "ChapterPopup/_help"));

		// Keys: confirmed, the server takes three of the four and opens the chapter; the game says so and opens it on the map.
		Assert.True(Game.Click(Popups + "ChapterPopup/_keysButton"));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay")));
		Assert.True(game.RunUntil(() => account.lastUnlockStage == 2));
		Assert.Equal(1, account.items[CommonRewardType.CRT_MAP_KEY]);
		Assert.True(game.RunUntil(() => Game.Click(Popups + "LPCommonDialog/_okStyle/Okay")));
		Assert.True(game.RunUntil(() => !HorizontalStageController.instance.IsLocked(1)));
		Assert.Equal(2, LPCommon.instance.lastUnlockStage);
	}

	[Fact]
	public void AskingFriendsForHelpSendsTheRequestAndTheirHelpOpensTheChapter()
	{
		using Game game = new Game();
		game.StartToLobby(Cleared10);
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		Replies.User[] friends = { game.server.replies.Account("bear"), game.server.replies.Account("fox"), game.server.replies.Account("cat") };
		foreach (Replies.User friend in friends)
			game.server.replies.MakeFriends(account, friend);
		Assert.True(game.RunUntil(() => Object.FindObjectsOfType<HorizontalGate>().Length == 1));
		ClickGate();
		Assert.True(game.RunUntil(() => Shown<ChapterPopup>()));

		// Help: fewer friends helped than the price, so the game asks the server for the friends to ask.
		Assert.True(Game.Click(Popups + "ChapterPopup/_helpButton"));
		Assert.True(game.RunUntil(() => Shown<AskForHelpPopup>()));
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "AskForHelpPopup/_dragpanel").GetComponentsInChildren<AskForHelpPopupListItem>().Length == 3));
		Assert.Equal("Ask 3 friends to help open the chapter.", Text(Popups + "AskForHelpPopup/_desc"));

		// The first press picks the friends not asked yet, the second sends: the server records the three, whose
		// mailboxes hold the request.
		Assert.True(Game.Click(Popups + "AskForHelpPopup/RequestButton"));
		Assert.True(Game.Click(Popups + "AskForHelpPopup/RequestButton"));
		Assert.True(game.RunUntil(() => account.chapterHelpAsked.Count == 3));
		Assert.All(friends, friend => Assert.Equal(MailType.MT_STAGE_OPEN, (MailType)friend.mail.Single().nMailType));
		Assert.True(game.RunUntil(() => !Shown<AskForHelpPopup>()));

		// Once the three helped, the gate opens the chapter by their help.
		account.chapterHelpers[2] = new System.Collections.Generic.HashSet<long>(friends.Select(f => f.userNo));
		ClickGate();
		Assert.True(game.RunUntil(() => account.lastUnlockStage == 2));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "LPCommonDialog/_okStyle/Okay")));
		Assert.True(game.RunUntil(() => !HorizontalStageController.instance.IsLocked(1)));
	}

	[Fact]
	public void RubiesOpenTheChapter()
	{
		using Game game = new Game();
		game.StartToLobby(user => { Cleared10(user); user.rubies = 70; });
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.True(game.RunUntil(() => Object.FindObjectsOfType<HorizontalGate>().Length == 1));
		ClickGate();
		Assert.True(game.RunUntil(() => Shown<ChapterPopup>()));

		// Seventy rubies, sixty asked: confirmed, the server takes them and opens the chapter; the game's count follows.
		Assert.True(Game.Click(Popups + "ChapterPopup/_rubyButton"));
		Assert.Equal("Open the chapter with 60 rubies?", Text(Popups + "LPCommonDialog/_message"));
		Assert.True(Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay"));
		Assert.True(game.RunUntil(() => account.lastUnlockStage == 2));
		Assert.Equal(10, account.rubies);
		Assert.True(game.RunUntil(() => LPCommon.instance.ruby == 10));
	}
}
