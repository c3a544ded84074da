// The lobby's event and task popups, each from the program's start against the server stand-in: daily tasks, sign-in,
// weekly missions, the turntable, rankings, achievements and inventory, and the rules their rewards rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using RENVIVIA;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public partial class EventsTests
{
	const string Anchor = "UI_Popup/Camera_UI/UIControl/Anchor/";
	const string Popups = Anchor + "popupTrs/";

	// A returning player in the lobby: the first start plays into tutorial level 1; once the server has level 1 cleared
	// for the account, the next start stays in the lobby.
	static Game Lobby(out Replies.User user)
	{
		Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && !NetworkController.isWaitingForResponse));
		user = game.server.replies.GetUser(LPCommon.instance.user._number);
		user.medals[1] = 3;
		game.StartToLobby();
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		return game;
	}

	// At a test's end, the requests in flight are answered before the server goes, so that none is left waiting.
	sealed class Settled : IDisposable
	{
		readonly Game game;
		public Settled(Game game) { this.game = game; }
		public void Dispose() { game.RunUntil(() => !NetworkController.isWaitingForResponse, 10); }
	}

	// Clicks the button and waits until the server's replies are in.
	internal static void Tap(Game game, string path)
	{
		Assert.True(Game.Click(path), "no button " + path);
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse, 10));
		for (int i = 0; i < 10; i++)
			Engine.Frame();
	}

	// Waits until the toast has gone from the screen.
	static void Toasted(Game game)
	{
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "LPCommonShowItems") == null, 10));
	}

	// The texts of the labels on the screen under the path.
	static string Screen(string path = Anchor)
	{
		GameObject root = GameObject.Find(path.TrimEnd('/'));
		return root == null ? "" : string.Join("\n", root.GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.text));
	}

	[Fact]
	public void DailyTasksListProgressAndClaimEachRewardOnce()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Tap(game, Anchor + "Bottom_Panel/MissionButton");
		Assert.True(PopupManager.instance.IsPopupShown<DayTaskPop>());
		// Each task with its progress: logging in is done, signing in and spinning are not.
		string list = Screen(Popups + "DayTaskPop/_dragPanel");
		Assert.Contains("Log in\n", list);
		Assert.Contains("1/1", list);
		Assert.Contains("Sign in", list);
		Assert.Contains("0/2", list);

		// The finished task's reward: a ruby on the account and in the lobby; the task leaves the list.
		int rubies = user.rubies, coins = user.friendCoins;
		Tap(game, Popups + "DayTaskPop/_dragPanel/DayTaskListItem/_getButton");
		Assert.Equal(rubies + 1, user.rubies);
		Assert.Equal(rubies + 1, LPCommon.instance.ruby);
		Assert.True(game.RunUntil(() => !Screen(Popups + "DayTaskPop/_dragPanel").Contains("Log in\n"), 5));
		Tap(game, Popups + "LPCommonDialog/_okStyle/Okay");

		// Its 25 points open the first box (20 friend coins), once: a second claim is refused and gives nothing.
		Tap(game, Popups + "DayTaskPop/ClickRewardBtn1");
		Assert.Equal(coins + 20, user.friendCoins);
		Assert.Equal(coins + 20, LPCommon.instance.friendCoin);
		Toasted(game);
		Tap(game, Popups + "DayTaskPop/ClickRewardBtn1");
		Assert.Contains(Localization.Get("lb_error_active_reward_receive"), Screen(Popups + "LPCommonShowItems"));
		Assert.Equal(coins + 20, user.friendCoins);
		// The second box is not yet due (50 points), and the mystery box waits for every task.
		Tap(game, Popups + "DayTaskPop/ClickRewardBtn2");
		Assert.False(user.items.ContainsKey(CommonRewardType.CRT_HAMMER));
		Toasted(game);
		Tap(game, Popups + "DayTaskPop/_mysteryButton");
		Assert.Contains(Localization.Get("lb_err_dayTask_do_all"), Screen(Popups + "LPCommonShowItems"));
		Assert.Equal(rubies + 1, user.rubies);
	}

	[Fact]
	public void WelcomeStampsGiveADaysStampOnceADay()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Replies.Record record = game.server.replies.RecordOf(user.userNo);
		Tap(game, "UI_HLobby/WelcomeStampBtn");
		Assert.True(PopupManager.instance.IsPopupShown<WelcomeStampPopup>());
		// Day 1's stamp: 10 friend coins.
		int coins = user.friendCoins;
		Tap(game, Popups + "WelcomeStampPopup/getBtn");
		Assert.Equal(coins + 10, user.friendCoins);
		Assert.Equal(coins + 10, LPCommon.instance.friendCoin);
		Assert.Equal(1, record.welcomeStamps);
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<WelcomeStampPopup>(), 10));
		// Again today: the stamp is taken, only the close button shows.
		Tap(game, "UI_HLobby/WelcomeStampBtn");
		Assert.True(PopupManager.instance.IsPopupShown<WelcomeStampPopup>());
		Assert.True(GameObject.Find(Popups + "WelcomeStampPopup/getBtn") == null);
		Assert.True(GameObject.Find(Popups + "WelcomeStampPopup/okBtn") != null);
		Assert.Equal(1, record.welcomeStamps);
	}

	[Fact]
	public void LoginStampGivesTodaysStampOnTheDaysFirstLoginOnly()
	{
		// An account past its seven welcome stamps and level 1, so that the start stays in the lobby.
		using Game game = new Game();
		using Settled settled = new Settled(game);
		Replies.User user = null;
		int before = 0;
		game.StartToLobby(account =>
		{
			user = account;
			user.medals[1] = 3;
			game.server.replies.RecordOf(user.userNo).welcomeStamps = 7;
			before = Wealth(user);
		});
		// The login gave today's stamp; the lobby's start-up popups show the week's card with it.
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LoginStampPopup>(), 20));
		const string popup = Popups + "LoginStampPopup/";
		long today = Replies.Today(), day = (today + 3) % 7;
		Assert.Equal(new[] { today }, game.server.replies.RecordOf(user.userNo).loginStamps);
		Assert.Equal("x" + (Wealth(user) - before), Text(popup + "day" + day + "/_rewardCount"));
		Assert.True(GameObject.Find(popup + "day" + day + "/_stamp") != null);
		Assert.True(day == 6 || GameObject.Find(popup + "day" + (day + 1) + "/_stamp") == null);
		DateTime monday = DateTime.UnixEpoch.AddDays(today - day);
		Assert.Equal(monday.ToString("MM.dd") + "~" + monday.AddDays(7).AddMinutes(-1).ToString("MM.dd HH:mm"), Text(popup + "_eventPeriod"));
		Tap(game, popup + "ClosePopupButton");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<LoginStampPopup>(), 5));

		// Another start today: no stamp, no card.
		int after = Wealth(user);
		game.StartToLobby();
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		for (int i = 0; i < 30; i++)
			Engine.Frame();
		Assert.False(PopupManager.instance.IsPopupCreated<LoginStampPopup>());
		Assert.Equal(after, Wealth(user));
	}

	// The account's coins, rubies and items, together.
	static int Wealth(Replies.User user)
	{
		return user.friendCoins + user.rubies + user.items.Values.Sum();
	}

	[Fact]
	public void WeeklyMissionsShowTodaysLevelsCleared()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Past level 35, with two of today's three levels cleared (the next start reads the account's levels).
		for (short level = 1; level <= 35; level++)
			user.medals[level] = 1;
		short[] levels = Replies.WeeklyLevels(WeeklyMissionPopup.GetToday());
		user.medals[levels[0]] = user.medals[levels[1]] = 2;
		user.medals.Remove(levels[2]);
		game.StartToLobby();
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));

		Tap(game, Anchor + "Bottom_Panel/MissionButton");
		// The week's tab asks for the missions; with them in, it opens.
		Tap(game, Popups + "DayTaskPop/_weekButton1");
		Tap(game, Popups + "DayTaskPop/_weekButton1");
		const string week = Popups + "DayTaskPop/_weekPop/weeklyMissionPopup/";
		Assert.True(GameObject.Find(week + "mission0") != null);
		Assert.Equal(levels.Select(l => string.Format(Localization.Get("lb_weekly_mission_level"), l)),
			Labels(week + "mission0", "_label"));
		Assert.True(GameObject.Find(week + "mission0/level0/_checked") != null);
		Assert.True(GameObject.Find(week + "mission0/level1/_checked") != null);
		Assert.True(GameObject.Find(week + "mission0/level2/_checked") == null);
		Tap(game, week + "_buttonInfo");
		Assert.Equal(Localization.Get("lb_weekly_mission_help11"), Text(Popups + "WeeklyMissionInfoPopup/_descLabel"));
	}

	[Fact]
	public void WeeklyMissionsRewardTheLevelResultThatCompletesTodaysMissionOnce()
	{
		// A new player's first start is in level 1; the account has two of today's three mission levels cleared.
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded && !NetworkController.isWaitingForResponse, 120));
		using Settled settled = new Settled(game);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		short[] levels = Replies.WeeklyLevels(WeeklyMissionPopup.GetToday());
		user.medals[levels[0]] = user.medals[levels[1]] = 2;
		System.Reflection.MethodInfo result = typeof(StageControl).GetMethod("Req_V200_PlayLevelResult", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

		// The third level's clear, as the stage sends its result: the mission's 20 friend coins in the mailbox, and its notice
		// waits for the lobby's next popups.
		LPCommon.instance.startGameInfo.mapID = levels[2];
		result.Invoke(StageControl.instance, new object[] { true });
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse, 10));
		MAILINFO_V220 mail = Assert.Single(user.mail, m => m.nMailType == (int)MailType.MT_WEEKLY_MISSION_REWARD);
		Assert.Equal((CommonRewardType.CRT_FRIEND_COIN, 20u), (mail.nRewardType, mail.nRewardAmount));
		Assert.NotNull(LPCommon.instance.weeklyMissionEvent);
		LPCommon.instance.CheckNextPopupOnLevelStart();
		Assert.True(game.RunUntil(() => Screen(Popups + "LPCommonDialog").Contains(Localization.Get("lb_weekly_mission_clear_no_bag")), 5));

		// Cleared again: the mission is rewarded already, nothing more.
		LPCommon.instance.weeklyMissionEvent = null;
		result.Invoke(StageControl.instance, new object[] { true });
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse, 10));
		Assert.Single(user.mail, m => m.nMailType == (int)MailType.MT_WEEKLY_MISSION_REWARD);
		Assert.Null(LPCommon.instance.weeklyMissionEvent);
	}

	[Fact]
	public void ALevelClearedAfter16UtcCountsForTheGameDaysLevelClearMission()
	{
		// The server's clock at 20:00 UTC on the eve of a date ending in 1: the game's day (UTC+8) is that date, whose
		// level-clear mission counts the cleared levels holding a 1, as level 1 does.
		DateTime eve = DateTime.UtcNow.Date.AddHours(20);
		while (eve.AddDays(1).Day % 10 != 1)
			eve = eve.AddDays(1);
		Replies.clockShift = (long)(eve - DateTime.UtcNow).TotalMilliseconds;
		using Game game = new Game();
		Stage stage = LevelTests.StartLevel(game);
		using Settled settled = new Settled(game);
		LevelTests.Win(game, stage);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>() && !NetworkController.isWaitingForResponse));

		// Past level 35, today's mission shows level 1's clear.
		game.server.replies.dayLetterMissions[WeeklyMissionPopup.GetToday()] = 1;
		Passed(game, game.server.replies.GetUser(LPCommon.instance.user._number), 35);
		Tap(game, Anchor + "Bottom_Panel/MissionButton");
		Tap(game, Popups + "DayTaskPop/_weekButton1");
		Tap(game, Popups + "DayTaskPop/_weekButton1");
		Assert.Equal("1/3", Text(Popups + "DayTaskPop/_weekPop/weeklyMissionPopup/_labelProgress"));
	}

	[Fact]
	public void SprintRewardsAReachedLevelsRewardOnce()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Level 5 passed (the next start reads it): the lobby's sprint button shows, its first reward to take.
		for (short level = 1; level <= 5; level++)
			user.medals[level] = 1;
		game.StartToLobby();
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		Assert.True(GameObject.Find("UI_HLobby/_spritRewardBtn") != null);
		Tap(game, "UI_HLobby/_spritRewardBtn");
		Assert.True(PopupManager.instance.IsPopupShown<SpritReward>());
		Assert.Contains(string.Format(Localization.Get("lb_spritReward_passlevel"), 5), Screen(Popups + "SpritReward"));

		// Taken: 30 friend coins; the row is taken, a second take gives nothing.
		int coins = user.friendCoins;
		Tap(game, Popups + "SpritReward/_dragPanel/SpritRewardItem/canFinishObj");
		Assert.Equal(coins + 30, user.friendCoins);
		Assert.Equal(coins + 30, LPCommon.instance.friendCoin);
		Assert.Contains(1, game.server.replies.RecordOf(user.userNo).sprintsClaimed);
		Game.Click(Popups + "SpritReward/_dragPanel/SpritRewardItem/canFinishObj");
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse, 10));
		Assert.Equal(coins + 30, user.friendCoins);
	}

	[Fact]
	public void StoreReviewAskedAfterALevelsResultRewardsTheReviewOnce()
	{
		// A new player's first start is in level 1; its result is sent as for level 3, the first the review is asked after.
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded && !NetworkController.isWaitingForResponse, 120));
		using Settled settled = new Settled(game);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		LPCommon.instance.startGameInfo.mapID = Replies.ReviewLevel;
		typeof(StageControl).GetMethod("Req_V200_PlayLevelResult", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(StageControl.instance, new object[] { true });
		// The result popup's next step shows the review's offer.
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ReviewPopup>(), 20));
		Assert.Equal(string.Format(Localization.Get("lb_popup_review"), Replies.ReviewRubies), Text(Popups + "ReviewPopup/_descLabel"));

		// Review: the store page opens, then the reward is asked for, once, and shown; the rubies are on the account.
		int rubies = user.rubies;
		Assert.True(Game.Click(Popups + "ReviewPopup/_reviewButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ReviewPopup>() && PopupManager.instance.GetPopup<ReviewPopup>()._okLabel.text == Localization.Get("lobby_ok"), 20));
		Assert.Equal(rubies + Replies.ReviewRubies, user.rubies);
		Assert.Equal(rubies + Replies.ReviewRubies, LPCommon.instance.ruby);
		Assert.Equal(string.Format(Localization.Get("lb_popup_review_reward"), Replies.ReviewRubies), Text(Popups + "ReviewPopup/_descLabel"));
		Assert.True(game.server.replies.RecordOf(user.userNo).reviewRewarded);
		// The reward's OK closes the popup.
		Assert.True(Game.Click(Popups + "ReviewPopup/_reviewButton"));
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<ReviewPopup>(), 5));
	}

	[Fact]
	public void SignInTodayOnceAndRepairAMissedDayForRubies()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// The account's cycle began three days ago, when it signed; the two days since were missed.
		Replies.Record record = game.server.replies.RecordOf(user.userNo);
		record.signStart = Replies.Today() - 3;
		record.signedDays.Add(record.signStart);

		// Today not signed: the lobby's sign-in icon stands in the left panel's button's place.
		Tap(game, "UI_HLobby/_signBtn");
		Assert.True(PopupManager.instance.IsPopupShown<SignInPopup>());
		Assert.Equal(Localization.Get("lb_sign_in"), Text(Popups + "SignInPopup/_buttonSign/label"));
		Assert.True(GameObject.Find(Popups + "SignInPopup/_buttonRepair") != null);

		// Today's sign gives the cycle's second day's reward, 10 friend coins, and the button turns to close.
		int coins = user.friendCoins;
		Tap(game, Popups + "SignInPopup/_buttonSign");
		Assert.Equal(coins + 10, user.friendCoins);
		Assert.Equal(coins + 10, LPCommon.instance.friendCoin);
		Assert.Contains(Replies.Today(), record.signedDays);
		Assert.True(game.RunUntil(() => Text(Popups + "SignInPopup/_buttonSign/label") == Localization.Get("lb_msg_close"), 5));

		// The missed day, repaired for 3 rubies once the player agrees to the cost: the third day's reward.
		int rubies = user.rubies;
		Tap(game, Popups + "SignInPopup/_buttonRepair");
		Assert.Contains(string.Format(Localization.Get("lb_sign_repair_cost"), ItemUtils.GetItemName(CommonRewardType.CRT_RUBY), 3), Screen(Popups + "LPCommonDialog"));
		Tap(game, Popups + "LPCommonDialog/_yesnoStyle/Okay");
		Assert.Equal(rubies - 3, user.rubies);
		Assert.Equal(rubies - 3, LPCommon.instance.ruby);
		Assert.Equal(coins + 20, user.friendCoins);
		Assert.Equal(3, record.signedDays.Count);

		// The other missed day, with too few rubies: refused, and the game offers its ruby shop; nothing changes.
		user.rubies = 2;
		Tap(game, Popups + "SignInPopup/_buttonRepair");
		Tap(game, Popups + "LPCommonDialog/_yesnoStyle/Okay");
		Assert.Contains(Localization.Get("lobby_shortage_of_ruby"), Screen(Popups + "LPCommonDialog"));
		Tap(game, Popups + "LPCommonDialog/_yesnoStyle/Deny");
		Assert.Equal(2, user.rubies);
		Assert.Equal(3, record.signedDays.Count);

		// Open again, today is already signed: the button only closes.
		Tap(game, Popups + "SignInPopup/_buttonClose");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<SignInPopup>(), 5));
		Assert.True(game.RunUntil(() => GameObject.Find(Anchor + "LeftBottom_Panel/_signBtn") != null, 5));   // the icon flown there
		Tap(game, Anchor + "LeftBottom_Panel/_signBtn");
		Assert.Equal(Localization.Get("lb_msg_close"), Text(Popups + "SignInPopup/_buttonSign/label"));
	}

	[Fact]
	public void TurntableSpinsToTheServersPrizeGrantsItAndRecordsIt()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Replies.Record record = game.server.replies.RecordOf(user.userNo);
		Tap(game, "UI_HLobby/turntableBtn");
		Assert.True(PopupManager.instance.IsPopupShown<TurntableActivityPopup>());
		const string popup = Popups + "TurntableActivityPopup/";
		Assert.Equal("3", Text(popup + "time_lable"));
		// The task rows with their progress.
		Assert.Contains("Spin once", Screen(popup + "Popup/TaskToday/UIGrid"));
		// Its rules.
		Tap(game, popup + "ShowIntroducePopupClick");
		Assert.StartsWith("One free spin a day", Text(Popups + "TurntableIntroducedPopup/_label"));
		Tap(game, Popups + "TurntableIntroducedPopup/ClosePopupButton");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<TurntableIntroducedPopup>(), 5));

		// Today's free spin: the wheel turns, then the server's prize shows and is on the account.
		int coins = user.friendCoins, rubies = user.rubies, hearts = user.hearts;
		Spin(game);
		Assert.Single(record.wins);
		string[] won = record.wins[0].prize.Split(" x");
		CommonRewardType prize = Enum.Parse<CommonRewardType>(won[0]);
		int got = prize == CommonRewardType.CRT_RUBY ? user.rubies - rubies : prize == CommonRewardType.CRT_FRIEND_COIN ? user.friendCoins - coins
			: prize == CommonRewardType.CRT_HEART ? user.hearts - hearts : user.items.GetValueOrDefault(prize);
		Assert.Equal(int.Parse(won[1]), got);
		Assert.Equal("2", Text(popup + "time_lable"));

		// The record lists the win.
		Tap(game, popup + "recordBtn");
		Assert.Contains(record.wins[0].prize, Screen(Popups + "TurntableRecodePopup"));
		Tap(game, Popups + "TurntableRecodePopup/ClosePopupButton");

		// The next spin costs points the account has not earned yet: refused, and nothing is given.
		Tap(game, popup + "beginBtn");
		Assert.Contains(Localization.Get("lobby_request_fail"), Screen(Popups + "LPCommonDialog"));
		Assert.Single(record.wins);
		Tap(game, Popups + "LPCommonDialog/_okStyle/Okay");
		// Spinning finished the spin task (shown when the turntable opens again): its points pay the next spin; after the
		// day's spins none is left, points or not.
		Tap(game, popup + "Popup/Turntable/close_button");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<TurntableActivityPopup>(), 5));
		Tap(game, "UI_HLobby/turntableBtn");
		Tap(game, popup + "Popup/TaskToday/UIGrid/taskItem_1/_getBtn");
		Assert.Equal(Replies.SpinPoints, record.points);
		Assert.Equal("10", Text(popup + "allIntegral_Label"));
		Spin(game);
		record.points = Replies.SpinPoints;
		Spin(game);
		Assert.Equal(3, record.wins.Count);
		// Three spins finished the next task: its points come in, but no spin is left today.
		Tap(game, popup + "Popup/Turntable/close_button");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<TurntableActivityPopup>(), 5));
		Tap(game, "UI_HLobby/turntableBtn");
		Tap(game, popup + "Popup/TaskToday/UIGrid/taskItem_2/_getBtn");
		Assert.Equal("0", Text(popup + "time_lable"));
		Tap(game, popup + "beginBtn");
		Assert.Contains(Localization.Get("lobby_request_fail"), Screen(Popups + "LPCommonDialog"));
		Assert.Equal(3, record.wins.Count);
		Assert.Equal(Replies.SpinPoints, record.points);

		// The points exchanged for a material (the postcard, 5 points, taken once more than its limit allows: refused).
		Tap(game, popup + "ShowIntegralExchangePopupClick");
		const string exchange = Popups + "IntegralExchangePopup/";
		Assert.Equal("10", Text(exchange + "_label"));
		Assert.Equal("Postcard", Text(exchange + "_grid/awardItem_3/_name_label"));
		Tap(game, exchange + "_grid/awardItem_3/_get_btn");
		Assert.Equal(Replies.SpinPoints - 5, record.points);
		Assert.Equal("5", Text(exchange + "_label"));
		Assert.Equal("Postcard", record.wins.Last().prize);
	}

	// Yesterday the player shared the turntable, spun it and took both tasks' points: done again today, they give them again.
	[Fact]
	public void TheTurntablesTasksClaimedYesterdayAreClaimableToday()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Replies.Record record = game.server.replies.RecordOf(user.userNo);
		record.spinDay = record.turnTableShareDay = Replies.Today() - 1;
		record.spinsToday = 1;
		record.turnTasksClaimed.UnionWith(new[] { 1, 2 });
		const string popup = Popups + "TurntableActivityPopup/", tasks = popup + "Popup/TaskToday/UIGrid/";
		Tap(game, "UI_HLobby/turntableBtn");
		Tap(game, popup + "shareBtn");
		Spin(game);
		// Their progress shows when the turntable opens again.
		Tap(game, popup + "Popup/Turntable/close_button");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<TurntableActivityPopup>(), 5));
		Tap(game, "UI_HLobby/turntableBtn");
		Tap(game, tasks + "taskItem_0/_getBtn");
		Tap(game, tasks + "taskItem_1/_getBtn");
		Assert.Equal(2 * Replies.SpinPoints, record.points);
		Assert.Equal("20", Text(popup + "allIntegral_Label"));
	}

	// A spin as the player makes it: the wheel turns, the prize shows, the player takes it.
	static void Spin(Game game)
	{
		Tap(game, Popups + "TurntableActivityPopup/beginBtn");
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "FriendPointGachaPopup/Ok2Btn") != null, 20));
		Tap(game, Popups + "FriendPointGachaPopup/Ok2Btn");
	}

	// Two other accounts: Ann has cleared five levels, one with all medals; Bob two levels, both with all medals. Then the
	// rankings open, on the highest level's.
	static void RankingsWithAnnAndBob(Game game)
	{
		Replies.User ann = Account(game, "ann"), bob = Account(game, "bob");
		for (short level = 1; level <= 5; level++)
			ann.medals[level] = (byte)(level == 1 ? 3 : 1);
		bob.medals[1] = 3;
		bob.medals[2] = 3;
		Tap(game, Anchor + "Bottom_Panel/RankingButton");
	}

	[Fact]
	public void RankingsRankTheServersAccountsByWhatEachCounts()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		RankingsWithAnnAndBob(game);

		// By the highest level: Ann, Bob, then the player (level 1).
		Assert.True(PopupManager.instance.IsPopupShown<LeaderboardPopup>());
		const string popup = Popups + "LeaderboardPopup/";
		Assert.Equal("ann", Text(popup + "_levelRankContainer/_firstPlayerName"));
		Assert.Equal("bob", Text(popup + "_levelRankContainer/_secondPlayerName"));
		Assert.Equal(new[] { "5", "2", "1" }, Labels(popup + "_levelRankContainer/scrollView", "_levelLabel"));
		Assert.Equal(new[] { "1", "2", "3" }, Labels(popup + "_levelRankContainer/scrollView", "_normalGradeLabel"));

		// By gold medals (levels with all three): Bob's two, then Ann's and the player's one each, the older account first.
		Tap(game, popup + "ButtonClickGoldMedalRank");
		Assert.Equal("bob", Text(popup + "_goldMedalRankContainer/_firstPlayerName"));
		Assert.Equal("ann", Text(popup + "_goldMedalRankContainer/_thirdPlayerName"));
		// By all medals: Ann's seven, Bob's six, the player's three.
		Tap(game, popup + "ButtonClickMasterRank");
		Assert.Equal("ann", Text(popup + "_masterRankContainer/_firstPlayerName"));
		Assert.Equal("bob", Text(popup + "_masterRankContainer/_secondPlayerName"));
		// The help tells how the shown ranking counts.
		Tap(game, popup + "ClickHelpButton");
		Assert.True(GameObject.Find(Popups + "RankHelpInfoPopup/_masterRank") != null);
		Assert.True(GameObject.Find(Popups + "RankHelpInfoPopup/_levelRank") == null);
		Tap(game, Popups + "RankHelpInfoPopup/ClosePopupButton");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<RankHelpInfoPopup>(), 5));
	}

	[Fact]
	public void RankingsLeaveThePodiumsEmptyPlacesBlank()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Account(game, "ann");
		Tap(game, Anchor + "Bottom_Panel/RankingButton");

		// Two accounts: by coins spent, the third place has nobody and shows no name.
		const string popup = Popups + "LeaderboardPopup/";
		Tap(game, popup + "ButtonClickConsumeCoinRank");
		Assert.Equal("ann", Text(popup + "_consumeCoinRankContainer/_secondPlayerName"));
		Assert.Equal("", Text(popup + "_consumeCoinRankContainer/_thirdPlayerName"));
	}

	[Fact]
	public void AchievementsShowProgressAndGiveADoneStarsRewardOnce()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Tap(game, Anchor + "Bottom_Panel/AchievementButton");
		Assert.True(PopupManager.instance.IsPopupShown<AchievementPopup>());
		const string popup = Popups + "AchievementPopup/";
		// Level 1 cleared: the first star of the level climber is done (1 of 1), its reward a ruby.
		Assert.Equal("Level climber", Text(popup + "_name"));
		Assert.Equal("1/1", Text(popup + "_progressLabel"));
		Assert.Equal("x 1", Text(popup + "_count"));

		int rubies = user.rubies;
		Tap(game, popup + "ButtonRewardClick");
		Assert.Equal(rubies + 1, user.rubies);
		Assert.Equal(rubies + 1, LPCommon.instance.ruby);
		// The star is lit and the next one is 1 of 5 levels away; its reward is not yet due, so nothing more is given.
		Assert.Equal("1/5", Text(popup + "_progressLabel"));
		Assert.True(GameObject.Find(popup + "star0") != null);
		Assert.True(GameObject.Find(popup + "star1") == null);
		Tap(game, popup + "ButtonRewardClick");
		Assert.Equal(rubies + 1, user.rubies);
	}

	[Fact]
	public void AchievementsNotDueShowTheMostStarsFirst()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// None is due: the level climber has one star, the medal collector two, the faithful none.
		Replies.Record record = game.server.replies.RecordOf(user.userNo);
		record.stars[1] = 1;
		record.stars[2] = 2;
		Tap(game, Anchor + "Bottom_Panel/AchievementButton");
		Assert.Equal("Medal collector", Text(Popups + "AchievementPopup/_name"));
	}

	[Fact]
	public void InventoryListsTheAccountsItemsAndUsesAHeart()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		user.items[CommonRewardType.CRT_HEART] = 2;
		user.items[CommonRewardType.CRT_HAMMER] = 3;
		user.hearts = 4;
		Tap(game, Anchor + "LeftBottom_Panel/_bagBtn");
		Assert.True(PopupManager.instance.IsPopupShown<InventoryPopup>());
		const string page = Popups + "InventoryPopup/_scrollview/InventoryListGridItem0/";
		// In the order of their kinds: the hearts, then the hammers.
		Assert.Equal("2", Text(page + "cell0/_numLable"));
		Assert.Equal("3", Text(page + "cell1/_numLable"));

		// A heart from the bag: the account has five hearts and one left in the bag.
		Tap(game, page + "cell0/ItemClick");
		Tap(game, Popups + "InventoryPopup/_tipsUsebtn");
		Assert.Equal(5, user.hearts);
		Assert.Equal(1, user.items[CommonRewardType.CRT_HEART]);
		Assert.Equal(5, LPCommon.instance.heartCount);
		Assert.Equal("1", Text(page + "cell0/_numLable"));
		// The heart flies to the lobby's heart (HeartCollectCartoonPopup), which closes itself.
		Assert.True(PopupManager.instance.IsPopupCreated<HeartCollectCartoonPopup>());
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<HeartCollectCartoonPopup>(), 10));
		// With full hearts, the bag's heart is kept: the game says so and sends nothing.
		Tap(game, page + "cell0/ItemClick");
		Tap(game, Popups + "InventoryPopup/_tipsUsebtn");
		Assert.Contains(Localization.Get("lb_love_man_tips"), Screen(Popups + "LPCommonDialog"));
		Assert.Equal(1, user.items[CommonRewardType.CRT_HEART]);
	}

	[Fact]
	public void TheTwoHourHeartFromTheBagAsksOnceAndWarnsAtFullHearts()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		user.items[CommonRewardType.CRT_HEART] = 1;
		user.items[CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR] = 2;
		user.hearts = 4;
		Tap(game, Anchor + "LeftBottom_Panel/_bagBtn");
		const string page = Popups + "InventoryPopup/_scrollview/InventoryListGridItem0/";
		// Below five hearts, one on its way back: the plain confirm, whose yes spends one.
		Assert.True(LPCommon.instance.heartCount < 5 && LPCommon.instance.remainingForHeart > 0);
		Tap(game, page + "cell1/ItemClick");
		Tap(game, Popups + "InventoryPopup/_tipsUsebtn");
		Assert.Equal(Localization.Get("lb_heart_timebase_receive_2h"), Text(Popups + "LPCommonDialog/_message"));
		Tap(game, Popups + "LPCommonDialog/_yesnoStyle/Okay");
		Assert.Equal(1, user.items[CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR]);
		// At five hearts (a heart from the bag) the warning asks, and no other confirm takes its place.
		Tap(game, page + "cell0/ItemClick");
		Tap(game, Popups + "InventoryPopup/_tipsUsebtn");
		Assert.True(game.RunUntil(() => LPCommon.instance.heartCount == 5 && !PopupManager.instance.IsPopupShown<HeartCollectCartoonPopup>(), 10));
		// The bag's hearts are gone: the two-hour heart is first.
		Tap(game, page + "cell0/ItemClick");
		Tap(game, Popups + "InventoryPopup/_tipsUsebtn");
		Assert.Equal(Localization.Get("lb_love_1hour_tips"), Text(Popups + "LPCommonDialog/_message"));
		Tap(game, Popups + "LPCommonDialog/_yesnoStyle/Okay");
		Assert.Equal(0, user.items[CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR]);
	}

	[Fact]
	public void EventsShowTheServersEventsAndGiveADoneEventsRewardOnce()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Tap(game, "UI_HLobby/UIControl/Anchor/Event/Anchor/right/ActivityButton");
		Assert.True(PopupManager.instance.IsPopupShown<ActivityPopup>());
		const string popup = Popups + "ActivityPopup/";
		Assert.Contains("Welcome to the game", Screen(popup + "scrollView"));
		Assert.Contains("Clear 5 levels", Screen(popup + "scrollView"));

		// One level cleared of five: not yet done, nothing given.
		int rubies = user.rubies;
		Tap(game, popup + "RightClicked");
		Assert.True(game.RunUntil(() => GameObject.Find(popup + "_GetRewardButton") != null, 5));
		Tap(game, popup + "_GetRewardButton");
		Assert.Contains(Localization.Get("lb_activity_UnFinish"), Screen(Popups + "LPCommonShowItems"));
		Assert.Equal(rubies, user.rubies);
		// Its info, whose button leads to the account's next level: both popups close on the map there.
		Tap(game, popup + "_ActivityInfoButton");
		Assert.Equal("Clear 5 levels this week for 5 rubies", Text(Popups + "ActivityInfoPopup/_ActivityInfoLabel"));
		Tap(game, Popups + "ActivityInfoPopup/_GotoButton");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<ActivityInfoPopup>() && !PopupManager.instance.IsPopupShown<ActivityPopup>(), 5));

		// Five levels cleared: the reward is taken, once.
		for (short level = 2; level <= 5; level++)
			user.medals[level] = 1;
		Toasted(game);
		Tap(game, "UI_HLobby/UIControl/Anchor/Event/Anchor/right/ActivityButton");
		Tap(game, popup + "RightClicked");
		Assert.True(game.RunUntil(() => GameObject.Find(popup + "_GetRewardButton") != null, 5));
		Tap(game, popup + "_GetRewardButton");
		Assert.Equal(rubies + 5, user.rubies);
		Assert.Equal(rubies + 5, LPCommon.instance.ruby);
		Assert.Equal(Localization.Get("lb_yi_ling_qu"), Text(popup + "_rewardLabel"));
		Tap(game, popup + "_GetRewardButton");
		Assert.Contains(Localization.Get("lb_activity_Finish"), Screen(Popups + "LPCommonShowItems"));
		Assert.Equal(rubies + 5, user.rubies);
	}

	[Fact]
	public void BugReportsReachTheServerAFewADay()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Replies.Record record = game.server.replies.RecordOf(user.userNo);
		Tap(game, Anchor + "LeftBottom_Panel/_settingBtn");
		Tap(game, Popups + "SettingPopup/_bugButton");
		Assert.True(PopupManager.instance.IsPopupShown<BugPopup>());
		const string popup = Popups + "BugPopup/";
		// Too short: the game asks for more and sends nothing.
		GameObject.Find(popup + "bugInput").GetComponent<UIInput>().value = "short";
		Tap(game, popup + "ClickSubmitBtn");
		Assert.Contains(Localization.Get("lb_bug_shortlength"), Screen(Popups + "LPCommonShowItems"));
		Assert.Empty(record.advices);
		for (int i = 1; i <= Replies.AdvicesADay + 1; i++)
		{
			GameObject.Find(popup + "bugInput").GetComponent<UIInput>().value = "The level " + i + " board does not move";
			Tap(game, popup + "ClickSubmitBtn");
			Assert.Contains(Localization.Get(i <= Replies.AdvicesADay ? "lb_bug_submit_complete" : "lb_bug_reachlimit"), Screen(Popups + "LPCommonDialog"));
			Tap(game, Popups + "LPCommonDialog/_okStyle/Okay");
			Assert.True(game.RunUntil(() => GameObject.Find(Popups + "LPCommonDialog") == null, 5));
		}
		// The day's three reached the server; the fourth was refused.
		Assert.Equal(Replies.AdvicesADay, record.advices.Count);
		Assert.Equal("The level 1 board does not move", record.advices[0].text);
		// The settings' customer inquiry page opens beside it.
		Tap(game, Popups + "SettingPopup/CustomerInquiryButton");
		Assert.True(PopupManager.instance.IsPopupShown<CustomerInquiryPopup>());
	}

	[Fact]
	public void DailyLevelOpensWithTheServersDay()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Tap(game, "UI_HLobby/_everyDayBtn");
		Assert.True(PopupManager.instance.IsPopupShown<EveryDayLevelPopup>());
		// The time left of the game's day, and no best scores yet: the player stands unranked.
		TimeSpan left = TimeSpan.Parse(Text(Popups + "EveryDayLevelPopup/_activityTimeLable"));
		DateTime now = TimeManager.instance.GetLocalDateTime();
		TimeSpan dayLeft = now.Date.AddDays(1) - now;
		Assert.True(Math.Abs((left - dayLeft).TotalMinutes) < 2, left + " vs " + dayLeft);
		Assert.Contains(Localization.Get("lb_not_serverlist"), Labels(Popups + "EveryDayLevelPopup/_rankTodayKing", "_normalGradeLabel"));
	}

	// The daily level's start popup with a start item chosen: the server's reply carries the item, and the level starts
	// with it.
	[Fact]
	public void DailyLevelStartsWithAStartItem()
	{
		using Game game = new Game();
		game.StartToLobby(u => { LobbyTests.Cleared4(u); u.items[CommonRewardType.CRT_MIX_BALL] = 1; });
		Assert.True(Game.Click("UI_HLobby/_everyDayBtn"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<EveryDayLevelPopup>() && !NetworkController.isWaitingForResponse));
		Assert.True(Game.Click(Popups + "EveryDayLevelPopup/GoPlayLevelButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.True(Game.Click(Popups + "LevelStartPopup/Popup/prot/items/item_slot_03"));
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => LPCommon.instance.startGameInfo.mapID == Replies.FirstEveryDayLevel, 10));
		Assert.Equal(new[] { CommonRewardType.CRT_MIX_BALL }, LPCommon.instance.startGameInfo._lstEquipItems);
	}

	[Fact]
	public void DailyLevelGivesYesterdaysRankRewardOnce()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Yesterday Ann scored more than the player: the player is second, whose reward is 5 rubies (its 9 suns pass no
		// collect milestone of the week).
		Replies.User ann = Account(game, "ann");
		game.server.replies.RecordOf(ann.userNo).dailyScores[Replies.Today() - 1] = 5000;
		game.server.replies.RecordOf(user.userNo).dailyScores[Replies.Today() - 1] = 9;
		int rubies = user.rubies;
		Tap(game, "UI_HLobby/_everyDayBtn");
		Assert.True(PopupManager.instance.IsPopupShown<RefreshEffPopup>());
		Assert.Contains(string.Format(Localization.Get("lb_everyda_reward_desc_1"), 2), Text(Popups + "RefreshEffPopup/desc"));
		Tap(game, Popups + "RefreshEffPopup/btn");
		Assert.Equal(rubies + 5, user.rubies);
		// The rubies fly to the top bar, then the popup closes.
		Assert.True(game.RunUntil(() => LPCommon.instance.ruby == rubies + 5 && !PopupManager.instance.IsPopupShown<RefreshEffPopup>(), 10));

		// Taken: the daily level opens without it.
		Tap(game, Popups + "EveryDayLevelPopup/CloseButton");
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "EveryDayLevelPopup") == null, 5));
		Tap(game, "UI_HLobby/_everyDayBtn");
		Assert.True(PopupManager.instance.IsPopupShown<EveryDayLevelPopup>());
		Assert.False(PopupManager.instance.IsPopupShown<RefreshEffPopup>());
		Assert.Equal(rubies + 5, user.rubies);
		// Its rewards by rank, and for the others who played.
		Tap(game, Popups + "EveryDayLevelPopup/DayRewardButton");
		Assert.Equal(new[] { string.Format(Localization.Get("lb_everyda_reward_desc_1"), 1), string.Format(Localization.Get("lb_everyda_reward_desc_2"), 2, 3),
			string.Format(Localization.Get("lb_everyda_reward_desc_2"), 4, 10), Localization.Get("lb_everyda_reward_desc_3") },
			Labels(Popups + "EveryDayRewardInfoPopup/_dragPanel", "_label"));
		Assert.Equal(new[] { "10", "5", "2", "10" }, Labels(Popups + "EveryDayRewardInfoPopup/_dragPanel", "Label"));
	}

	[Fact]
	public void DailyLevelOpensGiveEachSunsMilestonePassedOnceAWeek()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Dictionary<long, int> suns = game.server.replies.RecordOf(user.userNo).dailyScores;
		int coins = user.friendCoins;
		void Open(int gained)
		{
			Tap(game, "UI_HLobby/_everyDayBtn");
			Assert.True(game.RunUntil(() => LPCommon.instance.friendCoin == coins + gained && Text("UI_Popup/Camera_UI/UIControl/_friendCoin") == (coins + gained).ToString(), 5));
			Assert.Equal(coins + gained, user.friendCoins);
			Tap(game, Popups + "EveryDayLevelPopup/CloseButton");
			Assert.True(game.RunUntil(() => GameObject.Find(Popups + "EveryDayLevelPopup") == null, 5));
		}
		// Past 10 suns this week: the next open gives the 10's 20 friend coins, the one after nothing more.
		suns[Replies.Today()] = 12;
		Open(20);
		Open(20);
		// Past 30: the 30's hammer, in the bag, and 30 friend coins.
		suns[Replies.Today()] = 31;
		Open(50);
		Assert.Equal(1, ItemDataManage.instance.GetItemById(CommonRewardType.CRT_HAMMER).itemNum);
		// The week after, past 10 again: the 10's reward again.
		Replies.clockShift += 7 * 86400000L;
		suns[Replies.Today()] = 12;
		Open(70);
	}

	[Fact]
	public void DailyLevelResultCountsTodaysScoreRankedAmongThePlayers()
	{
		// A new player's first start is in level 1; from its stage the daily level's result is sent as StageControl sends
		// it at the daily level's end (its start and map are the lobby's). Ann played today's level first and collected 50.
		using Game game = new Game();
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded && !NetworkController.isWaitingForResponse, 120));
		using Settled settled = new Settled(game);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		Replies.User ann = Account(game, "ann");
		game.server.replies.Answer(new XMSG.REQ_PlayDailyLevelLevelResult { levelId = Replies.FirstEveryDayLevel, isComplete = true, score = 50 }, ann.userNo);
		LPCommon.instance.startGameInfo.mapID = Replies.FirstEveryDayLevel;
		NetworkController.instance.HttpAsyncCall(new XMSG.REQ_PlayDailyLevelLevelResult { levelId = LPCommon.instance.startGameInfo.mapID, isComplete = true, score = 30,
			equippedItemIdList = LPCommon.instance.startGameInfo._lstEquipItems }, true, false);

		// The result popup counts the play's 30 in its collect slot; the server keeps it as the player's score of today.
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>() && Text(Popups + "LevelResultPopup/collect0/count") == "30", 20));
		Assert.Equal(30, game.server.replies.RecordOf(user.userNo).dailyScores[Replies.Today()]);

		// Back in the lobby (the account past level 5, where the daily level opens), the daily level ranks today's scores:
		// its best three are Ann's 50 and the player's 30 (a place left empty), and the player's own row is second with 30.
		for (short level = 1; level <= 5; level++)
			user.medals[level] = 1;
		UIButton close = PopupManager.instance.GetPopup<LevelResultPopup>()._closeButton;
		Assert.True(game.RunUntil(() => close.enabled && !NetworkController.isWaitingForResponse));
		Assert.True(Game.Click(Popups + "LevelResultPopup/_closeButton"));
		Assert.True(game.RunUntil(() => StageControl.instance == null && NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Tap(game, "UI_HLobby/_everyDayBtn");
		Assert.True(PopupManager.instance.IsPopupShown<EveryDayLevelPopup>());
		Assert.Equal(new[] { "50", "30", "0", "30" }, Labels(Popups + "EveryDayLevelPopup/_rankTodayKing", "_descLabel"));
		Assert.Equal("2", Labels(Popups + "EveryDayLevelPopup/_rankTodayKing", "_normalGradeLabel").Last());
	}

	[Fact]
	public void DailyLevelRankListsShowTodaysScoresAndThePastDaysKings()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Today: Ann 90, Bob 80, Cid 70 above, Dan 60 and the player 50 below the best three. Past days: the player best
		// on two (one beside Ann's lower score), Ann on one.
		Replies.User[] others = new[] { "ann", "bob", "cid", "dan" }.Select(name => Account(game, name)).ToArray();
		for (int i = 0; i < others.Length; i++)
			game.server.replies.RecordOf(others[i].userNo).dailyScores[Replies.Today()] = 90 - 10 * i;
		Dictionary<long, int> mine = game.server.replies.RecordOf(user.userNo).dailyScores, ann = game.server.replies.RecordOf(others[0].userNo).dailyScores;
		mine[Replies.Today()] = 50;
		mine[Replies.Today() - 2] = 120;
		ann[Replies.Today() - 2] = 100;
		ann[Replies.Today() - 3] = 7;
		mine[Replies.Today() - 4] = 3;

		// The daily level opens with no error; today's list goes on from the fourth place.
		Tap(game, "UI_HLobby/_everyDayBtn");
		Assert.True(PopupManager.instance.IsPopupShown<EveryDayLevelPopup>());
		Assert.True(game.RunUntil(() => Labels(Popups + "EveryDayLevelPopup/_rankTodayKing/scrollView", "_descLabel").Length > 0 && !NetworkController.isWaitingForResponse, 10));
		Assert.False(PopupManager.instance.IsPopupShown<LPCommonDialog>());
		Assert.Equal(new[] { "60", "50" }, Labels(Popups + "EveryDayLevelPopup/_rankTodayKing/scrollView", "_descLabel"));
		Assert.Equal(new[] { "4", "5" }, Labels(Popups + "EveryDayLevelPopup/_rankTodayKing/scrollView", "_normalGradeLabel"));
		// The past days' kings: the player first with two days, Ann with one; the player's own row says two.
		Tap(game, Popups + "EveryDayLevelPopup/YesterdayToggle");
		Assert.Equal(new[] { "2", "1" }, Labels(Popups + "EveryDayLevelPopup/_rankYesterdayKing/scrollView", "_descLabel"));
		Assert.Equal("2", Text(Popups + "EveryDayLevelPopup/_rankYesterdayKing/_myItem/_descLabel"));
	}

	// Another account on the server, signed in as the client signs in.
	static Replies.User Account(Game game, string name)
	{
		IMessage[] replies = game.server.replies.Answer(new REQ_V120_UserVerify { strMid = name + "|token", strNick = name }, 0);
		return game.server.replies.GetUser(((RES_V120_UserVerify)replies[0]).nUserNo);
	}

	// The texts of the labels of that name under the path, in the screen's order.
	static string[] Labels(string path, string name)
	{
		return GameObject.Find(path).GetComponentsInChildren<UILabel>().Where(l => l.name == name && l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
	}

	static string Text(string path)
	{
		GameObject go = GameObject.Find(path);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}

	[Fact]
	public void ARankingsBestPlayerAndARowOpenThatPlayersInfo()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		RankingsWithAnnAndBob(game);
		const string popup = Popups + "LeaderboardPopup/_levelRankContainer/";
		// The best player's place opens Ann's info, as the server has it.
		Tap(game, popup + "_firstPlayerButton");
		Assert.Equal("ann", Text(Popups + "LPCommonFriendInfo/_nameLabel"));
		Tap(game, Popups + "LPCommonFriendInfo/_closeBtn");
		// The second row opens Bob's.
		Tap(game, popup + "scrollView/LevelRankItem#2/_playBtn");
		Assert.Equal("bob", Text(Popups + "LPCommonFriendInfo/_nameLabel"));
	}

	// Ann, best by level, chose head 3: her info shows it and her one gold level, as the gold ranking counts; her heart
	// to the player, a friend, shows it in the mailbox.
	[Fact]
	public void APlayersInfoAndHeartMailShowThePlayersHeadAndGoldLevels()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		RankingsWithAnnAndBob(game);
		Replies.User ann = game.server.replies.Account("ann");
		ann.iconUrl = "3";
		Tap(game, Popups + "LeaderboardPopup/_levelRankContainer/_firstPlayerButton");
		Assert.Equal("icon_head_3", GameObject.Find(Popups + "LPCommonFriendInfo/_friendImage").GetComponent<UISprite>().spriteName);
		Assert.Equal("1", Text(Popups + "LPCommonFriendInfo/_goldCount"));
		Tap(game, Popups + "LPCommonFriendInfo/_closeBtn");
		Tap(game, Popups + "LeaderboardPopup/ClosePopupButton");
		game.server.replies.MakeFriends(user, ann);
		game.server.replies.FriendMail(ann, user, MailType.MT_HEART, 1);
		Tap(game, Anchor + "Bottom_Panel/hPanel/h/Message_Btn");
		MessageListItem row = PopupManager.instance.GetPopup<MessagePopup>()._dragPanel.GetComponentInChildren<MessageListItem>();
		Assert.Equal("icon_head_3", row._photo.spriteName);
	}

	// The rankings opened while a rename's toast shows: their rows show (no data-sync dialog) and a row opens its player.
	[Fact]
	public void TheRankingsOpenedUnderAToastShowTheirRows()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		SettingPopupTests.OpenSettings(game);
		SettingPopupTests.TypeName(game, "Anna");
		Tap(game, Popups + "LPCommonDialog/_yesnoStyle/Okay");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<LPCommonDialog>(), 5));
		Assert.Contains(Localization.Get("lb_setting_rename_success"), Screen(Popups + "LPCommonShowItems"));
		Assert.True(Game.Click(Popups + "SettingPopup/SettingCloseButton"));
		RankingsWithAnnAndBob(game);
		Assert.False(PopupManager.instance.IsPopupShown<LPCommonDialog>());
		Assert.Equal(new[] { "ann", "bob", "Anna" }, Labels(Popups + "LeaderboardPopup/_levelRankContainer/scrollView", "_nameLabel"));
		Tap(game, Popups + "LeaderboardPopup/_levelRankContainer/scrollView/LevelRankItem#2/_playBtn");
		Assert.Equal("bob", Text(Popups + "LPCommonFriendInfo/_nameLabel"));
	}
}
