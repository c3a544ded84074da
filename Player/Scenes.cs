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
	};

	// The buttons the unshipped scenes and prefabs held, one a row: where (a scene, or a prefab's Resources path), the
	// button's path there, and the script and method its click calls (an UIButton's onClick, or UIEventListener's for a
	// method that takes the clicked object). The script is the nearest one above the button, else the prefab's or the scene's.
	static readonly (string where, string button, Type handler, string method)[] buttons =
	{
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/HeartShopButton", typeof(LobbyUIControl), "OnHeartShopButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/RubyShopButton", typeof(LobbyUIControl), "OnRubyShopButtonClicked"),
		("Prefabs/Popup/LPCommonDialog", "_okStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoStyle/Deny", typeof(LPCommonDialog), "OnDeny"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoTipStyle/Okay", typeof(LPCommonDialog), "OnOkay"),
		("Prefabs/Popup/LPCommonDialog", "_yesnoTipStyle/Deny", typeof(LPCommonDialog), "OnDeny"),
		("Prefabs/Popup/ShopPopup", "ClosePopupButton", typeof(ShopPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/ShopPopup", "_giftButton", typeof(ShopPopup), "OnClickGiftButton"),
		("Prefabs/Popup/ShopPopup", "_heartButton", typeof(ShopPopup), "OnClickHeartButton"),
		("Prefabs/Popup/ShopPopup", "_rubyButton", typeof(ShopPopup), "OnClickRubyButton"),
		("Prefabs/Popup/ShopPopup", "_itemButton", typeof(ShopPopup), "OnClickItemButton"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby0/ClickRubyBuyButton1", typeof(ShopPopup), "OnClickRubyBuyButton1"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby1/ClickRubyBuyButton2", typeof(ShopPopup), "OnClickRubyBuyButton2"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby2/ClickRubyBuyButton3", typeof(ShopPopup), "OnClickRubyBuyButton3"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby3/ClickRubyBuyButton4", typeof(ShopPopup), "OnClickRubyBuyButton4"),
		("Prefabs/Popup/ShopPopup", "_rubyContainer/Ruby4/ClickRubyBuyButton5", typeof(ShopPopup), "OnClickRubyBuyButton5"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/MessageButton", typeof(LobbyUIControl), "OnMessageButtonClicked"),
		("Prefabs/Popup/MessagePopup", "CloseButton", typeof(MessagePopup), "OnCloseButtonClicked"),
		("Prefabs/Popup/MessagePopup", "_uncheckFriend", typeof(MessagePopup), "OnFriendBoxClicked"),
		("Prefabs/Popup/MessagePopup", "_uncheckMessage", typeof(MessagePopup), "OnMessageBoxClicked"),
		("Prefabs/Popup/MessagePopup", "_uncheckGift", typeof(MessagePopup), "OnGiftBoxClicked"),
		("Prefabs/Popup/MessagePopup", "_GetAllGiftBtn", typeof(MessagePopup), "OnTackOffAllBoxClicked"),
		("Prefabs/Popup/MessagePopup", "_messageBox/_dragPanel/TemplatePrefab/_acceptBtn", typeof(MessageListItem), "OnMessageAcceptButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel/_settingBtn", typeof(LobbyUIControl), "OnSettingButtonClicked"),
		("Prefabs/Popup/SettingPopup", "_couponButton", typeof(SettingPopup), "OnCouponButtonClicked"),
		("Prefabs/Popup/CouponInputPopup", "popupKeyBoard", typeof(CouponInputPopup), "popupKeyBoard"),
		("Prefabs/Popup/CouponInputPopup", "_okButton", typeof(CouponInputPopup), "CouponOkButtonClicked"),
		("Prefabs/Popup/CouponInputPopup", "ClosePopupButton", typeof(CouponInputPopup), "OnClosePopupButtonClicked"),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/FriendButton", typeof(LobbyUIControl), "OnFriendButtonClicked"),
		("Prefabs/Popup/PartnerPopup", "ClosePopupButton", typeof(PartnerPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/scrollView/TemplatePrefab/sendButton", typeof(PartnerListItem), "SendHeart"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/scrollView/TemplatePrefab/aflBtn", typeof(PartnerListItem), "OnAskForLoveClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/scrollView/TemplatePrefab/FriendBtn", typeof(PartnerListItem), "OnFriendBtnClick"),
		("Prefabs/Popup/LPCommonFriendInfo", "_closeBtn", typeof(LPCommonFriendInfo), "OnDeny"),
		("Prefabs/Popup/LPCommonFriendInfo", "_buttonContainer/_sendBtn", typeof(LPCommonFriendInfo), "SendHeart"),
		("Prefabs/Popup/LPCommonFriendInfo", "_buttonContainer/_inivateBtn", typeof(LPCommonFriendInfo), "OnAskForLoveClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/lstContainer/AddBtn", typeof(PartnerListPanel), "OnAddBtnClick"),
		("Prefabs/Popup/PartnerAddPopup", "ClosePopupButton", typeof(PartnerAddPopup), "OnClosePopupButtonClicked"),
		("Prefabs/Popup/PartnerAddPopup", "searchBtn", typeof(PartnerAddPopup), "OnSearchHandler"),
		("Prefabs/Popup/PartnerAddPopup", "playerContainer/add_button", typeof(PartnerAddPopup), "OnAddPatnerHandler"),
		("Prefabs/Popup/PartnerPopup", "reqUnselectObj", typeof(PartnerPopup), "OnReqBtnClick"),
		("Prefabs/Popup/PartnerPopup", "lstUnselectObj", typeof(PartnerPopup), "OnLstBtnClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/requestContainer/scrollView/TemplatePrefab/PassClick", typeof(PartnerReqListItem), "OnPassClick"),
		("Prefabs/Popup/PartnerPopup", "Popup/requestContainer/scrollView/TemplatePrefab/IgnoreClick", typeof(PartnerReqListItem), "OnIgnoreClick"),
		("Prefabs/Popup/PartnerAddPopup", "ShareIDHandler", typeof(PartnerAddPopup), "OnShareIDHandler"),
		("Prefabs/Popup/SharedPopup", "WeFriendHandler", typeof(SharedPopup), "OnWeFriendHandler"),
		("Prefabs/Popup/SharedPopup", "WeSpaceHandler", typeof(SharedPopup), "OnWeSpaceHandler"),
		("Prefabs/Popup/SharedPopup", "ClosePopupButton", typeof(SharedPopup), "OnClosePopupButtonClicked"),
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
		// Each start registers the prefabs afresh, so a button is wired once however many starts a process makes.
		foreach (var row in buttons)
			Resources.prefabTable.Remove(row.where);
		Resources.prefabTable["Prefabs/Stage/Speaker"] = prefab => prefab.GetComponent<Speaker>();
		Resources.prefabTable["Prefabs/Popup/UserAgreementPopup"] = SetUserAgreement;
		Resources.prefabTable["Prefabs/Popup/ShopPopup"] = SetShop;
		Resources.prefabTable["Prefabs/Popup/MessagePopup"] = SetMailbox;
		Resources.prefabTable["Prefabs/Popup/PartnerPopup"] = SetFriends;
		Resources.prefabTable["Prefabs/Popup/LPCommonFriendInfo"] = SetFriendCard;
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

	// The shop's heart slots (each with its sale and normal price sets, whose buy buttons hand the click to the popup
	// through UIEventTrigger, as the popup reads the slot from UIEventTrigger.current) and its five ruby packs.
	static void SetShop(GameObject prefab)
	{
		ShopPopup shop = prefab.GetComponent<ShopPopup>();
		Transform hearts = prefab.transform.Find("_heartContainer"), rubies = prefab.transform.Find("_rubyContainer");
		GameObject[] slots = new GameObject[2], noSale = new GameObject[2], sale = new GameObject[2], left = new GameObject[2];
		UILabel[] priceOld = new UILabel[2], priceNow = new UILabel[2], price = new UILabel[2];
		for (int i = 0; i < 2; i++)
		{
			slots[i] = hearts.Find("Heart" + i).gameObject;
			noSale[i] = slots[i].transform.Find("NoSale").gameObject;
			sale[i] = slots[i].transform.Find("Sale").gameObject;
			left[i] = slots[i].transform.Find("Left").gameObject;
			left[i].transform.Find("leftLabelNum").GetComponent<UILabel>();
			price[i] = noSale[i].transform.Find("Price").GetComponent<UILabel>();
			priceOld[i] = sale[i].transform.Find("PriceOld").GetComponent<UILabel>();
			priceNow[i] = sale[i].transform.Find("PriceNow").GetComponent<UILabel>();
			foreach (GameObject set in new[] { noSale[i], sale[i] })
			{
				Transform buy = set.transform.Find("Buy_button");
				buy.GetComponent<UIButton>();
				EventDelegate.Set(buy.GetComponent<UIEventTrigger>().onClick, shop.OnBuyHeartButtonClicked);
			}
		}
		GameObject[] packs = new GameObject[5];
		UILabel[] counts = new UILabel[5], prices = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			packs[i] = rubies.Find("Ruby" + i).gameObject;
			counts[i] = packs[i].transform.Find("Count").GetComponent<UILabel>();
			prices[i] = packs[i].transform.Find("Price").GetComponent<UILabel>();
		}
		var fields = new (string name, object value)[]
		{
			("_heartContainer", hearts.gameObject), ("_rubyContainer", rubies.gameObject), ("_heartBuyObjs", slots), ("_normalHeartNoSale", noSale), ("_normalHeartSale", sale), ("leftBuyInfoObjs", left),
			("_nosaleHeartPrice", price), ("_saleHeartPriceOld", priceOld), ("_saleHeartPriceNow", priceNow),
			("_rubyItemContainers", packs), ("_rubyItemRubyCount", counts), ("_rubyItemRubyPrice", prices),
		};
		foreach (var field in fields)
			typeof(ShopPopup).GetField(field.name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(shop, field.value);
	}

	// The mailbox's list stands in its box, which the popup shows for a tab with mail.
	static void SetMailbox(GameObject prefab)
	{
		MessagePopup popup = prefab.GetComponent<MessagePopup>();
		popup._messageBox = prefab.transform.Find("_messageBox").gameObject;
		popup._dragPanel = SetList(prefab, "_messageBox/_dragPanel", typeof(UIDraggablePanel2), typeof(MessageListItem));
		// A row's remaining time sits on its own panel, which the row shows or hides.
		MessageListItem row = popup._dragPanel.TemplatePrefab.GetComponent<MessageListItem>();
		row._remainTime = row.transform.Find("RemainTime/_remainTime").GetComponent<UILabel>();
		row._remainTime.transform.parent.GetComponent<UISprite>();
	}

	// The friend requests' rows and the friend list's rows, each with its four button titles (send, sent, ask, asked).
	static void SetFriends(GameObject prefab)
	{
		prefab.transform.Find("Popup/lstContainer").GetComponent<PartnerListPanel>();
		// The requests' count sits on its badge, shown or hidden with the count.
		prefab.GetComponent<PartnerPopup>()._messageCount = prefab.transform.Find("ReqBadge/_messageCount").GetComponent<UILabel>();
		prefab.transform.Find("Popup/requestContainer").GetComponent<PartnerReqPanel>();
		SetList(prefab, "Popup/requestContainer/scrollView", typeof(UIDragPanelWithPaging), typeof(PartnerReqListItem));
		UIDraggablePanel2 list = SetList(prefab, "Popup/lstContainer/scrollView", typeof(UIDragPanelWithPaging), typeof(PartnerListItem));
		GameObject[] titles = new GameObject[4];
		for (int i = 0; i < 4; i++)
			titles[i] = list.TemplatePrefab.transform.Find("title" + i).gameObject;
		typeof(PartnerListItem).GetField("_buttonTitles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(list.TemplatePrefab.GetComponent<PartnerListItem>(), titles);
	}

	// The friend's card: its buttons (send, ask) with their four titles in a container, its achievement list.
	static void SetFriendCard(GameObject prefab)
	{
		LPCommonFriendInfo card = prefab.GetComponent<LPCommonFriendInfo>();
		Transform buttons = prefab.transform.Find("_buttonContainer");
		GameObject[] titles = new GameObject[4];
		for (int i = 0; i < 4; i++)
			titles[i] = buttons.Find("title" + i).gameObject;
		typeof(LPCommonFriendInfo).GetField("_buttonTitles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, titles);
		typeof(LPCommonFriendInfo).GetField("_sendBtn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, buttons.Find("_sendBtn").GetComponent<UIButton>());
		typeof(LPCommonFriendInfo).GetField("_inivateBtn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, buttons.Find("_inivateBtn").GetComponent<UIButton>());
		card._dragPanel = SetList(prefab, "_dragPanel", typeof(UIDraggablePanel2), typeof(FriendAchievementItem));
	}

	// A popup's scroll list, whose row template (hidden) holds the row's script. (A prefab's copy fills the fields it
	// leaves null only as it wakes, so the content sets those it makes.)
	static UIDraggablePanel2 SetList(GameObject prefab, string path, Type panelType, Type row)
	{
		UIDraggablePanel2 panel = (UIDraggablePanel2)prefab.transform.Find(path).GetComponent(panelType);
		panel.TemplatePrefab = panel.transform.Find("TemplatePrefab").gameObject;
		panel.TemplatePrefab.AddComponent(row);
		panel.TemplatePrefab.SetActive(false);
		return panel;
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
