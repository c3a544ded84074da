// The host's scene and prefab tables: the root objects and components of each scene, and what the prefabs the start path
// needs hold, as the Unity editor would have saved them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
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
		("Common", "UI_Popup/Tutorial_Root", new[] { typeof(Tutorial_Root) }),
		("NewLobby", "UI_HLobby", new[] { typeof(NewLobbyControl) }),
		("NewLobby", "UI_HLobby/UIControl/Anchor/Stage", new[] { typeof(HorizontalStageController) }),
		("SceneLoader", "SceneLoader", new[] { typeof(SceneController) }),
		("Stage", "Game", new[] { typeof(StageControl) }),
		("Stage", "Game/GameUI", new[] { typeof(GameUIControl) }),
		("Stage", "Game/GameUI/Background", new[] { typeof(Background) }),
		("Stage", "Game/Scoreboard", new[] { typeof(Scoreboard) }),
		("Stage", "Flyweights", new[] { typeof(Flyweights) }),
		("Stage", "Main Camera", new[] { typeof(UnityEngine.Camera) }),
	};

	// The buttons the unshipped scenes and prefabs held, one a row: where (a scene, or a prefab's Resources path), the
	// button's path there, and the script and method its click calls (an UIButton's onClick, or UIEventListener's for a
	// method that takes the clicked object). The script is the nearest one above the button, else the prefab's or the scene's.
	static readonly (string where, string button, Type handler, string method)[] buttons =
	{
		("Prefabs/Lobby/HorizontalLevel", "_btn", typeof(HorizontalLevel), "OnButtonClickedLevel"),
		("Prefabs/Lobby/HorizontalLevelBeer", "_btn", typeof(HorizontalLevelBeer), "OnButtonClickedLevel"),
		("Prefabs/Lobby/HorizontalGate", "_btn", typeof(HorizontalGate), "OnButtonClickedGate"),
		("Prefabs/Lobby/HorizontalBonus", "_btn", typeof(HorizontalBonus), "OnButtonClickedBonus"),
		("Prefabs/Popup/LevelStartPopup", "PlayButton", typeof(LevelStartPopup), "OnPlayButtonClicked"),
		("Prefabs/Popup/LevelStartPopup", "ClosePopupButton", typeof(LevelStartPopup), "OnClosePopupButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/HeartShopButton", typeof(LobbyUIControl), "OnHeartShopButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/RubyShopButton", typeof(LobbyUIControl), "OnRubyShopButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/FriendPointButton", typeof(LobbyUIControl), "OnFriendPointButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/InfoButton", typeof(LobbyUIControl), "OnInfoButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_settingBtn", typeof(LobbyUIControl), "OnSettingButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_openLBCloseBtn", typeof(NewLeftBottomPanel), "OnOpenCloseBtnClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_signBtn", typeof(LobbyUIControl), "OnSignButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_bagBtn", typeof(LobbyUIControl), "OnInventoryButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/OpenCloseBtn", typeof(NewLobbyBottomPanel), "OnOpenCloseBtnClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/hPanel/h/Message_Btn", typeof(LobbyUIControl), "OnMessageButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/FriendButton", typeof(LobbyUIControl), "OnFriendButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/MissionButton", typeof(LobbyUIControl), "OnMissionButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/RankingButton", typeof(LobbyUIControl), "OnRankingButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/AchievementButton", typeof(LobbyUIControl), "OnAchievementButtonClick"),
		("NewLobby", "UI_HLobby/_beerObj", typeof(NewLobbyControl), "OnBearParkButtonClick"),
		("NewLobby", "UI_HLobby/_everyDayBtn", typeof(NewLobbyControl), "OnEveryDayLevelClick"),
		("NewLobby", "UI_HLobby/turntableBtn", typeof(NewLobbyControl), "OnTurntableActivityClick"),
		("NewLobby", "UI_HLobby/_signBtn", typeof(NewLobbyControl), "OpenSignInPanel"),
		("NewLobby", "UI_HLobby/_monthCardBtn", typeof(NewLobbyControl), "showMonthCardUI"),
		("NewLobby", "UI_HLobby/_oneYuanButton", typeof(NewLobbyControl), "OnOneYuanButtonClick"),
		("NewLobby", "UI_HLobby/WelcomeStampBtn", typeof(NewLobbyControl), "ShowEveryRewards"),
		("NewLobby", "UI_HLobby/_spritRewardBtn", typeof(NewLobbyControl), "OnSpritRewardButtonClick"),
		("NewLobby", "UI_HLobby/UIControl/Anchor/Event/Anchor/right/ActivityButton", typeof(NewLobbyControl), "OnActivityClick"),
		("NewLobby", "UI_HLobby/FirstChargeButton", typeof(NewLobbyControl), "OnFirstChargeClick"),
		("NewLobby", "UI_HLobby/VipGiftBtn", typeof(NewLobbyControl), "OnVipGiftBtnClick"),
		("NewLobby", "UI_HLobby/JamesButton", typeof(NewLobbyControl), "OnJamesButtonClick"),
		("NewLobby", "UI_HLobby/BrownButton", typeof(NewLobbyControl), "OnBrownButtonClick"),
		("NewLobby", "UI_HLobby/UIControl/Anchor/ChapterList/_showBtn", typeof(ChapterList), "Show"),
		("NewLobby", "UI_HLobby/UIControl/Anchor/ChapterList/_bg", typeof(ChapterList), "Hide"),
		("Prefabs/Lobby/ChapterListItem", "Button", typeof(ChapterListItem), "OnClicked"),
		("Prefabs/Popup/ChapterRewardPopup", "CloseButton", typeof(ChapterRewardPopup), "Close"),
		("Prefabs/Popup/ChapterRewardPopup", "HelpButton", typeof(ChapterRewardPopup), "Help"),
		("Prefabs/Popup/ChapterRewardPopup", "PlayRewardLevelButton", typeof(ChapterRewardPopup), "PlayRewardLevel"),
		("Prefabs/Popup/LevelStartPopup", "Popup/prot/Help_button", typeof(LevelStartPopup), "OnClickHelpButton"),
		("Prefabs/Popup/SettingPopup", "_BGMOn", typeof(SettingPopup), "OnBGMOnButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_BGMOff", typeof(SettingPopup), "OnBGMOffButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_EFFOn", typeof(SettingPopup), "OnEFFOnButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_EFFOff", typeof(SettingPopup), "OnEFFOffButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_HeartAlertOn", typeof(SettingPopup), "OnHeartAlertOnButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_HeartAlertOff", typeof(SettingPopup), "OnHeartAlertOffButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_swicthUserButton", typeof(SettingPopup), "OnSwicthUserButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_bindButton", typeof(SettingPopup), "OnBingButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_couponButton", typeof(SettingPopup), "OnCouponButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_bugButton", typeof(SettingPopup), "OnBugButtonClicked"),
		("Prefabs/Popup/SettingPopup", "PurchaseInfoButton", typeof(SettingPopup), "OnPurchaseInfoButtonClicked"),
		("Prefabs/Popup/SettingPopup", "NoticeButton", typeof(SettingPopup), "OnNoticeButtonClicked"),
		("Prefabs/Popup/SettingPopup", "HelpButton", typeof(SettingPopup), "OnHelpButtonClicked"),
		("Prefabs/Popup/SettingPopup", "CustomerInquiryButton", typeof(SettingPopup), "OnCustomerInquiryButtonClicked"),
		("Prefabs/Popup/SettingPopup", "HowToPlayButton", typeof(SettingPopup), "OnHowToPlayButtonClicked"),
		("Prefabs/Popup/SettingPopup", "CSButton", typeof(SettingPopup), "OnCSButtonClicked"),
		("Prefabs/Popup/SettingPopup", "LanguageButton", typeof(SettingPopup), "OnLanguageButtonClicked"),
		("Prefabs/Popup/SettingPopup", "ColorBlindnessButton", typeof(SettingPopup), "OnColorBlindnessButtonClicked"),
		("Prefabs/Popup/SettingPopup", "SettingCloseButton", typeof(SettingPopup), "OnSettingCloseButtonClicked"),
		("Prefabs/Popup/SettingPopup", "ChangeHeadButton", typeof(SettingPopup), "OnChangeHeadClick"),
		("Prefabs/Popup/SettingPopup", "ChangeNameButton", typeof(SettingPopup), "OnChangeNameClick"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Japanese", typeof(SettingPopup), "OnLangJapaneseButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/English", typeof(SettingPopup), "OnLangEnglishButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Chinese", typeof(SettingPopup), "OnLangTaiwanButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Thai", typeof(SettingPopup), "OnLangThailandButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_languageButtons/Korean", typeof(SettingPopup), "OnLangKoreanButtonClicked"),
		("Prefabs/Popup/LanguageChangePopup", "OkayButton", typeof(LanguageChangePopup), "OnOkay"),
		("Prefabs/Popup/LanguageChangePopup", "CloseButton", typeof(LanguageChangePopup), "OnClose"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Japanese", typeof(LanguageSettingPopup), "OnLangJapaneseButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/English", typeof(LanguageSettingPopup), "OnLangEnglishButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Chinese", typeof(LanguageSettingPopup), "OnLangTaiwanButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Thai", typeof(LanguageSettingPopup), "OnLangThailandButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_languageButtons/Korean", typeof(LanguageSettingPopup), "OnLangKoreanButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "CloseButton", typeof(LanguageSettingPopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_confirmPopup/OKButton", typeof(LanguageConfirmPopup), "OnOKButtonClicked"),
		("Prefabs/Popup/LanguageSettingPopup", "_confirmPopup/DenyButton", typeof(LanguageConfirmPopup), "OnDenyButtonClicked"),
		("Prefabs/Popup/FuncOpenPopup", "CloseButton", typeof(FuncOpenPopup), "Close"),
		("Prefabs/Popup/FuncOpenLevelPopup", "OkayButton", typeof(FuncOpenLevelPopup), "OnOkay"),
		("Prefabs/Popup/NoticePopup", "ClosePopupButton", typeof(NoticePopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/NoticePopup", "DetailButton", typeof(NoticePopup), "OnDetailButtonClicked"),
		("Prefabs/Popup/EveryDayLevelPopup", "CloseButton", typeof(EveryDayLevelPopup), "OnCloseClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "GoPlayLevelButton", typeof(EveryDayLevelPopup), "OnGoPlayLevelClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "TipsButton", typeof(EveryDayLevelPopup), "OnTipsClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "DayRewardButton", typeof(EveryDayLevelPopup), "OnDayRewardClick"),
		("Prefabs/Popup/EveryDayLevelPopup", "TodayToggle", typeof(EveryDayLevelPopup), "OnChangeTodayToggle"),
		("Prefabs/Popup/EveryDayLevelPopup", "YesterdayToggle", typeof(EveryDayLevelPopup), "OnChangeYesterdayToggle"),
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
		Resources.prefabTable["Prefabs/Stage/Speaker"] = prefab => prefab.GetComponent<Speaker>();
		Resources.prefabTable["Prefabs/Popup/UserAgreementPopup"] = SetUserAgreement;
		Resources.prefabTable["Prefabs/Popup/LevelStartPopup"] = SetLevelStart;
		Resources.prefabTable["Prefabs/Popup/SettingPopup"] = prefab => SetLanguageButtons(prefab.GetComponent<SettingPopup>());
		Resources.prefabTable["Prefabs/Popup/LanguageSettingPopup"] = prefab => SetLanguageButtons(prefab.GetComponent<LanguageSettingPopup>());
		Resources.prefabTable["Prefabs/Popup/ColorBlindnessPopup"] = SetColorBlindness;
		foreach (string name in Enum.GetNames(typeof(NewLobbyControl.indexer)).Append("HorizontalStage").Append("ChapterListItem"))
		{
			Type type = typeof(NewLobbyControl).Assembly.GetType(name);
			if (type != null)
				Resources.prefabTable[MapPrefab + name] = prefab => prefab.GetComponent(type);
		}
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
		MethodInfo method = row.handler.GetMethod(row.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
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
		{
			SetChapterList(GameObject.Find("UI_HLobby").GetComponent<NewLobbyControl>());
			SetMap(GameObject.Find("UI_HLobby").GetComponent<NewLobbyControl>());
		}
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
		// The three bears a level start picks from (by the level's mission), each with its decoration.
		SetField(background, "_bearList", Enumerable.Range(0, 3).Select(i => MakePath("Game/GameUI/Background/bear" + i).AddComponent<Spine.Unity.SkeletonAnimation>()).ToList());
		SetField(background, "_zhuangshiList", Enumerable.Range(0, 3).Select(i => MakePath("Game/GameUI/Background/bearDeco" + i).AddComponent<Spine.Unity.SkeletonAnimation>()).ToList());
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

	// The chapter list and its scroll panel, whose row is the chapter list item's prefab.
	static void SetChapterList(NewLobbyControl lobby)
	{
		const string path = "UI_HLobby/UIControl/Anchor/ChapterList";
		lobby.chapterList = MakePath(path).AddComponent<ChapterList>();
		UIDraggablePanel2 panel = MakePath(path + "/_dragPanel").AddComponent<UIDraggablePanel2>();
		panel.TemplatePrefab = Resources.Load<GameObject>(MapPrefab + "ChapterListItem");
		typeof(ChapterList).GetField("_dragPanel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lobby.chapterList, panel);
	}

	// The map: its scroll list of chapters (one a screen, the row a HorizontalStage prefab) and the lobby's pool, whose
	// templates are the map's prefabs, one a NewLobbyControl.indexer (a name with no class of its own is a blank prefab).
	static void SetMap(NewLobbyControl lobby)
	{
		const string path = "UI_HLobby/UIControl/Anchor/Stage/_scroll";
		UIDraggablePanel scroll = Single<UIDraggablePanel>(MakePath(path));
		GameObject.Find("UI_HLobby/UIControl/Anchor/Stage").GetComponent<HorizontalStageController>()._scroll = scroll;
		scroll.LineCount = 1;
		scroll.CellHeight = 1136;
		scroll.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 720, 1136);
		scroll.TemplatePrefab = Resources.Load<GameObject>(MapPrefab + "HorizontalStage");
		Flyweights flyweights = Single<Flyweights>(MakePath("UI_HLobby/_flyweights"));
		typeof(NewLobbyControl).GetField("_flyweights", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lobby, flyweights);
		var templates = new System.Collections.Generic.List<Flyweights.Template>();
		foreach (string name in Enum.GetNames(typeof(NewLobbyControl.indexer)))
			templates.Add(new Flyweights.Template { prefab = Resources.Load<GameObject>(MapPrefab + name) });
		typeof(Flyweights).GetField("_templates", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(flyweights, templates);
	}

	const string MapPrefab = "Prefabs/Lobby/";

	// The component the object has (the engine may have made it for a field already), else a new one.
	static T Single<T>(GameObject go) where T : Component
	{
		return go.GetComponents<T>().FirstOrDefault() ?? go.AddComponent<T>();
	}

	// The level start popup: its three item slots (a toggle with the item's sprite, counts and effects), its two
	// backgrounds, the goal's four blocks and the friends' seven colour goals.
	static void SetLevelStart(GameObject prefab)
	{
		LevelStartPopup popup = prefab.GetComponent<LevelStartPopup>();
		Transform[] slots = Enumerable.Range(1, 3).Select(i => prefab.transform.Find("Popup/prot/items/item_slot_0" + i)).ToArray();
		popup._itemToggle = slots.Select(s => s.GetComponent<UIToggle>()).ToArray();
		popup._itemButton = slots.Select(s => s.GetComponent<UIButton>()).ToArray();
		popup._items = In<UISprite>(slots, "_items");
		popup._events = In<UISprite>(slots, "_events");
		popup._InventoryCnt = In<UILabel>(slots, "_InventoryCnt");
		popup._freeCnt = In<UILabel>(slots, "_freeCnt");
		popup._selectItemAni = In<Animation>(slots, "_selectItemAni");
		popup._selectItemLight = In<Animation>(slots, "_selectItemLight");
		SetField(popup, "_countSprites", In<UISprite>(slots, "_countSprites"));
		SetField(popup, "_itemEffects", In<Transform>(slots, "_itemEffects").Select(t => t.gameObject).ToArray());
		SetField(popup, "_itemDisable", In<Transform>(slots, "_itemDisable").Select(t => t.gameObject).ToArray());
		SetField(popup, "_bgSpriteObj", Enumerable.Range(0, 2).Select(i => prefab.transform.Find("bg" + i).gameObject).ToArray());
		popup._normalBlock = Enumerable.Range(0, 4).Select(i => prefab.transform.Find("block" + i).GetComponent<UISprite>()).ToArray();
		popup._friends = Enumerable.Range(0, 7).Select(i => prefab.transform.Find("friend" + i).GetComponent<UISprite>()).ToArray();
	}

	// A language popup's five buttons, one an LPLanguage in its order, each with its selection ring.
	static void SetLanguageButtons(Component popup)
	{
		Transform[] buttons = Enumerable.Range(0, 5).Select(i => popup.transform.Find("_languageButtons/" + (LPLanguage)i)).ToArray();
		SetField(popup, "_languageButtons", buttons.Select(b => b.GetComponent<UISprite>()).ToArray());
		SetField(popup, "_languageSelRound", In<Transform>(buttons, "_languageSelRound").Select(t => t.gameObject).ToArray());
	}

	// The colour blindness popup's choices: a toggle group of the three filters, and its OK button.
	static void SetColorBlindness(GameObject prefab)
	{
		ColorBlindnessPopup popup = prefab.GetComponent<ColorBlindnessPopup>();
		foreach (string type in new[] { "Normal", "Red", "Blue" })
		{
			UIToggle toggle = prefab.transform.Find("ToggleFor" + type).GetComponent<UIToggle>();
			toggle.group = 1;
			EventDelegate.Set(toggle.onChange, popup.OnSelectToggle);
		}
		EventDelegate.Set(prefab.transform.Find("OkayButton").GetComponent<UIButton>().onClick, popup.OnOkay);
	}

	static T[] In<T>(Transform[] parents, string name) where T : Component
	{
		return parents.Select(p => p.Find(name).GetComponent<T>()).ToArray();
	}

	static void SetField(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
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
