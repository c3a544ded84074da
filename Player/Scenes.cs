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
		("NewLobby", "UI_HLobby", new[] { typeof(NewLobbyControl) }),
		("NewLobby", "UI_HLobby/UIControl/Anchor/Stage", new[] { typeof(HorizontalStageController) }),
		("SceneLoader", "SceneLoader", new[] { typeof(SceneController) }),
		("Stage", "Game", new[] { typeof(StageControl) }),
		("Stage", "Game/GameUI", new[] { typeof(GameUIControl) }),
		("Stage", "Game/GameUI/Background", new[] { typeof(Background) }),
		("Stage", "Game/Scoreboard", new[] { typeof(Scoreboard) }),
		("Stage", "Flyweights", new[] { typeof(Flyweights) }),
		("Stage", "Main Camera", new[] { typeof(UnityEngine.Camera) }),
		("Stage", "Game/_stage", new[] { typeof(Stage) }),
		("Common", "UI_Popup/Tutorial_Root", new[] { typeof(Tutorial_Root) }),
		("Stage", "SineGenerator", new[] { typeof(SineGenerator) }),
	};

	// The buttons the unshipped scenes and prefabs held, one a row: where (a scene, or a prefab's Resources path), the
	// button's path there, and the script and method its click calls (an UIButton's onClick, or UIEventListener's for a
	// method that takes the clicked object). The script is the nearest one above the button, else the prefab's or the scene's.
	static readonly (string where, string button, Type handler, string method)[] buttons =
	{
		("Stage", "Game/GameUI/_pauseButton", typeof(GameUIControl), "OnButtonSetting"),
		("Stage", "Game/GameUI/_itemHammerButton", typeof(GameUIControl), "OnButtonItemA"),
		("Stage", "Game/GameUI/_itemRainbowButton", typeof(GameUIControl), "OnButtonItemB"),
		("Stage", "Game/GameUI/_itemMovePlusButton", typeof(GameUIControl), "OnButtonItemC"),
		("Stage", "Game/GameUI/_itemRefreshButton", typeof(GameUIControl), "OnButtonItemD"),
		("Stage", "Game/GameUI/_itemMagicSwapButton", typeof(GameUIControl), "OnButtonItemE"),
		("Stage", "Game/GameUI/_itemBombTriggerButton", typeof(GameUIControl), "OnButtonItemF"),
		("Prefabs/Popup/LevelResultPopup", "_nextLevelButton", typeof(LevelResultPopup), "OnNextLevelButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_retryLevelButton", typeof(LevelResultPopup), "OnRetryLevelButtonClicked"),
		("Prefabs/Popup/LevelResultPopup", "_closeButton", typeof(LevelResultPopup), "OnLevelMainButtonClicked"),
		("Prefabs/Popup/PausePopup", "ContinueButton", typeof(PausePopup), "OnButtonClickedContinue"),
		("Prefabs/Popup/PausePopup", "ExitButton", typeof(PausePopup), "OnButtonClickedExit"),
		("Prefabs/Popup/ContinuePopup", "_buttonContinue", typeof(ContinuePopup), "OnButtonClickedPurchaseMove"),
		("Prefabs/Popup/ContinuePopup", "_buttonStop", typeof(ContinuePopup), "OnButtonClickedStop"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/YesButton", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/NoButton", typeof(LPCommonDialog), "OnDeny"),
		("Prefabs/Popup/LPCommonDialog", "_okStyle/OkButton", typeof(LPCommonDialog), "OnOkay"),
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
		Resources.prefabTable["Prefabs/Popup/ContinuePopup"] = SetContinueItems;
		Resources.prefabTable["Prefabs/Popup/LevelResultPopup"] = prefab => prefab.GetComponent<LevelResultPopup>()._countScore = prefab.transform.Find("_countScore").GetComponent<Counter>();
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
		// A handler's field named after the button, or after an object between it and the handler, holds that object (or
		// its component of the field's type), as the scene set it.
		for (Transform t = button.transform; t != null && t != handler.transform; t = t.parent)
		{
			FieldInfo field = row.handler.GetField(t.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field == null || field.GetValue(handler) != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(handler, t.gameObject);
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(handler, t.GetComponents<Component>().FirstOrDefault(field.FieldType.IsInstanceOfType) ?? t.gameObject.AddComponent(field.FieldType));
		}
		if (button.GetComponents<EZUIButton>().FirstOrDefault() is EZUIButton ez)
		{
			ez.scriptWithMethodToInvoke = (MonoBehaviour)handler;
			ez.methodToInvoke = row.method;
		}
		else if (method.GetParameters().Length == 1)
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

	// The continue popup's three item pictures (one for a single goods, two or three for a package).
	static void SetContinueItems(GameObject prefab)
	{
		GameObject[] items = { prefab.transform.Find("_items/item0").gameObject, prefab.transform.Find("_items/item1").gameObject, prefab.transform.Find("_items/item2").gameObject };
		typeof(ContinuePopup).GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(prefab.GetComponent<ContinuePopup>(), items);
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
			SetBoard(GameObject.Find("Main Camera").GetComponent<Camera>(), GameObject.Find("Game/_stage").GetComponent<Stage>());
			SetBoardPrefabs(GameObject.Find("Game/_stage").GetComponent<Stage>(), GameObject.Find("Game/GameUI/Background").GetComponent<Background>());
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

	// The main camera, tagged as such, orthographic at one unit a pixel and centred on the board; the board's cell prefab
	// (kept under a hidden holder, as a prefab is out of the scene) has a box collider of a cell's size, which the
	// pointer's ray hits.
	static void SetBoard(Camera camera, Stage stage)
	{
		camera.tag = "MainCamera";
		camera.orthographicSize = Screen.height / 2;
		camera.transform.position = new Vector3(4 * Stage.BASE_DIS_X, 4 * Stage.BASE_DIS_Y, -10f);
		MakePath("Game/_stage/_prefabs").SetActive(false);
		stage._baseholdPrefab = MakePath("Game/_stage/_prefabs/BaseHold").AddComponent<BaseHold>();
		stage._baseholdPrefab.gameObject.AddComponent<BoxCollider>().size = new Vector3(Stage.BASE_DIS_X, Stage.BASE_DIS_Y, 1f);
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

	// What the board's prefabs hold (kept under a hidden holder, as a prefab is out of the scene): the cell prefab's boss
	// and shield prefabs with their scripts (Roboot, Ninja, the soldier), the firefly's three candy effects, and the
	// collect mission's goal panel with its one item.
	static void SetBoardPrefabs(Stage stage, Background background)
	{
		const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
		typeof(BaseHold).GetField("_robootPrefab", field).SetValue(stage._baseholdPrefab, MakePath("Game/_stage/_prefabs/Roboot"));
		typeof(BaseHold).GetField("_ninjaPrefab", field).SetValue(stage._baseholdPrefab, MakePath("Game/_stage/_prefabs/Ninja"));
		typeof(BaseHold).GetField("_shildPrefab", field).SetValue(stage._baseholdPrefab, MakePath("Game/_stage/_prefabs/Soldier"));
		MakePath("Game/_stage/_prefabs/Roboot").AddComponent<Roboot>().category = BossCategory.Roboot;
		MakePath("Game/_stage/_prefabs/Ninja").AddComponent<Ninja>().category = BossCategory.Ninja;
		MakePath("Game/_stage/_prefabs/Soldier").AddComponent<Soldier>();
		// A body's cell is given when it is placed (MainBody.Init); in the prefab it names no cell of the board.
		foreach (MainBody body in MakePath("Game/_stage/_prefabs").GetComponentsInChildren<MainBody>(true))
			typeof(MainBody).GetField("_basehold", field).SetValue(body, stage._baseholdPrefab);
		Weather weather = MakePath("Flyweights/Weather").AddComponent<Weather>();
		typeof(Weather).GetField("_tangGuoEffects", field).SetValue(weather, Enumerable.Range(0, 3)
			.Select(i => MakePath("Flyweights/Weather/tangGuo" + i).AddComponent<Animator>()).ToArray());
		MissionCollect collect = MakePath("Game/GameUI/Background/_missionCollect").AddComponent<MissionCollect>();
		collect._items = new[] { MakePath("Game/GameUI/Background/_missionCollect/item").AddComponent<MissionCollectItem>() };
		typeof(Background).GetField("_missionCollect", field).SetValue(background, collect);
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
