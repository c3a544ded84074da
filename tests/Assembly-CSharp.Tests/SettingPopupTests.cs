// The settings popup's account jobs from the program's start on the server stand-in: the purchase info, the head icon and
// the name, kept by the server for the next start.
using UnityEngine;
using Xunit;

public class SettingPopupTests
{
	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";
	const string Setting = Popups + "SettingPopup/";

	internal static void OpenSettings(Game game)
	{
		Assert.True(Game.Click("UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_settingBtn"));
		// Input waits for the popup's request (the name's change count and price), as the game blocks it.
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<SettingPopup>() && NetworkController.waitingCount == 0));
	}

	/// <summary>The name typed after the change-name button, and the text of the dialog it brings.</summary>
	internal static string TypeName(Game game, string name)
	{
		Assert.True(Game.Click(Setting + "ChangeNameButton"));
		Program.SetText(GameObject.Find(Setting + "nameInput"), name);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LPCommonDialog>()));
		return GameObject.Find(Popups + "LPCommonDialog/_message").GetComponent<UILabel>().text;
	}

	static string Label(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void PurchaseInfoShowsTheAccountsRubiesAndClosesBackToTheSettings()
	{
		using Game game = new Game();
		game.StartToLobby(user => { LobbyTests.Cleared4(user); user.rubies = 321; });
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		OpenSettings(game);
		Assert.True(Game.Click(Setting + "PurchaseInfoButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<PurchaseInfoPopup>()));
		Assert.Equal(account.rubies.ToString("N0"), Label(Popups + "PurchaseInfoPopup/_freeRuby"));
		Assert.Equal("0", Label(Popups + "PurchaseInfoPopup/_payRuby"));
		Assert.True(Game.Click(Popups + "PurchaseInfoPopup/ClosePopupButton"));
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<PurchaseInfoPopup>()));
		Assert.True(PopupManager.instance.GetTop() is SettingPopup);
	}

	[Fact]
	public void AHeadIconChosenIsShownAndKeptForTheNextStart()
	{
		using Game game = new Game();
		game.StartToLobby(LobbyTests.Cleared4);
		int chosen = LPCommon.HeadID % 6 + 1;   // another than the account's
		OpenSettings(game);
		Assert.True(Game.Click(Setting + "ChangeHeadButton"));
		Assert.True(Game.Click(Setting + "headPanel/head" + chosen));
		Assert.True(game.RunUntil(() => GameObject.Find(Setting + "headPanel") == null));
		Assert.Equal("icon_head_" + chosen, GameObject.Find(Setting + "headIcon").GetComponent<UISprite>().spriteName);
		Assert.Equal("icon_head_" + chosen, LPCommon._myPhoto.GetComponent<HorizontalPhoto>()._photoSprite.spriteName);

		game.StartToLobby();
		Assert.Equal("icon_head_" + chosen, LPCommon._myPhoto.GetComponent<HorizontalPhoto>()._photoSprite.spriteName);
		OpenSettings(game);
		Assert.Equal("icon_head_" + chosen, GameObject.Find(Setting + "headIcon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void ANewNameIsKeptAndOnlyTheFirstChangeIsFree()
	{
		using Game game = new Game();
		game.StartToLobby(LobbyTests.Cleared4);
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		OpenSettings(game);
		int rubies = account.rubies;
		Assert.Equal(string.Format(Localization.Get("lb_00035_1"), "Anna", 0), TypeName(game, "Anna"));
		Assert.True(Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay"));
		Assert.True(game.RunUntil(() => GameObject.Find(Setting + "namePrompt") != null));   // the server counts one change
		Assert.Equal("Anna", GameObject.Find(Setting + "nameInput").GetComponent<UIInput>().value);
		Assert.Equal(("Anna", 1, rubies), (account.name, account.nameChanges, account.rubies));

		// The next start shows it; a second change costs the server's price.
		game.StartToLobby(user => user.rubies = Replies.RenameRubies + 10);
		OpenSettings(game);
		Assert.Equal("Anna", GameObject.Find(Setting + "nameInput").GetComponent<UIInput>().value);
		Assert.True(game.RunUntil(() => GameObject.Find(Setting + "namePrompt") != null));
		Assert.Contains(" " + Replies.RenameRubies + " rubies", TypeName(game, "Bob"));   // the dialog states the price
		Assert.True(Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay"));
		Assert.True(game.RunUntil(() => LPCommon.Nick == "Bob"));
		Assert.Equal(("Bob", 2, 10), (account.name, account.nameChanges, account.rubies));
	}

	// The code's own check refuses an empty name (nothing is sent); the server refuses a paid change the account can't pay,
	// and the old name comes back.
	[Fact]
	public void AnEmptyNameOrOneTooFewRubiesPayForIsRefused()
	{
		using Game game = new Game();
		game.StartToLobby(user => { LobbyTests.Cleared4(user); user.nameChanges = 1; user.rubies = Replies.RenameRubies - 1; });
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		string name = account.name;
		OpenSettings(game);
		Assert.Equal(Localization.Get("lb_setting_not_requirements"), TypeName(game, ""));
		Assert.True(Game.Click(Popups + "LPCommonDialog/_okStyle/Okay"));
		Assert.Equal(name, GameObject.Find(Setting + "nameInput").GetComponent<UIInput>().value);

		TypeName(game, "Anna");
		Assert.True(Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LPCommonDialog>()
			&& Label(Popups + "LPCommonDialog/_message") == Localization.Get("lobby_shortage_of_ruby")));
		Assert.Equal(name, GameObject.Find(Setting + "nameInput").GetComponent<UIInput>().value);
		Assert.Equal((name, 1), (account.name, account.nameChanges));
	}
}
