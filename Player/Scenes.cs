// The host's scene and prefab tables: the root objects and components of each scene, and what the prefabs the start path
// needs hold, as the Unity editor would have saved them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
	static readonly (string scene, string path, Type[] components)[] table =
	{
		("CorpLogo", "GameController", new[] { typeof(GameController) }),
		("CorpLogo", "CorpLogo", new[] { typeof(CorpLogo) }),
		("Intro", "LPDownload", new[] { typeof(LPDownload) }),
		("Intro", "LPSimpleDownload", new[] { typeof(LPSimpleDownload) }),
		("Intro", "LPLoading", new[] { typeof(LPLoading) }),
		("Intro", "DownLoadUrl", new[] { typeof(DownLoadUrl) }),
		("Intro", "LPAchievementTip", new[] { typeof(LPAchievementTip) }),
		("Intro", "LPLocalization", new[] { typeof(LPLocalization) }),
		("Intro", "Intro", new[] { typeof(Intro) }),
		("Common", "UI_Popup", new[] { typeof(LPPopupController), typeof(NetworkController), typeof(LPRefreshController) }),
		("Common", "UI_Popup/Camera_UI/UIControl", new[] { typeof(LobbyUIControl) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor", new[] { typeof(PopupManager) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel", new[] { typeof(LobbyTopUI) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel", new[] { typeof(NewLobbyBottomPanel) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel", new[] { typeof(NewLeftBottomPanel) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon", new[] { typeof(LoginCartoon) }),
		("NewLobby", "UI_HLobby", new[] { typeof(NewLobbyControl) }),
		("NewLobby", "UI_HLobby/UIControl/Anchor/Stage", new[] { typeof(HorizontalStageController) }),
		("SceneLoader", "SceneLoader", new[] { typeof(SceneController) }),
		("Stage", "Game", new[] { typeof(StageControl) }),
		("Stage", "Game/GameUI", new[] { typeof(GameUIControl) }),
		("Stage", "Game/GameUI/Background", new[] { typeof(Background) }),
		("Stage", "Game/Scoreboard", new[] { typeof(Scoreboard) }),
		("Stage", "Flyweights", new[] { typeof(Flyweights) }),
		("Stage", "Main Camera", new[] { typeof(UnityEngine.Camera) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LPRubyCollectCartoon", new[] { typeof(LPRubyCollectCartoon) }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LPCoinCollectCartoon", new[] { typeof(LPCoinCollectCartoon) }),
	};

	// The buttons the unshipped scenes and prefabs held, one a row: where (a scene, or a prefab's Resources path), the
	// button's path there, and the script and method its click calls (an UIButton's onClick, or UIEventListener's for a
	// method that takes the clicked object). The script is the nearest one above the button, else the prefab's or the scene's.
	static readonly (string where, string button, Type handler, string method)[] buttons =
	{
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/MissionButton", typeof(LobbyUIControl), "OnMissionButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "_dayButton2", typeof(DayTaskPop), "OnClickDayButton"),
		("Prefabs/Popup/DayTaskPop", "_weekButton1", typeof(DayTaskPop), "OnClickWeekButton"),
		("Prefabs/Popup/DayTaskPop", "CloseButton", typeof(DayTaskPop), "OnCloseButtonClicked"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn1", typeof(DayTaskPop), "OnClickRewardBtn1"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn2", typeof(DayTaskPop), "OnClickRewardBtn2"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn3", typeof(DayTaskPop), "OnClickRewardBtn3"),
		("Prefabs/Popup/DayTaskPop", "ClickRewardBtn4", typeof(DayTaskPop), "OnClickRewardBtn4"),
		("Prefabs/Popup/DayTaskPop", "_mysteryButton", typeof(DayTaskPop), "OnClickMysteryBtn"),
		("Prefabs/Popup/DayTaskPop", "_weekPop/weeklyMissionPopup/_buttonInfo", typeof(WeeklyMissionPopup), "OnButtonClickInfo"),
		("Prefabs/Popup/WeeklyMissionInfoPopup", "Okay", typeof(WeeklyMissionInfoPopup), "OnOkay"),
		("Prefabs/Popup/DayTaskListItem", "_getButton", typeof(DayTaskListItem), "OnClickReceiveBtn"),
		("Prefabs/Popup/DayTaskListItem", "_doButton", typeof(DayTaskListItem), "OnClickGotoBtn"),
		("Prefabs/Popup/LPCommonDialog", "_okStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/Deny", typeof(LPCommonDialog), "OnDeny"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_signBtn", typeof(LobbyUIControl), "OnSignButtonClicked"),
		("Prefabs/Popup/SignInPopup", "_buttonSign", typeof(SignInPopup), "ClickSignBtn"),
		("Prefabs/Popup/SignInPopup", "_buttonRepair", typeof(SignInPopup), "ClickRepairSignBtn"),
		("Prefabs/Popup/SignInPopup", "_buttonClose", typeof(SignInPopup), "OnCloseButtonClicked"),
		("NewLobby", "UI_HLobby/WelcomeStampBtn", typeof(NewLobbyControl), "ShowEveryRewards"),
		("NewLobby", "UI_HLobby/_spritRewardBtn", typeof(NewLobbyControl), "OnSpritRewardButtonClick"),
		("Prefabs/Popup/SpritRewardItem", "canFinishObj", typeof(SpritRewardItem), "RequestData"),
		("Prefabs/Popup/SpritReward", "ClosePopupButton", typeof(SpritReward), "OnClosePopupButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_settingBtn", typeof(LobbyUIControl), "OnSettingButtonClicked"),
		("Prefabs/Popup/SettingPopup", "BugButton", typeof(SettingPopup), "OnBugButtonClicked"),
		("Prefabs/Popup/SettingPopup", "CustomerInquiryButton", typeof(SettingPopup), "OnCustomerInquiryButtonClicked"),
		("Prefabs/Popup/BugPopup", "ClickSubmitBtn", typeof(BugPopup), "OnClickSubmitBtn"),
		("Prefabs/Popup/BugPopup", "ClickClosePopup", typeof(BugPopup), "OnClickClosePopup"),
		("Prefabs/Popup/WelcomeStampPopup", "getBtn", typeof(WelcomeStampPopup), "OnGetButtonClicked"),
		("Prefabs/Popup/WelcomeStampPopup", "okBtn", typeof(WelcomeStampPopup), "OnCloseButtonClicked"),
		("NewLobby", "UI_HLobby/turntableBtn", typeof(NewLobbyControl), "OnTurntableActivityClick"),
		("Prefabs/Popup/TurntableActivityPopup", "beginBtn", typeof(TurntableActivityPopup), "OnBeginRotationClick"),
		("Prefabs/Popup/TurntableActivityPopup", "recordBtn", typeof(TurntableActivityPopup), "OnTurntableRecodePopupClick"),
		("Prefabs/Popup/TurntableActivityPopup", "ShowIntegralExchangePopupClick", typeof(TurntableActivityPopup), "OnShowIntegralExchangePopupClick"),
		("Prefabs/Popup/TurntableActivityPopup", "ShowIntroducePopupClick", typeof(TurntableActivityPopup), "OnShowIntroducePopupClick"),
		("Prefabs/Popup/IntegralTaskItem", "_getBtn", typeof(IntegralTaskItem), "OnGetClick"),
		("Prefabs/Popup/AwardItem", "_get_btn", typeof(AwardItem), "OnGetBtnClick"),
		("Prefabs/Popup/IntegralExchangePopup", "ClosePopupButton", typeof(IntegralExchangePopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/FriendPointGachaPopup", "Ok2Btn", typeof(FriendPointGachaPopup), "OnTurnTableCloseClick"),
		("Prefabs/Popup/TurntableRecodePopup", "ClosePopupButton", typeof(TurntableRecodePopup), "OnClosePopupButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/RankingButton", typeof(LobbyUIControl), "OnRankingButtonClicked"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickLevelRank", typeof(LeaderboardPopup), "OnButtonClickLevelRank"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickGoldMedalRank", typeof(LeaderboardPopup), "OnButtonClickGoldMedalRank"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickMasterRank", typeof(LeaderboardPopup), "OnButtonClickMasterRank"),
		("Prefabs/Popup/LeaderboardPopup", "ButtonClickConsumeCoinRank", typeof(LeaderboardPopup), "OnButtonClickConsumeCoinRank"),
		("Prefabs/Popup/LeaderboardPopup", "ClickHelpButton", typeof(LeaderboardPopup), "OnClickHelpButton"),
		("Prefabs/Popup/LeaderboardPopup", "ClosePopupButton", typeof(LeaderboardPopup), "OnClosePopupButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/AchievementButtonClick", typeof(LobbyUIControl), "OnAchievementButtonClick"),
		("Prefabs/Popup/AchievementPopup", "ButtonRewardClick", typeof(AchievementPopup), "OnButtonRewardClick"),
		("Prefabs/Popup/AchievementPopup", "ClickButtonLeft", typeof(AchievementPopup), "OnClickButtonLeft"),
		("Prefabs/Popup/AchievementPopup", "ClickButtonRight", typeof(AchievementPopup), "OnClickButtonRight"),
		("Prefabs/Popup/AchievementPopup", "CloseButton", typeof(AchievementPopup), "OnCloseButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_bagBtn", typeof(LobbyUIControl), "OnInventoryButtonClicked"),
		("Prefabs/Popup/InventoryPopup", "_tipsUsebtn", typeof(InventoryPopup), "OnUseBtnClick"),
		("Prefabs/Popup/InventoryPopup", "Close", typeof(InventoryPopup), "OnClose"),
		("Prefabs/Popup/InventoryListItem", "ItemClick", typeof(InventoryListItem), "OnItemClick"),
		("NewLobby", "UI_HLobby/ActivityClick", typeof(NewLobbyControl), "OnActivityClick"),
		("NewLobby", "UI_HLobby/_everyDayBtn", typeof(NewLobbyControl), "OnEveryDayLevelClick"),
		("Prefabs/Popup/ActivityPopup", "_GetRewardButton", typeof(ActivityPopup), "OnGetRewardClicked"),
		("Prefabs/Popup/ActivityPopup", "_ActivityInfoButton", typeof(ActivityPopup), "OnActivityInfoClicked"),
		("Prefabs/Popup/ActivityPopup", "LeftClicked", typeof(ActivityPopup), "OnLeftClicked"),
		("Prefabs/Popup/ActivityPopup", "RightClicked", typeof(ActivityPopup), "OnRightClicked"),
		("Prefabs/Popup/ActivityPopup", "CloseButton", typeof(ActivityPopup), "OnCloseButtonClicked"),
	};

	public static void Register()
	{
		foreach (var row in table)
		{
			if (!SceneManager.sceneTable.ContainsKey(row.scene))
			{
				string name = row.scene;
				SceneManager.sceneTable[name] = () => Build(name);
			}
		}
		Resources.prefabTable.Clear();   // built afresh on each start, as the button rows add to it
		Resources.prefabTable["Prefabs/Stage/Speaker"] = prefab => prefab.GetComponent<Speaker>();
		Resources.prefabTable["Prefabs/Popup/UserAgreementPopup"] = SetUserAgreement;
		RegisterEventPopups();
		foreach (var row in buttons)
		{
			if (SceneManager.sceneTable.ContainsKey(row.where))
				continue;
			Resources.prefabTable.TryGetValue(row.where, out Action<GameObject> content);
			Resources.prefabTable[row.where] = content + (prefab => Wire(prefab, row));
		}
	}

	static void Wire(GameObject prefab, (string where, string button, Type handler, string method) row)
	{
		GameObject button = prefab == null ? MakePath(row.button) : prefab.transform.Find(row.button).gameObject;
		Component handler = null;
		for (Transform t = button.transform; t != null && handler == null; t = t.parent)
			handler = t.GetComponents<Component>().FirstOrDefault(row.handler.IsInstanceOfType);
		if (handler == null)
			handler = prefab != null ? prefab.GetComponent(row.handler) : (Component)UnityEngine.Object.FindObjectOfType(row.handler);
		MethodInfo method = row.handler.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(m => m.Name == row.method).OrderBy(m => m.GetParameters().Length).First();   // of overloads, the one a click can call
		if (method.GetParameters().Length == 1)
			UIEventListener.Get(button).onClick += go => method.Invoke(handler, new object[] { go });
		else
			(button.GetComponents<UIButton>().FirstOrDefault() ?? button.AddComponent<UIButton>()).onClick.Add(new EventDelegate((MonoBehaviour)handler, row.method));
	}

	// Prefab content is built on each copy (Resources.prefabTable), where GetComponent and Find create what the prefab had.
	// The user agreement popup and its two buttons, whose clicks the prefab hands to the popup.
	static void SetUserAgreement(GameObject prefab)
	{
		UserAgreementPopup popup = prefab.GetComponent<UserAgreementPopup>();
		EventDelegate.Set(prefab.transform.Find("OkButton").GetComponent<UIButton>().onClick, popup.OnOkBtnClicked);
		EventDelegate.Set(prefab.transform.Find("CloseButton").GetComponent<UIButton>().onClick, popup.OnCloseBtnClicked);
	}

	static void Build(string scene)
	{
		if (scene == "Common")
			SetProtocols(MakePath("UI_Popup").AddComponent<NetworkController>());
		foreach (var row in table)
		{
			if (row.scene != scene)
				continue;
			GameObject go = MakePath(row.path);
			foreach (Type type in row.components)
			{
				if (go.GetComponent(type) == null)
					go.AddComponent(type);
			}
		}
		if (scene == "Common")
		{
			SetCartoon(GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon").GetComponent<LoginCartoon>());
			SetBadges(GameObject.Find("UI_Popup/Camera_UI/UIControl").GetComponent<LobbyUIControl>());
		}
		if (scene == "NewLobby")
			SetChapterList(GameObject.Find("UI_HLobby").GetComponent<NewLobbyControl>());
		// The game screen's HUD holds its background (mission board, turns, score).
		if (scene == "Stage")
		{
			SetBackground(GameObject.Find("Game/GameUI").GetComponent<GameUIControl>(), GameObject.Find("Game/GameUI/Background").GetComponent<Background>());
			SetFlyweights(GameObject.Find("Flyweights").GetComponent<Flyweights>());
		}
		if (scene == "SceneLoader")
			SetLoadingJewels(GameObject.Find("SceneLoader").GetComponent<SceneController>());
		foreach (var row in buttons)
		{
			if (row.where == scene)
				Wire(null, row);
		}
	}

	// The HUD's background, whose collect goal shows one item.
	static void SetBackground(GameUIControl gameUI, Background background)
	{
		gameUI.background = background;
		CollectPack pack = MakePath("Game/GameUI/Background/_collectPack").AddComponent<CollectPack>();
		pack.items = new[] { MakePath("Game/GameUI/Background/_collectPack/item").AddComponent<MissionCollectItem>() };
		typeof(Background).GetField("_collectPack", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(background, pack);
	}

	// The pool's templates, one a Fly.Indexer (hidden); the jewel's holds the Jewel script.
	static void SetFlyweights(Flyweights flyweights)
	{
		var templates = new System.Collections.Generic.List<Flyweights.Template>();
		foreach (string name in Enum.GetNames(typeof(Fly.Indexer)))
		{
			GameObject prefab = MakePath("Flyweights/" + name);
			if (name == "Jewel")
				prefab.AddComponent<Jewel>();
			prefab.SetActive(false);
			templates.Add(new Flyweights.Template { prefab = prefab });
		}
		typeof(Flyweights).GetField("_templates", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flyweights, templates);
	}

	// The loading screen's jewels, each an animated sprite that hops in turn while the next scene loads.
	static void SetLoadingJewels(SceneController loader)
	{
		loader._loadingAni = new GameObject[3];
		loader._loadingImg = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			loader._loadingAni[i] = MakePath("SceneLoader/jewel" + i);
			loader._loadingAni[i].AddComponent<Animation>();
			loader._loadingImg[i] = loader._loadingAni[i].AddComponent<UISprite>();
		}
	}

	// The chapter list and its scroll panel, whose row template (hidden) is a chapter list item.
	static void SetChapterList(NewLobbyControl lobby)
	{
		const string path = "UI_HLobby/UIControl/Anchor/ChapterList";
		lobby.chapterList = MakePath(path).AddComponent<ChapterList>();
		UIDraggablePanel2 panel = MakePath(path + "/_dragPanel").AddComponent<UIDraggablePanel2>();
		panel.TemplatePrefab = MakePath(path + "/_dragPanel/ChapterListItem");
		panel.TemplatePrefab.AddComponent<ChapterListItem>();
		panel.TemplatePrefab.SetActive(false);
		typeof(ChapterList).GetField("_dragPanel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lobby.chapterList, panel);
	}

	// The friend and task counts sit on their badges, the sprites shown or hidden with the count.
	static void SetBadges(LobbyUIControl lobby)
	{
		lobby._friendCount = Badge("FriendBadge", "_friendCount");
		lobby._taskCount = Badge("TaskBadge", "_taskCount");
	}

	static UILabel Badge(string badge, string label)
	{
		string path = "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/" + badge;
		MakePath(path).AddComponent<UISprite>();
		return MakePath(path + "/" + label).AddComponent<UILabel>();
	}

	// The first start's cartoon: its eleven frames (hidden until their turn) and the skip button that ends it (hidden until
// the cartoon starts).
	static void SetCartoon(LoginCartoon cartoon)
	{
		cartoon.spriteList = new System.Collections.Generic.List<UISprite>();
		for (int i = 0; i < 11; i++)
		{
			UISprite frame = MakePath("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/frame" + i).AddComponent<UISprite>();
			frame.gameObject.SetActive(false);
			cartoon.spriteList.Add(frame);
		}
		cartoon.skipButton = MakePath("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/skipButton").AddComponent<UIButton>();
		EventDelegate.Set(cartoon.skipButton.onClick, cartoon.SkipCartoon);
		cartoon.skipButton.gameObject.SetActive(false);
	}

	// The network controller's inspector list of the messages the client reads, "TypeName,index,assembly details" each.
	// RES_UseInven and RES_V250_UseItem share an ID: the client handles RES_UseInven, so it comes last and wins.
	static void SetProtocols(NetworkController controller)
	{
		Assembly game = typeof(NetworkController).Assembly;
		string details = game.FullName.Substring(game.FullName.IndexOf(','));
		controller._lstProtocol = game.GetTypes()
			.Where(t => t.IsSubclassOf(typeof(RENVIVIA.IMessage)) && !t.IsAbstract && !t.Name.StartsWith("REQ_")
				&& t.GetField("nMsgID", BindingFlags.Public | BindingFlags.Static) != null)
			.OrderBy(t => t == typeof(RES_UseInven)).ThenBy(t => t.FullName)
			.Select((t, i) => t.FullName + "," + i + details).ToList();
	}

	static GameObject MakePath(string path)
	{
		string[] parts = path.Split('/');
		GameObject go = GameObject.Find(parts[0]);
		if (go == null)
			go = new GameObject(parts[0]);
		for (int i = 1; i < parts.Length; i++)
		{
			Transform child = go.transform.Find(parts[i]);
			if (child == null)
			{
				child = new GameObject(parts[i]).transform;
				child.SetParent(go.transform, false);
			}
			go = child.gameObject;
		}
		return go;
	}
}
