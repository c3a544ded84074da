// The rows of the lobby's lists and the weekly missions, each from the program's start: an achievement row chosen for the
// detail pane and its reward, the achievement pages dragged, the weekly level-clear mission's search on the map, and a
// drag over a list's rows.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public partial class EventsTests
{
	[Fact]
	public void AChosenAchievementRowShowsInThePaneAndItsRewardButtonClaimsIt()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Level 1 cleared with three medals: the level climber's and the medal collector's first stars are both due.
		Tap(game, Anchor + "Bottom_Panel/AchievementButton");
		const string popup = Popups + "AchievementPopup/";
		Assert.Equal("Level climber", Text(popup + "_name"));

		Tap(game, popup + "_dragPanel/AchievementListItem#2");
		Assert.Equal("Medal collector", Text(popup + "_name"));
		Assert.Equal("3/3", Text(popup + "_progressLabel"));
		int coins = user.friendCoins, rubies = user.rubies;
		Tap(game, popup + "ButtonRewardClick");
		Assert.Equal((coins + 10, rubies), (user.friendCoins, user.rubies));
		Assert.Equal("3/15", Text(popup + "_progressLabel"));
	}

	[Fact]
	public void AchievementPagesFollowADragAndTheRewardButtonClaimsThePageShown()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Level 1 cleared with three medals: the pages are the level climber (a ruby due), the medal collector (10 friend coins).
		Tap(game, Anchor + "Bottom_Panel/AchievementButton");
		const string pages = Popups + "AchievementPopup/_dragPanel";
		int coins = user.friendCoins, rubies = user.rubies;
		// A drag to the left: the next page, whose reward the button claims.
		Program.Drag(pages + "/AchievementListItem#2", pages + "/AchievementListItem#1");
		Assert.True(game.RunUntil(() => GameObject.Find(pages).transform.localPosition.x == -460f, 5));
		Tap(game, Popups + "AchievementPopup/ButtonRewardClick");
		Assert.Equal((coins + 10, rubies), (user.friendCoins, user.rubies));
		Assert.Equal("Medal collector", Text(Popups + "AchievementPopup/_name"));
		// A drag to the right: the page before.
		Program.Drag(pages + "/AchievementListItem#1", pages + "/AchievementListItem#2");
		Assert.True(game.RunUntil(() => GameObject.Find(pages).transform.localPosition.x == 0f, 5));
		Tap(game, Popups + "AchievementPopup/ButtonRewardClick");
		Assert.Equal(rubies + 1, user.rubies);
		Assert.Equal("Level climber", Text(Popups + "AchievementPopup/_name"));
	}

	[Fact]
	public void TheWeeklyLevelClearMissionsSearchTracesItsLevelsOnTheMap()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Past level 35, today's mission is to clear levels from level 1 on whose number holds the date's last digit.
		game.server.replies.dayLetterMissions[WeeklyMissionPopup.GetToday()] = 1;
		Passed(game, user, 35);
		Tap(game, Anchor + "Bottom_Panel/MissionButton");
		Tap(game, Popups + "DayTaskPop/_weekButton1");
		Tap(game, Popups + "DayTaskPop/_weekButton1");

		Tap(game, Popups + "DayTaskPop/_weekPop/weeklyMissionPopup/_buttonSearch");
		Assert.Equal(Localization.Get("lb_mission_level_popup"), Text(Popups + "LPCommonDialog/_message"));
		Tap(game, Popups + "LPCommonDialog/_okStyle/Okay");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<DayTaskPop>(), 5));
		// The map's levels traced are those whose number holds the date's last digit; the lobby takes input again.
		string digit = (TimeManager.instance.GetLocalDateTime().Day % 10).ToString();
		LevelData[] levels = HorizontalStageController.instance._listItems.SelectMany(stage => stage.lstLevel).ToArray();
		Assert.Equal(levels.Where(l => l.level.ToString().Contains(digit)).Select(l => l.level), levels.Where(l => l.isWeeklyMission).Select(l => l.level));
		Assert.Contains(levels, l => l.isWeeklyMission);
		Assert.True(LobbyUIControl.instance._uicamera.enabled);
	}

	[Fact]
	public void AWeeklyMissionsLevelSlotScrollsTheMapToItsLevel()
	{
		// The server's clock at noon (UTC+8) of a Tuesday, whose levels lie on the map's first chapter.
		DateTime noon = DateTime.UtcNow.Date.AddHours(4);
		while (noon.DayOfWeek != DayOfWeek.Tuesday)
			noon = noon.AddDays(1);
		Replies.clockShift = (long)(noon - DateTime.UtcNow).TotalMilliseconds;
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		Passed(game, user, 35);
		Tap(game, Anchor + "Bottom_Panel/MissionButton");
		Tap(game, Popups + "DayTaskPop/_weekButton1");
		Tap(game, Popups + "DayTaskPop/_weekButton1");
		// The map stands at the player's level, past its chapters; today's second level is on one of them.
		HorizontalStageController map = HorizontalStageController.instance;
		int chapter = map.GetStageIndex(Replies.WeeklyLevels(WeeklyMissionPopup.GetToday())[1]);
		Assert.NotEqual(chapter, map.GetCurrentIndex());

		Tap(game, Popups + "DayTaskPop/_weekPop/weeklyMissionPopup/mission0/level1");
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<DayTaskPop>(), 5));
		Assert.Equal(chapter, map.GetCurrentIndex());
	}

	[Fact]
	public void ADragPastTheEndOfTheDailyLevelsTodayListShowsItsNextPage()
	{
		using Game game = Lobby(out Replies.User user);
		using Settled settled = new Settled(game);
		// Past the daily level's level 5; 34 scores today: the best three above the list, a page of 30 rows and one more.
		for (int i = 0; i < 34; i++)
			game.server.replies.RecordOf(Account(game, "p" + i).userNo).dailyScores[Replies.Today()] = 1000 - i;
		Passed(game, user, 5);
		Tap(game, "UI_HLobby/_everyDayBtn");
		const string list = Popups + "EveryDayLevelPopup/_rankTodayKing/scrollView";
		Assert.True(game.RunUntil(() => Labels(list, "_descLabel").Length > 0 && !NetworkController.isWaitingForResponse, 10));

		// Each drag takes the lowest row shown up to the highest; past the last row of the page, the list asks for the next.
		for (int i = 0; i < 10 && !Labels(list, "_descLabel").Contains("967"); i++)
		{
			Program.Drag(RankRow(list, last: true), RankRow(list, last: false));
			game.RunUntil(() => !NetworkController.isWaitingForResponse && GameObject.Find(list).GetComponents<SpringPanel>().All(spring => !spring.enabled), 10);
		}
		Assert.Contains("967", Labels(list, "_descLabel"));
	}

	// The account past the level (each up to it cleared), as the next start, which stays in the lobby, reads it.
	static void Passed(Game game, Replies.User user, short last)
	{
		for (short level = 1; level <= last; level++)
			user.medals[level] = 1;
		game.StartToLobby();
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
	}

	// The path of the list's row (Name#N, as the screen marks it) that shows the highest rank, or the lowest.
	static string RankRow(string list, bool last)
	{
		Transform[] rows = GameObject.Find(list).transform.Cast<Transform>().Where(t => t.name == "RankTodayKingItem" && t.gameObject.activeSelf).ToArray();
		Transform row = rows.OrderBy(t => int.Parse(t.Find("_normalGradeLabel").GetComponent<UILabel>().text) * (last ? -1 : 1)).First();
		return list + "/RankTodayKingItem#" + (System.Array.IndexOf(rows, row) + 1);
	}
}
