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

	// A new account on level 1, without hearts, stays in the lobby.
	static Game Lobby()
	{
		Game game = new Game();
		game.StartToLobby(user => user.hearts = 0);
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		return game;
	}

	[Fact]
	public void TheIconsShowByTheServersFunctionsAndALockedOneShowsTheLevelItOpensAt()
	{
		using Game game = Lobby();
		// The welcome stamps show on level 1 and open on level 2: their click shows that level instead.
		EventsTests.Tap(game, "UI_HLobby/WelcomeStampBtn");
		Assert.True(Shown<FuncOpenLevelPopup>());
		Assert.False(Shown<WelcomeStampPopup>());
		Assert.Equal(string.Format(Localization.Get("lb_func_open_condition"), Replies.WelcomeStampOpenLevel, "Welcome stamps"),
			GameObject.Find(Popups + "FuncOpenLevelPopup/label").GetComponent<UILabel>().text);
		EventsTests.Tap(game, Popups + "FuncOpenLevelPopup/OkayButton");
		Assert.True(game.RunUntil(() => !Shown<FuncOpenLevelPopup>(), 5));
		// The turntable (its event on) shows; the month card opens the shop; today not signed, the sign-in shows, and opens.
		Assert.True(GameObject.Find("UI_HLobby/turntableBtn") != null);
		EventsTests.Tap(game, "UI_HLobby/_monthCardBtn");
		Assert.True(Shown<ShopPopup>());
		EventsTests.Tap(game, Popups + "ShopPopup/ClosePopupButton");
		Assert.True(game.RunUntil(() => !Shown<ShopPopup>(), 5));
		EventsTests.Tap(game, "UI_HLobby/_signBtn");
		Assert.True(Shown<SignInPopup>());
	}

	[Fact]
	public void JamesAndBrownAreAnsweredWithoutTheDataSyncError()
	{
		using Game game = Lobby();
		EventsTests.Tap(game, "UI_HLobby/JamesButton");
		EventsTests.Tap(game, "UI_HLobby/BrownButton");
		Assert.False(Shown<LPCommonDialog>());
	}
}
