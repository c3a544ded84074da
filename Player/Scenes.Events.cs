// The host's prefab table, the popups of events, tasks, sign-in, weekly missions, the turntable, rankings, achievements
// and inventory: what their prefabs held that the code reads (the widget lists it indexes, the list rows' templates).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	const int AchievementRows = 2;   // the achievement rows' toggle group (the colour blindness choices are group 1)

	static void RegisterEventPopups()
	{
		Resources.prefabTable["Prefabs/Popup/DayTaskPop"] = SetDayTaskPop;
		Resources.prefabTable["Prefabs/Popup/DayTaskListItem"] = prefab => prefab.GetComponent<DayTaskListItem>();
		// The turntable: its task rows' template leads the task grid, and copies of it become the rows; the win records' list.
		Resources.prefabTable["Prefabs/Popup/TurntableActivityPopup"] = prefab =>
			Object.Instantiate(Resources.Load<GameObject>("Prefabs/Popup/IntegralTaskItem")).transform.SetParent(prefab.transform.Find("Popup/TaskToday/UIGrid"), false);
		Resources.prefabTable["Prefabs/Popup/IntegralTaskItem"] = prefab => prefab.GetComponent<IntegralTaskItem>();
		// The points' exchange: the main prize, and the template of the others' slots.
		Resources.prefabTable["Prefabs/Popup/IntegralExchangePopup"] = prefab =>
		{
			IntegralExchangePopup popup = prefab.GetComponent<IntegralExchangePopup>();
			foreach (string slot in new[] { "_itemMain", "_itemCommon" })
			{
				GameObject item = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Popup/AwardItem"));
				item.name = slot;
				item.transform.SetParent(prefab.transform, false);
				Set(popup, slot, item.transform);
			}
		};
		Resources.prefabTable["Prefabs/Popup/AwardItem"] = prefab => prefab.GetComponent<AwardItem>();
		Resources.prefabTable["Prefabs/Popup/TurntableRecodePopup"] = prefab => List<UIDragPanelWithPaging>(prefab, "pecodePanel/scrollView", "Prefabs/Popup/TurntableAwardeRecodeItem");
		Resources.prefabTable["Prefabs/Popup/TurntableAwardeRecodeItem"] = prefab => prefab.GetComponent<TurntableAwardeRecodeItem>();
		// The leaderboard's four rankings, each a paged list of its rows, its container's own (the engine's fill would give
		// it another popup's paged list, a toast's when one shows).
		Resources.prefabTable["Prefabs/Popup/LeaderboardPopup"] = prefab =>
		{
			void Ranking<T>(string container, string row) where T : Component
				=> Set(prefab.transform.Find(container).GetComponent<T>(), "scrollView", List<UIDragPanelWithPaging>(prefab, container + "/scrollView", "Prefabs/Popup/" + row));
			Ranking<LevelRankContainer>("_levelRankContainer", "LevelRankItem");
			Ranking<GoldMedalRankContainer>("_goldMedalRankContainer", "GoldMedalRankItem");
			Ranking<MasterRankContainer>("_masterRankContainer", "MasterRankItem");
			Ranking<ConsumeCoinRankContainer>("_consumeCoinRankContainer", "ConsumeCoinRankItem");
		};
		Resources.prefabTable["Prefabs/Popup/LevelRankItem"] = prefab => prefab.GetComponent<LevelRankItem>();
		Resources.prefabTable["Prefabs/Popup/GoldMedalRankItem"] = prefab => prefab.GetComponent<GoldMedalRankItem>();
		Resources.prefabTable["Prefabs/Popup/MasterRankItem"] = prefab => prefab.GetComponent<MasterRankItem>();
		Resources.prefabTable["Prefabs/Popup/ConsumeCoinRankItem"] = prefab => prefab.GetComponent<ConsumeCoinRankItem>();
		// The achievements: a page each in a list (one beside another, the popup's page width apart), and the chosen one's stars.
		Resources.prefabTable["Prefabs/Popup/AchievementPopup"] = prefab =>
		{
			UIDraggablePanel2 pages = List<UIDraggablePanel2>(prefab, "_dragPanel", "Prefabs/Popup/AchievementListItem");
			pages.Arrangement = UIDraggablePanel2.EArrangement.Horizontal;
			pages.CellWidth = 460;
			Set(prefab.GetComponent<AchievementPopup>(), "_liststar", Many<Transform>(prefab, "star", 3).ConvertAll(t => t.gameObject));
		};
		// A row's toggle, one of the list's chosen at a time, hands its change to the row (which chooses it for the detail pane).
		Resources.prefabTable["Prefabs/Popup/AchievementListItem"] = prefab =>
		{
			UIToggle toggle = prefab.GetComponent<UIToggle>();
			toggle.group = AchievementRows;
			EventDelegate.Set(toggle.onChange, prefab.GetComponent<AchievementListItem>().OnToggleChange);
		};
		// The bag: a page of sixteen cells at a time.
		Resources.prefabTable["Prefabs/Popup/InventoryPopup"] = prefab => List<UIDraggablePanel2>(prefab, "_scrollview", "Prefabs/Popup/InventoryListGridItem");
		Resources.prefabTable["Prefabs/Popup/InventoryListGridItem"] = prefab =>
		{
			List<InventoryListItem> cells = new List<InventoryListItem>();
			for (int i = 0; i < 16; i++)
			{
				GameObject cell = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Popup/InventoryListItem"));
				cell.name = "cell" + i;
				cell.transform.SetParent(prefab.transform, false);
				cells.Add(cell.GetComponent<InventoryListItem>());
			}
			Set(prefab.GetComponent<InventoryListGridItem>(), "_inventoryItemList", cells);
		};
		Resources.prefabTable["Prefabs/Popup/InventoryListItem"] = prefab => prefab.GetComponent<InventoryListItem>();
		// The events: a page each, and a dot each under the pages.
		Resources.prefabTable["Prefabs/Popup/ActivityPopup"] = prefab =>
		{
			prefab.transform.Find("scrollView").GetComponent<LPPageView>().TemplatePrefab = Resources.Load<GameObject>("Prefabs/Popup/ActivityItem");
			List<UIDraggablePanel2>(prefab, "_pageviewList", "Prefabs/Popup/PageViewTips");
		};
		Resources.prefabTable["Prefabs/Popup/ActivityItem"] = prefab => prefab.GetComponent<ActivityItem>();
		Resources.prefabTable["Prefabs/Popup/PageViewTips"] = prefab => prefab.GetComponent<PageViewTips>();
		// The welcome stamps: a slot a day of the seven, each with its two looks (the day's and the claimed one).
		Resources.prefabTable["Prefabs/Popup/WelcomeStampPopup"] = prefab =>
		{
			List<LoginStampSlot> slots = Many<LoginStampSlot>(prefab, "day", 7);
			foreach (LoginStampSlot slot in slots)
				Set(slot, "_dayContainer", Many<Transform>(slot.gameObject, "container", 2).ConvertAll(t => t.gameObject));
			prefab.GetComponent<WelcomeStampPopup>()._loginStampSlot = slots.ToArray();
		};
		// The login stamp: a slot a day of the week's seven.
		Resources.prefabTable["Prefabs/Popup/LoginStampPopup"] = prefab => prefab.GetComponent<LoginStampPopup>()._loginStampSlot = Many<LoginStampSlot>(prefab, "day", 7).ToArray();
		// The sprint's rows, each with up to three rewards.
		Resources.prefabTable["Prefabs/Popup/SpritReward"] = prefab => List<UIDraggablePanel2>(prefab, "_dragPanel", "Prefabs/Popup/SpritRewardItem");
		Resources.prefabTable["Prefabs/Popup/SpritRewardItem"] = prefab =>
		{
			SpritRewardItem item = prefab.GetComponent<SpritRewardItem>();
			item.icon = Many<UISprite>(prefab, "reward", 3).ToArray();
			item.iconnum = Many<UILabel>(prefab, "reward", 3, "count").ToArray();
		};
		// The daily level: today's four best (the top three and the player) and the photos of yesterday's king.
		Resources.prefabTable["Prefabs/Popup/EveryDayLevelPopup"] = prefab =>
		{
			GameObject today = prefab.transform.Find("_rankTodayKing").gameObject;
			Set(today.GetComponent<RankTodayKing>(), "_fourItem", Many<RankTodayKingItem>(today, "rank", 4));
			foreach (RankYesterdayKingItem item in new[] { prefab.transform.Find("_rankYesterdayKing/_myItem").GetComponent<RankYesterdayKingItem>() })
				Set(item, "_photoURL", item.transform.Find("_photoURL").GetComponent<UITexture>());
			// The rank lists' row templates: today's scores and the past days' kings.
			// Today's list shows four rows of 122 at a time (RankTodayKing's _pageCount and _cellHeight).
			UIDragPanelWithPaging todayList = List<UIDragPanelWithPaging>(prefab, "_rankTodayKing/scrollView", "Prefabs/Popup/RankTodayKingItem");
			todayList.CellHeight = 122f;
			todayList.panel.clipping = UIDrawCall.Clipping.AlphaClip;
			todayList.panel.baseClipRegion = new Vector4(0f, 0f, todayList.panel.baseClipRegion.z, 4 * todayList.CellHeight);
			List<UIDragPanelWithPaging>(prefab, "_rankYesterdayKing/scrollView", "Prefabs/Popup/RankYesterdayKingItem");
		};
		Resources.prefabTable["Prefabs/Popup/RankTodayKingItem"] = prefab => prefab.GetComponent<RankTodayKingItem>();
		Resources.prefabTable["Prefabs/Popup/RankYesterdayKingItem"] = prefab => prefab.GetComponent<RankYesterdayKingItem>();
		// The daily level's rewards by rank: a row each, with up to two rewards.
		Resources.prefabTable["Prefabs/Popup/EveryDayRewardInfoPopup"] = prefab => List<UIDraggablePanel2>(prefab, "_dragPanel", "Prefabs/Popup/EveryDayRewardItem");
		Resources.prefabTable["Prefabs/Popup/EveryDayRewardItem"] = prefab =>
			Set(prefab.GetComponent<EveryDayRewardItem>(), "_itemList", Many<Transform>(prefab, "reward", 2).ConvertAll(t => t.gameObject));
		// The sign button is the one whose label says sign in or close.
		Resources.prefabTable["Prefabs/Popup/SignInPopup"] = prefab => prefab.GetComponent<SignInPopup>().SignBtn = prefab.transform.Find("_buttonSign").gameObject;
		// The flying hearts: as many as the hearts a bar holds.
		Resources.prefabTable["Prefabs/Popup/HeartCollectCartoonPopup"] = prefab =>
			Set(prefab.GetComponent<HeartCollectCartoonPopup>(), "_heart", Many<Transform>(prefab, "heart", 5).ConvertAll(t => t.gameObject));
	}

	// The daily tasks: the point bar's four milestones and four reward boxes, and the task row's template.
	static void SetDayTaskPop(GameObject prefab)
	{
		DayTaskPop popup = prefab.GetComponent<DayTaskPop>();
		Set(popup, "_scoreLabels", Many<UILabel>(prefab, "score", 4));
		Set(popup, "_scoreArrows", Many<Transform>(prefab, "arrow", 4).ConvertAll(t => t.gameObject));
		Set(popup, "_itemIcons", Many<UISprite>(prefab, "reward", 4));
		Set(popup, "_itemCountLabels", Many<UILabel>(prefab, "reward", 4, "count"));
		Set(popup, "_characters", Many<Transform>(prefab, "reward", 4, "character").ConvertAll(t => t.gameObject));
		Set(popup, "_itemCollectedAnim", Many<LPBehaviourDelayCall>(prefab, "reward", 4, "collected").ConvertAll(t => t.gameObject));
		Set(popup, "_itemButtonBgs", Many<Transform>(prefab, "reward", 4, "buttonBg").ConvertAll(t => t.gameObject));
		Set(popup, "_taskContainer", Many<Animator>(prefab, "reward", 4, "container").ConvertAll(t => t.gameObject));
		Set(popup, "_taskBG", Many<UISprite>(prefab, "reward", 4, "bg").ConvertAll(t => t.gameObject));
		Set(popup, "_itemBG", Many<Transform>(prefab, "reward", 4, "itemBg").ConvertAll(t => t.gameObject));
		popup._dragPanel = List<UIDraggablePanel2>(prefab, "_dragPanel", "Prefabs/Popup/DayTaskListItem");
		// The weekly missions' page: a day button each, the three panels of a mission and the target levels' slots.
		GameObject week = prefab.transform.Find("_weekPop/weeklyMissionPopup").gameObject;
		WeeklyMissionPopup weekly = popup.weeklyMissionPopup = week.GetComponent<WeeklyMissionPopup>();
		Set(weekly, "_missions", Many<Transform>(week, "mission", 3).ConvertAll(t => t.gameObject));
		Set(weekly, "_buttons", Many<WeeklyMissionItem>(week, "day", 7));
		Set(weekly, "_missionImages", Many<Transform>(week, "missionImage", 10).ConvertAll(t => t.gameObject));
		Set(weekly, "_spriteBlock", Many<UISprite>(week, "missionImage", 10, "block"));
		List<WeeklyMissionLevel> levels = Many<WeeklyMissionLevel>(week, "mission0/level", 3);
		Set(weekly, "_levels", levels);
		levels.ForEach(level => Set(level, "_popup", weekly));
	}

	// The level result's collect slot, where the daily level's result counts its score.
	static void SetCollectSlot(GameObject prefab)
	{
		LevelResultPopup popup = prefab.GetComponent<LevelResultPopup>();
		popup._collectItems = Many<UISprite>(prefab, "collect", 1).ToArray();
		popup._collectCounts = Many<Counter>(prefab, "collect", 1, "count").ToArray();
	}

	// A list's scroll panel, whose rows are copies of the template prefab at that path.
	static T List<T>(GameObject prefab, string path, string template) where T : UIDraggablePanel2
	{
		T panel = prefab.transform.Find(path).GetComponent<T>();
		panel.TemplatePrefab = Resources.Load<GameObject>(template);
		return panel;
	}

	// n children of the prefab named name0.. (each with a child of that name when one is given), with the component.
	static List<T> Many<T>(GameObject prefab, string name, int n, string child = null) where T : Component
	{
		List<T> list = new List<T>();
		for (int i = 0; i < n; i++)
		{
			Transform t = prefab.transform.Find(name + i);
			if (child != null)
				t = t.Find(child);
			list.Add(typeof(T) == typeof(Transform) ? (T)(Component)t : t.GetComponent<T>());
		}
		return list;
	}

	static void Set(object target, string field, object value)
	{
		FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		f.SetValue(target, value is System.Collections.IList list && f.FieldType.IsArray && !(value is System.Array) ? ToArray(list, f.FieldType.GetElementType()) : value);
	}

	static System.Array ToArray(System.Collections.IList list, System.Type element)
	{
		System.Array array = System.Array.CreateInstance(element, list.Count);
		list.CopyTo(array, 0);
		return array;
	}
}
