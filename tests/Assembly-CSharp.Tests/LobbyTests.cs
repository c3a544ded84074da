// The lobby's jobs from the program's start on the server stand-in: the map's levels and their start popup, the level
// start and its hearts, settings kept for the next start.
using System.Linq;
using RENVIVIA;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	const string Anchor = "UI_Popup/Camera_UI/UIControl/Anchor/";
	const string Popups = Anchor + "popupTrs/";

	// An account that has cleared levels 1 to 4 with two medals each, so the lobby shows its map rather than level 1.
	internal static void Cleared4(Replies.User user)
	{
		for (short level = 1; level <= 4; level++)
			user.medals[level] = 2;
	}

	// An account that has cleared the first chapter (levels 1 to 10) with three medals each, past the beer park's level.
	internal static void Gold10(Replies.User user)
	{
		for (short level = 1; level <= 10; level++)
			user.medals[level] = 3;
	}

	/// <summary>The beer park's first advance level, from the park's button as the lobby reaches it: its LevelStartPopup.</summary>
	internal static void OpenParksFirstLevel(Game game)
	{
		Assert.True(Game.Click("UI_HLobby/_beerObj"));
		Assert.True(game.RunUntil(() => Object.FindObjectsOfType<HorizontalLevelBeer>().Any(l => l.index == Replies.FirstAdvanceLevel && l.btn.isEnabled)));
		Assert.True(Program.Click(Object.FindObjectsOfType<HorizontalLevelBeer>().Single(l => l.index == Replies.FirstAdvanceLevel).btn.gameObject));
		Assert.True(game.RunUntil(() => Shown<LevelStartPopup>()));
	}

	/// <summary>A first-chapter level's button on the map, as `tree` lists it: the map's first row is the second chapter.</summary>
	internal static string LevelButton(int level)
	{
		return "UI_HLobby/UIControl/Anchor/Stage/_scroll/HorizontalStage#2/_buttonTrans/HorizontalLevel#" + level + "/_btn";
	}

	static HorizontalLevel Level(int index)
	{
		return Object.FindObjectsOfType<HorizontalLevel>().FirstOrDefault(l => l.index == index);
	}

	internal static bool Shown<T>() where T : LPCommonPopup
	{
		return PopupManager.instance.IsPopupShown<T>();
	}

	[Fact]
	public void AnOpenLevelOpensItsStartPopupAndStartingTakesAHeartAndLoadsTheLevel()
	{
		using Game game = new Game();
		game.StartToLobby(Cleared4);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);

		// The map shows the first chapter's levels: those up to the next one to play (5) are open, the rest are locked.
		Assert.True(Level(5).btn.isEnabled);
		Assert.False(Level(6).btn.isEnabled);
		Assert.False(Game.Click(LevelButton(6)));
		Assert.False(game.RunUntil(() => Shown<LevelStartPopup>(), 2));

		// An open level: the server's reply opens its start popup with the level and the medals won.
		Assert.True(Game.Click(LevelButton(1)));
		Assert.True(game.RunUntil(() => Shown<LevelStartPopup>()));
		LevelStartPopup popup = PopupManager.instance.GetPopup<LevelStartPopup>();
		Assert.Equal("Level1", popup._level.text);
		Assert.Equal("yinpai", popup.medal.spriteName);

		// Play: the server takes a heart and the level's scene loads through the loading scene.
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded));
		Assert.Equal(Replies.MaxHearts - 1, user.hearts);
		Assert.Equal(1, LPCommon.instance.startGameInfo.mapID);
	}

	[Fact]
	public void WithNoHeartsLeftPlayIsRefusedWithTheHeartShop()
	{
		using Game game = new Game();
		game.StartToLobby(user => { Cleared4(user); user.hearts = 0; });

		Assert.True(Game.Click(LevelButton(1)));
		Assert.True(game.RunUntil(() => Shown<LevelStartPopup>()));
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));

		// No level starts: the code offers the heart shop instead, and the account keeps its (no) hearts.
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "ShopPopup") != null));
		Assert.Null(StageControl.instance);
		Assert.Equal(0, game.server.replies.GetUser(LPCommon.instance.user._number).hearts);
	}

	[Fact]
	public void ADragOnTheMapShowsTheNextChapterAndADragBackTheFirstAgain()
	{
		using Game game = new Game();
		game.StartToLobby(Cleared4);
		// The map's rows are two chapters, one above another: the next chapter's first level (level 11) pressed and dragged
		// down onto level 1 moves the map by level 1's chapter; then the next chapter's row dragged up by its own height
		// onto the row above, the map is back on level 1's chapter.
		const string map = "UI_HLobby/UIControl/Anchor/Stage/_scroll";
		System.Func<int[]> levels = () => GameObject.Find(map).GetComponentsInChildren<HorizontalLevel>().Select(l => l.index).ToArray();
		Program.Drag(map + "/HorizontalStage#1/_buttonTrans/HorizontalLevel#1/_btn", map + "/HorizontalStage#2/_buttonTrans/HorizontalLevel#1/_btn");
		Assert.Equal(1, HorizontalStageController.instance.GetCurrentIndex());
		Assert.Equal(Enumerable.Range(11, 10), levels());
		Program.Drag(map + "/HorizontalStage#1", map + "/HorizontalStage#2");
		Assert.Equal(0, HorizontalStageController.instance.GetCurrentIndex());
		Assert.Contains(1, levels());
	}

	[Fact]
	public void SettingsAreSavedForTheNextStart()
	{
		using Game game = new Game();
		game.StartToLobby(Cleared4);
		Assert.True(Game.Click(Anchor + "LeftBottom_Panel/_settingBtn"));
		Assert.True(game.RunUntil(() => Shown<SettingPopup>()));

		// Music off, then the colour blindness filter for red.
		Assert.True(Game.Click(Popups + "SettingPopup/_BGMOn"));
		Assert.Equal(0f, Speaker.instance.MusicVolume);
		Assert.NotNull(GameObject.Find(Popups + "SettingPopup/_BGMOff"));
		Assert.True(Game.Click(Popups + "SettingPopup/ColorBlindnessButton"));
		Assert.True(game.RunUntil(() => Shown<ColorBlindnessPopup>()));
		Assert.True(Game.Click(Popups + "ColorBlindnessPopup/ToggleForRed"));
		Assert.True(Game.Click(Popups + "ColorBlindnessPopup/OkayButton"));
		Assert.True(game.RunUntil(() => !Shown<ColorBlindnessPopup>()));

		// The language page: English, confirmed in the change popup, is the one selected.
		Assert.True(Game.Click(Popups + "SettingPopup/LanguageButton"));
		Assert.True(Game.Click(Popups + "SettingPopup/_languageButtons/English"));
		Assert.True(game.RunUntil(() => Shown<LanguageChangePopup>()));
		Assert.True(Game.Click(Popups + "LanguageChangePopup/OkayButton"));
		Assert.Equal("set_SelectOn_btn", GameObject.Find(Popups + "SettingPopup/_languageButtons/English").GetComponent<UISprite>().spriteName);
		// The language page opened again still shows English.
		Assert.True(Game.Click(Popups + "SettingPopup/SettingCloseButton"));
		Assert.True(Game.Click(Popups + "SettingPopup/LanguageButton"));
		Assert.Equal("set_SelectOn_btn", GameObject.Find(Popups + "SettingPopup/_languageButtons/English").GetComponent<UISprite>().spriteName);

		// Closing (the language page, then the popup) saves them where the next start reads them: the data folder's PlayerPrefs.
		Assert.True(Game.Click(Popups + "SettingPopup/SettingCloseButton"));
		Assert.True(Game.Click(Popups + "SettingPopup/SettingCloseButton"));
		Assert.True(game.RunUntil(() => !Shown<SettingPopup>()));
		string saved = System.IO.File.ReadAllText(System.IO.Path.Combine(game.dataPath, "PlayerPrefs.json"));
		Assert.Contains("\"soundBGM\":[\"int\",\"0\"]", saved);
		Assert.Contains("\"ColorBlind\":[\"string\",\"Red\"]", saved);
		Assert.Contains("\"LPLanguage\":[\"string\",\"English\"]", saved);
	}

	// Switch user, shown once the account is bound (the sign-in SDK's bind view): the game starts again from its first scene,
	// the login screen shows and the sign-in logs in anew, back to the lobby.
	[Fact]
	public void SwitchUserGoesBackToTheLoginAndLogsInAgain()
	{
		using Game game = new Game();
		game.StartToLobby(Cleared4);
		Assert.True(game.RunUntil(() => Intro.instance == null));   // the login screen gone
		long user = LPCommon.instance.user._number;
		NewLobbyControl lobby = NewLobbyControl.instance;
		Assert.True(Game.Click(Anchor + "LeftBottom_Panel/_settingBtn"));
		Assert.True(game.RunUntil(() => Shown<SettingPopup>()));
		Assert.Null(GameObject.Find(Popups + "SettingPopup/_swicthUserButton"));
		Assert.True(Game.Click(Popups + "SettingPopup/_bindButton"));
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "SettingPopup/_swicthUserButton") != null));

		Game.Click(Popups + "SettingPopup/_swicthUserButton");   // the restart takes the button away with the lobby
		Assert.True(game.RunUntil(() => Intro.instance != null && lobby == null));
		Assert.True(game.RunUntil(() => NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.Equal(user, LPCommon.instance.user._number);
	}

	[Fact]
	public void TheChapterListShowsEachChaptersGoldProgress()
	{
		using Game game = new Game();
		game.StartToLobby(user => { Cleared4(user); user.medals[1] = user.medals[2] = 3; });
		Assert.True(Game.Click("UI_HLobby/UIControl/Anchor/ChapterList/_showBtn"));
		game.RunUntil(() => false, 1);

		// The first chapter's row: two of its ten levels have all three medals (gold).
		ChapterListItem row = Object.FindObjectsOfType<ChapterListItem>().Single(i => i.data != null && i.data.index == 0);
		Assert.Equal("Chapter 1", row.transform.Find("_chapterName").GetComponent<UILabel>().text);
		Assert.Equal("2/10", row.transform.Find("_goldProcess").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TheBeerParkStaysShutBeforeItsLevelWithTheFunctionOpenPopup()
	{
		using Game game = new Game();
		game.StartToLobby(Cleared4);

		// The server's function list opens the park at level 11; the player is on level 5.
		Assert.True(Game.Click("UI_HLobby/_beerObj"));
		Assert.True(game.RunUntil(() => Shown<FuncOpenLevelPopup>()));
		Assert.Equal("Opens at level 11: Beer park", PopupManager.instance.GetPopup<FuncOpenLevelPopup>().label.text);
		Assert.True(NewLobbyControl.instance._stageController.gameObject.activeSelf);
	}
	[Fact]
	public void ACompleteChaptersRewardIsReceivedOnce()
	{
		using Game game = new Game();
		game.StartToLobby(Gold10);
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		int rubies = account.rubies;

		// The chapter list's first chapter: its row asks the server for the chapter's rewards, all three due.
		Assert.True(Game.Click("UI_HLobby/UIControl/Anchor/ChapterList/_showBtn"));
		game.RunUntil(() => false, 1);
		ChapterListItem row = Object.FindObjectsOfType<ChapterListItem>().Single(i => i.data != null && i.data.index == 0);
		Assert.True(Program.Click(row.transform.Find("Button").gameObject));
		Assert.True(game.RunUntil(() => Shown<ChapterRewardPopup>() && !NetworkController.isWaitingForResponse));
		Assert.Equal("10", GameObject.Find(Popups + "ChapterRewardPopup/gold2").GetComponent<UILabel>().text);

		// The reward for ten gold levels (10 rubies): taken, it shows as received.
		Assert.True(Game.Click(Popups + "ChapterRewardPopup/reward2/_btn_canget"));
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "ChapterRewardPopup/reward2/_label_got") != null));
		Assert.Equal(rubies + 10, account.rubies);
		Assert.Null(GameObject.Find(Popups + "ChapterRewardPopup/reward2/_btn_canget"));
	}

	// Chapter 1 all gold: the map's bonus button opens the chapter's reward popup, whose play button starts the bonus level
	// (the server opens it from the account's gold levels) from the CDN's bonus map in its bonus mode; cleared by matches,
	// its result reaches the server, which records it and pays its first clear's reward.
	[Fact]
	public void ACompleteChaptersBonusLevelIsPlayedFromItsRewardPopupAndItsResultRecorded()
	{
		using Game game = new Game();
		game.StartToLobby(Gold10);
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		int coins = account.friendCoins;
		Program.Click(Object.FindObjectsOfType<HorizontalBonus>().Single().transform.Find("_btn").gameObject);
		Assert.True(game.RunUntil(() => Shown<ChapterRewardPopup>() && !NetworkController.isWaitingForResponse));
		Assert.True(Game.Click(Popups + "ChapterRewardPopup/PlayRewardLevelButton"));
		Assert.True(game.RunUntil(() => Shown<LevelStartPopup>()));
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy));
		Assert.Equal(Replies.FirstBonusLevel, LPCommon.instance.startGameInfo.mapID);
		Assert.Equal(GameMode.Bonus, StageControl.instance.mode);
		Assert.True(MissionTests.PlayUntilCleared(game, StageControl.instance, new System.Collections.Generic.List<int>(), 0, 1, 2, 1, 4, 1, 6, 1));

		Assert.True(game.RunUntil(() => Shown<LevelResultPopup>() && !NetworkController.isWaitingForResponse));
		Replies.BonusPlay play = game.server.replies.bonusPlays[account.userNo][Replies.FirstBonusLevel];
		Assert.True(play.medal > 0 && play.score >= 1000);
		Assert.True(account.friendCoins > coins);
		// The bonus level's own button, scaled in after the clear: the way back to the lobby.
		UIButton bonus = PopupManager.instance.GetPopup<LevelResultPopup>()._bonusLevelButton;
		Assert.True(game.RunUntil(() => bonus.enabled));
		Assert.True(Game.Click(Popups + "LevelResultPopup/_anchorClear/_bonusLevelButton"));
		Assert.True(game.RunUntil(() => StageControl.instance == null && NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
	}

	// The beer park on level 11: its chapter shows the server's advance levels, the next one opens its start popup and the
	// start loads the park's level from the CDN's park map data.
	[Fact]
	public void TheBeerParkShowsTheServersAdvanceLevelsAndStartsTheNextOne()
	{
		using Game game = new Game();
		game.StartToLobby(Gold10);

		OpenParksFirstLevel(game);
		Assert.False(Object.FindObjectsOfType<HorizontalLevelBeer>().Single(l => l.index == Replies.FirstAdvanceLevel + 1).btn.isEnabled);
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded));
		Assert.Equal(Replies.FirstAdvanceLevel, LPCommon.instance.startGameInfo.mapID);
		Assert.Equal(GameMode.BearPark, LPCommon.instance.GetGameMode());
	}

	// A cleared advance level's gift, from its box in the park: given once, and the server records it; a second tap asks
	// for nothing more.
	[Fact]
	public void AParkGiftDueIsTakenOnceFromItsBox()
	{
		using Game game = new Game();
		game.StartToLobby(user => { Gold10(user); game.server.replies.parkMedals[user.userNo] = new System.Collections.Generic.Dictionary<short, byte> { [Replies.FirstAdvanceLevel] = 3 }; });
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.True(Game.Click("UI_HLobby/_beerObj"));
		Assert.True(game.RunUntil(() => Object.FindObjectsOfType<BeerParkGift>().Any(g => g.canOpen) && !NetworkController.isWaitingForResponse));
		// The first box is the cleared level's (20 friend coins).
		const string Box = "UI_HLobby/_beerParkController/scroll/HorizontalStage/BeerParkGift(Clone)";
		BeerParkGift gift = GameObject.Find(Box).GetComponent<BeerParkGift>();
		Assert.Equal(Replies.FirstAdvanceLevel, gift.levelInfo.level);
		int coins = account.friendCoins;
		Assert.True(Game.Click(Box + "/onButtonClick"));
		Assert.True(game.RunUntil(() => gift.isAward && !NetworkController.isWaitingForResponse, 10));
		Assert.Equal(coins + 20, account.friendCoins);
		Assert.Contains(Replies.FirstAdvanceLevel, game.server.replies.parkGiftsTaken[account.userNo]);
		Assert.True(GameObject.Find(Box + "/openIcon").activeInHierarchy);
		// Tapped again, nothing more; the park's new list from the server, the park left and entered again, shows it taken.
		Assert.True(Game.Click(Box + "/onButtonClick"));
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse, 10));
		Assert.Equal(coins + 20, account.friendCoins);
		RES_AdvanceEnter entered = gift.enterInfo;
		Assert.True(Game.Click("UI_HLobby/_beerObj"));
		Assert.True(Game.Click("UI_HLobby/_beerObj"));
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse && GameObject.Find(Box) is GameObject box && box.GetComponent<BeerParkGift>().enterInfo is RES_AdvanceEnter enter
			&& enter != entered && enter.isGetMedal && box.GetComponent<BeerParkGift>().openIcon.activeSelf, 10));
	}

	// Level 10 cleared by matches: back in the lobby on level 11 the server's function list opens the beer park, which
	// shows its function-open popup; closed, the park is open.
	[Fact]
	public void ReachingTheParksLevelShowsItsFunctionOpenPopupBackInTheLobby()
	{
		using Game game = new Game();
		game.StartToLobby(user => { for (short level = 1; level < Replies.BearParkOpenLevel - 1; level++) user.medals[level] = 3; });
		Assert.False(FuncOpenHelper.instance.IsFuncOpened(FunctionType.BEAR_PARK));

		Assert.True(Game.Click(LevelButton(Replies.BearParkOpenLevel - 1)));
		Assert.True(game.RunUntil(() => Shown<LevelStartPopup>()));
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy));
		Assert.True(MissionTests.PlayUntilCleared(game, StageControl.instance, new System.Collections.Generic.List<int>(), 1, 4, 4, 5, 6, 5, 3, 3));
		Assert.True(game.RunUntil(() => Shown<LevelResultPopup>() && PopupManager.instance.GetPopup<LevelResultPopup>()._nextLevelButton.enabled && !NetworkController.isWaitingForResponse));
		Assert.True(Game.Click(Popups + "LevelResultPopup/_anchorClear/_nextLevelButton"));

		Assert.True(game.RunUntil(() => Shown<FuncOpenPopup>()));
		Assert.Equal(Replies.BearParkOpenLevel, LPCommon.instance.curLevel);
		Assert.Equal("The beer park is open", GameObject.Find(Popups + "FuncOpenPopup/_title").GetComponent<UILabel>().text);
		Assert.True(Game.Click(Popups + "FuncOpenPopup/CloseButton"));
		Assert.True(game.RunUntil(() => !Shown<FuncOpenPopup>() && FuncOpenHelper.instance.IsFuncOpened(FunctionType.BEAR_PARK)));
	}

	// A first start's level 1 cleared: its result shows the lesson for the next level, saved in the data folder as the code
	// saves it; the next start reads it back as done, so it is not shown again.
	[Fact]
	public void ATutorialLessonOnceShownIsDoneOnTheNextStart()
	{
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy, 120));
		Assert.True(MissionTests.PlayUntilCleared(game, StageControl.instance, new System.Collections.Generic.List<int>(), 0, 1, 2, 1, 4, 1, 6, 1));
		Assert.True(game.RunUntil(() => TutorialManager.instance.IsSomeStep(TutorialManager.TutorialStep.Outside_1_nextlevel)));
		long user = LPCommon.instance.user._number;
		Assert.True(game.RunUntil(() => PlayerPrefs.GetInt(user + "Tutorial_801") == 1));
		Program.Quit();

		game.Start();
		Assert.True(game.RunUntil(() => NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.True(TutorialManager.instance.IsStudyed(TutorialManager.TutorialStep.Outside_1_nextlevel));
		Assert.False(TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_1_nextlevel));
		Assert.False(TutorialManager.instance.IsStudyed(TutorialManager.TutorialStep.Outside_2_nextlevel));
	}

	// The everyday level on level 5 from the lobby to its end: its popup's play opens today's level's start popup, whose
	// start takes one of the day's tries and loads the everyday map; its collect board (two suns, three moves) is played by matches,
	// the result with the suns collected reaches the server, which keeps it as today's score, and the result popup counts
	// the server's reply.
	[Fact]
	public void TheEverydayLevelPlayedToItsEndSendsItsCollectedSunsAndShowsTheServersResult()
	{
		using Game game = new Game();
		game.StartToLobby(Cleared4);
		Assert.True(Game.Click("UI_HLobby/_everyDayBtn"));
		Assert.True(game.RunUntil(() => Shown<EveryDayLevelPopup>() && !NetworkController.isWaitingForResponse));
		Assert.True(Game.Click(Popups + "EveryDayLevelPopup/GoPlayLevelButton"));
		Assert.True(game.RunUntil(() => Shown<LevelStartPopup>()));
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy));
		Assert.Equal(Replies.FirstEveryDayLevel, LPCommon.instance.startGameInfo.mapID);
		Assert.Equal(GameMode.EveryDay, LPCommon.instance.GetGameMode());
		Assert.Equal(1, game.server.replies.DailyPlaysToday(game.server.replies.GetUser(LPCommon.instance.user._number)));
		Assert.Equal(MissionType.Collect, Scoreboard.instance.missionType);
		Assert.True(MissionTests.PlayUntilCleared(game, StageControl.instance, new System.Collections.Generic.List<int>(), 2, 3, 6, 3, 4, 4));
		int suns = ((Collect)Scoreboard.instance.mission).GetCount(0);

		Assert.True(game.RunUntil(() => Shown<LevelResultPopup>() && GameObject.Find(Popups + "LevelResultPopup/collect0/count")?.GetComponent<UILabel>().text == suns.ToString()));
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.Equal(suns, game.server.replies.RecordOf(user.userNo).dailyScores[Replies.Today()]);
		Assert.True(suns > 0);
	}

	// The park's first level played to its end from the lobby: the server keeps its medals, and back in the park the next
	// advance level is open.
	[Fact]
	public void AnAdvanceLevelClearedOpensTheNextOneBackInThePark()
	{
		using Game game = new Game();
		game.StartToLobby(Gold10);
		OpenParksFirstLevel(game);
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy));
		Assert.True(MissionTests.PlayUntilCleared(game, StageControl.instance, new System.Collections.Generic.List<int>(), 0, 1, 2, 1, 4, 1, 6, 1));

		Assert.True(game.RunUntil(() => Shown<LevelResultPopup>() && PopupManager.instance.GetPopup<LevelResultPopup>()._closeButton.enabled && !NetworkController.isWaitingForResponse));
		Replies.User account = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.True(game.server.replies.parkMedals[account.userNo][Replies.FirstAdvanceLevel] > 0);
		Assert.True(Game.Click(Popups + "LevelResultPopup/_closeButton"));
		Assert.True(game.RunUntil(() => StageControl.instance == null && Object.FindObjectsOfType<HorizontalLevelBeer>().Any(l => l.index == Replies.FirstAdvanceLevel + 1 && l.btn.isEnabled)));
		Assert.True(LPCommon._advanceProcessState);
	}

	const string Notice = Anchor + "NoticePopup/";

	// An account past its seven welcome stamps and level 1, whose start-up popups show the day's login stamp card.
	static void StampedOnce(Game game, Replies.User user)
	{
		user.medals[1] = 3;
		game.server.replies.RecordOf(user.userNo).welcomeStamps = 7;
	}

	// A notice posted on the server shows at the start, after the game data sync, with its image; the other start-up
	// popups wait for it, and go on when it is closed.
	[Fact]
	public void ANoticeOnTheServerShowsAtTheStartAndClosedTheStartUpPopupsGoOn()
	{
		using Game game = new Game();
		game.server.replies.PostNotice(game.server.url + "cdn/notice.png", null, false);
		game.StartToLobby(user => StampedOnce(game, user));
		Assert.True(game.RunUntil(() => Shown<NoticePopup>() && GameObject.Find(Notice + "_noticImg") != null));
		Assert.Equal(640, GameObject.Find(Notice + "_noticImg").GetComponent<UITexture>().height);
		Assert.False(Shown<LoginStampPopup>());
		Assert.True(Game.Click(Notice + "ClosePopupButton"));
		Assert.True(game.RunUntil(() => Shown<LoginStampPopup>()));
		Assert.False(Shown<NoticePopup>());
	}

	// A notice not always shown is shown once; one always shown comes at each start, unless its "not today" box was ticked
	// today. The next start skips the first two and shows the third, the one with a link (its detail button).
	[Fact]
	public void ANoticeShownOnceOrHiddenForTheDayIsNotShownOnTheNextStart()
	{
		using Game game = new Game();
		string image = game.server.url + "cdn/notice.png";
		game.server.replies.PostNotice(image, null, false);
		game.server.replies.PostNotice(image, null, true);
		game.server.replies.PostNotice(image, game.server.url, true);
		game.StartToLobby(user => StampedOnce(game, user));
		NoticePopup popup = null;
		System.Func<bool, bool> showing = link => Shown<NoticePopup>() && (popup = PopupManager.instance.GetPopup<NoticePopup>())._detailButton.activeSelf == link;
		Assert.True(game.RunUntil(() => showing(false) && !popup._exposeCheck.gameObject.activeSelf));
		Assert.True(Game.Click(Notice + "ClosePopupButton"));
		Assert.True(game.RunUntil(() => showing(false) && popup._exposeCheck.gameObject.activeSelf));
		Assert.True(Game.Click(Notice + "_exposeCheck"));
		Assert.True(Game.Click(Notice + "ClosePopupButton"));
		Assert.True(game.RunUntil(() => showing(true)));
		Assert.True(Game.Click(Notice + "ClosePopupButton"));
		Assert.True(game.RunUntil(() => Shown<LoginStampPopup>()));
		Program.Quit();

		game.Start();
		Assert.True(game.RunUntil(() => PopupManager.instance != null && Shown<NoticePopup>()));
		Assert.True(PopupManager.instance.GetPopup<NoticePopup>()._detailButton.activeSelf);
	}

	// Chapter 1 all gold: the lobby's reward tiers and the rewards taken (RES_MapRewardReceiveStatus) show the map's bonus
	// icon ready and the chapter list's dot; its three rewards taken, the icon shows them taken and the dot is gone.
	[Fact]
	public void ACompleteChaptersRewardShowsReadyOnTheMapAndInTheChapterListUntilTaken()
	{
		using Game game = new Game();
		game.StartToLobby(Gold10);
		const string Bonus = "UI_HLobby/UIControl/Anchor/Stage/_scroll/HorizontalStage#2/_buttonTrans/HorizontalBonus/";
		Assert.NotNull(Program.Shown(Bonus + "_sprite"));
		Assert.Null(Program.Shown(Bonus + "_closedStatic"));
		Assert.True(Game.Click("UI_HLobby/UIControl/Anchor/ChapterList/_showBtn"));
		game.RunUntil(() => false, 1);
		ChapterListItem row = Object.FindObjectsOfType<ChapterListItem>().Single(i => i.data != null && i.data.index == 0);
		GameObject dot = row.transform.Find("_reddot").gameObject;
		Assert.True(dot.activeInHierarchy);

		Assert.True(Program.Click(row.transform.Find("Button").gameObject));
		Assert.True(game.RunUntil(() => Shown<ChapterRewardPopup>()));
		foreach (string reward in new[] { "reward0", "reward1", "reward2" })
		{
			Assert.True(Game.Click(Popups + "ChapterRewardPopup/" + reward + "/_btn_canget"));
			Assert.True(game.RunUntil(() => GameObject.Find(Popups + "ChapterRewardPopup/" + reward + "/_label_got") != null && !NetworkController.isWaitingForResponse));
		}
		Assert.NotNull(Program.Shown(Bonus + "_grade"));
		Assert.Null(Program.Shown(Bonus + "_sprite"));
		Assert.False(dot.activeSelf);
	}
}
