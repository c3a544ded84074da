// The lobby's function icons (LPFunctionIcon), shown and opened by the code's rules from the server's function list, and
// the lobby's James and Brown buttons, from the program's start on the server stand-in.
using UnityEngine;
using Xunit;

public class FunctionIconTests
{
	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";

	static bool Shown<T>() where T : LPCommonPopup
	{
		return PopupManager.instance.IsPopupShown<T>();
	}

	// Clicks the button and waits until the server's replies are in.
	static void Tap(Game game, string path)
	{
		Assert.True(Game.Click(path), "no button " + path);
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse, 10));
		for (int i = 0; i < 10; i++)
			Engine.Frame();
	}

	[Fact]
	public void TheIconsShowByTheServersFunctionsAndALockedOneShowsTheLevelItOpensAt()
	{
		using Game game = new Game();
		// A new account on level 1, without hearts, stays in the lobby.
		game.StartToLobby(user => user.hearts = 0);
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		// The turntable shows on level 1 and opens on level 2: its click shows the level instead.
		Tap(game, "UI_HLobby/turntableBtn");
		Assert.True(Shown<FuncOpenLevelPopup>());
		Assert.False(Shown<TurntableActivityPopup>());
		Assert.Equal(string.Format(Localization.Get("lb_func_open_condition"), Replies.TurntableOpenLevel, "Turntable"),
			GameObject.Find(Popups + "FuncOpenLevelPopup/label").GetComponent<UILabel>().text);
		Tap(game, Popups + "FuncOpenLevelPopup/OkayButton");
		Assert.True(game.RunUntil(() => !Shown<FuncOpenLevelPopup>(), 5));
		// Today not signed: the sign-in shows, open; the month card and the welcome stamp show too.
		Assert.True(GameObject.Find("UI_HLobby/_monthCardBtn") != null);
		Assert.True(GameObject.Find("UI_HLobby/WelcomeStampBtn") != null);
		Tap(game, "UI_HLobby/_signBtn");
		Assert.True(Shown<SignInPopup>());
	}

	[Fact]
	public void JamesAndBrownAreAnsweredWithoutTheDataSyncError()
	{
		using Game game = new Game();
		game.StartToLobby(user => user.hearts = 0);
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		Tap(game, "UI_HLobby/JamesButton");
		Tap(game, "UI_HLobby/BrownButton");
		Assert.False(Shown<LPCommonDialog>());
	}
}
