// The shop, purchases, coupons and mail, played from the program's start on the server stand-in: an account past the
// tutorial level, its rubies set on the server before the start.
using System;
using System.IO;
using System.Linq;
using JavaStandIns;
using UnityEngine;
using Xunit;

public class ShopTests
{
	const string UI = "UI_Popup/Camera_UI/UIControl/";
	const string Anchor = UI + "Anchor/";

	// A player who has cleared level 1 and holds these rubies (and friend coins) comes to the lobby.
	static Game InLobby(int rubies, out Replies.User user, int friendCoins = 100)
	{
		Game game = new Game();
		user = game.server.replies.Account(RalroroUnionActivity.Uid);
		user.medals[1] = 3;
		user.rubies = rubies;
		user.friendCoins = friendCoins;
		ToLobby(game);
		return game;
	}

	static void ToLobby(Game game)
	{
		game.StartToLobby();
		// What the lobby opens on its own (today's activities...) the player closes.
		Assert.True(game.RunUntil(() =>
		{
			Game.CloseTopPopup();
			return PopupManager.instance.GetTop() == null;
		}, 30));
	}

	static bool Shown<T>() where T : LPCommonPopup
	{
		return PopupManager.instance.IsPopupShown<T>();
	}

	internal static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	// The label or the click at a path under a popup, wherever the popup stands.
	static string Text<T>(string path) where T : LPCommonPopup
	{
		return PopupManager.instance.GetPopup<T>().transform.Find(path).GetComponent<UILabel>().text;
	}

	static bool Click<T>(string path) where T : LPCommonPopup
	{
		return Program.Click(PopupManager.instance.GetPopup<T>().transform.Find(path).gameObject);
	}

	// The toast LPCommonShowItems shows with this text.
	static bool Toast(string text)
	{
		return UnityEngine.Object.FindObjectsOfType<LPCommonShowItemsCell>().Any(c => c.message.text == text);
	}

	[Fact]
	public void HeartsBoughtWithRubiesChangeBothCountsOnTheServerAndTheTopBar()
	{
		using Game game = InLobby(100, out Replies.User user);
		user.hearts = 3;
		Assert.True(Game.Click(Anchor + "Top_Panel/HeartShopButton"));
		// The heart tab's goods and prices come from the server.
		Assert.True(game.RunUntil(() => Shown<ShopPopup>() && Text<ShopPopup>("_heartContainer/Heart1/NoSale/Price") == "45"));
		Assert.Equal("10", Text<ShopPopup>("_heartContainer/Heart0/NoSale/Price"));

		// Five hearts for 45 rubies: the player confirms.
		Click<ShopPopup>("_heartContainer/Heart1/NoSale/Buy_button");
		Assert.True(game.RunUntil(() => Shown<LPCommonDialog>()));
		Click<LPCommonDialog>("_yesnoTipStyle/Okay");
		Assert.True(game.RunUntil(() => LPCommon.instance.ruby == 55));
		Assert.Equal(55, user.rubies);
		Assert.Equal(8, user.hearts);
		Assert.True(game.RunUntil(() => Text(UI + "_ruby") == "55" && Text(UI + "_heartCnt") == "8"));
	}

	[Fact]
	public void TooFewRubiesForHeartsSendsNoPurchaseAndOffersTheRubyShop()
	{
		using Game game = InLobby(5, out Replies.User user);
		Assert.True(Game.Click(Anchor + "Top_Panel/HeartShopButton"));
		Assert.True(game.RunUntil(() => Shown<ShopPopup>() && Text<ShopPopup>("_heartContainer/Heart0/NoSale/Price") == "10"));
		Click<ShopPopup>("_heartContainer/Heart0/NoSale/Buy_button");
		Assert.True(game.RunUntil(() => Shown<LPCommonDialog>()));
		Assert.Equal(Localization.Get("lb_gotorubyshop_tips"), Text<LPCommonDialog>("_message"));
		Click<LPCommonDialog>("_yesnoStyle/Okay");
		// The ruby tab lists the server's packs; nothing was bought.
		Assert.True(game.RunUntil(() => PopupManager.instance.GetPopup<ShopPopup>().viewState == 3 && Text<ShopPopup>("_rubyContainer/Ruby0/Count") == "60"));
		Assert.Equal(5, user.rubies);
		Assert.Equal(5, LPCommon.instance.ruby);
	}

	[Fact]
	public void ARubyPackGoesToTheBillingStandInWhichAnswersUnpaidAndNothingIsGranted()
	{
		using Game game = InLobby(10, out Replies.User user);
		Assert.True(Game.Click(Anchor + "Top_Panel/RubyShopButton"));
		Assert.True(game.RunUntil(() => Shown<ShopPopup>() && Text<ShopPopup>("_rubyContainer/Ruby1/Count") == "180+10"));
		Assert.Equal("￥18", Text<ShopPopup>("_rubyContainer/Ruby1/Price"));

		Click<ShopPopup>("_rubyContainer/Ruby1/ClickRubyBuyButton2");
		// The server made the order; the billing stand-in was asked to pay it and answered unpaid.
		Assert.True(game.RunUntil(() => game.server.replies.orders.Count == 1));
		game.RunUntil(() => false, 2);
		Assert.Equal(10, user.rubies);
		Assert.Equal(10, LPCommon.instance.ruby);
	}

	[Fact]
	public void TheMailboxListsTheServersGiftsAndReceivingThemAddsTheirRewards()
	{
		using Game game = InLobby(10, out Replies.User user);
		game.server.replies.SendMail(user, MailType.MT_ADMIN, CommonRewardType.CRT_RUBY, 20, "gift 1");
		game.server.replies.SendMail(user, MailType.MT_ADMIN, CommonRewardType.CRT_FRIEND_COIN, 30, "gift 2");
		game.server.replies.SendMail(user, MailType.MT_ADMIN, CommonRewardType.CRT_HAMMER, 2, "gift 3");
		Assert.True(Game.Click(Anchor + "Bottom_Panel/hPanel/h/Message_Btn"));
		Assert.True(game.RunUntil(() => Shown<MessagePopup>() && PopupManager.instance.GetPopup<MessagePopup>()._listGiftInfo?.Count == 3));
		Click<MessagePopup>("_uncheckGift");
		MessagePopup mailbox = PopupManager.instance.GetPopup<MessagePopup>();
		Assert.True(game.RunUntil(() => mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().Length == 3));

		// Receiving one: the server adds its rubies, the top bar shows them, and the game says what was received.
		MessageListItem first = mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().First(i => i._nMailID == user.mail[0].nMailID);
		Assert.True(Program.Click(first._acceptBtn.gameObject));
		Assert.True(game.RunUntil(() => user.rubies == 30 && LPCommon.instance.ruby == 30 && Text(UI + "_ruby") == "30"));
		Assert.True(game.RunUntil(() => Toast(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(CommonRewardType.CRT_RUBY), 20))));
		Assert.Equal(2, user.mail.Count);

		// Receiving all: the coins and the hammers land, and the mailbox asks again and is empty.
		Click<MessagePopup>("_GetAllGiftBtn");
		Assert.True(game.RunUntil(() => user.mail.Count == 0 && LPCommon.instance.friendCoin == 130 && mailbox._listGiftInfo.Count == 0));
		Assert.Equal(2, user.items[CommonRewardType.CRT_HAMMER]);
		Assert.True(game.RunUntil(() => ItemDataManage.instance.GetItemById(CommonRewardType.CRT_HAMMER).itemNum == 2));
	}

	[Fact]
	public void MailReceivedElsewhereIsRefusedAndGrantsNothing()
	{
		using Game game = InLobby(10, out Replies.User user);
		game.server.replies.SendMail(user, MailType.MT_ADMIN, CommonRewardType.CRT_RUBY, 20, "gift");
		Assert.True(Game.Click(Anchor + "Bottom_Panel/hPanel/h/Message_Btn"));
		MessagePopup mailbox = PopupManager.instance.GetPopup<MessagePopup>();
		Assert.True(game.RunUntil(() => Shown<MessagePopup>() && mailbox._listGiftInfo?.Count == 1));
		Click<MessagePopup>("_uncheckGift");
		Assert.True(game.RunUntil(() => mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().Length == 1));

		// The mail was received on another device before this one asks: the server refuses, the game says so.
		user.mail.Clear();
		MessageListItem row = mailbox._dragPanel.GetComponentsInChildren<MessageListItem>()[0];
		Assert.True(Program.Click(row._acceptBtn.gameObject));
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lb_already_rewarded"))));
		Assert.Equal(10, user.rubies);
		Assert.Equal(10, LPCommon.instance.ruby);
	}

	// The coupon popup from the settings: the player taps the number, types it on the on-screen keyboard and confirms.
	static void EnterCoupon(Game game, string number)
	{
		Click<CouponInputPopup>("popupKeyBoard");
		Assert.True(game.RunUntil(() => TouchScreenKeyboard.visible));
		TouchScreenKeyboard.Type(number);
		Assert.True(game.RunUntil(() => PopupManager.instance.GetPopup<CouponInputPopup>()._couponNumber.text == number));
		Click<CouponInputPopup>("_okButton");
	}

	[Fact]
	public void ACouponIsSentAndTheServersAnswerShown()
	{
		using Game game = InLobby(10, out Replies.User user);
		Assert.True(Game.Click(Anchor + "LeftBottom_Panel/_settingBtn"));
		Assert.True(game.RunUntil(() => Shown<SettingPopup>()));
		Click<SettingPopup>("_couponButton");
		Assert.True(game.RunUntil(() => Shown<CouponInputPopup>()));

		// An unknown number is refused.
		EnterCoupon(game, "NOSUCHCOUPON");
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lobby_coupon_fail"))));
		Assert.Equal(10, user.rubies);

		// A known one gives its rubies, once.
		game.RunUntil(() => PopupManager.instance.GetPopup<CouponInputPopup>()._okButton.isEnabled);
		EnterCoupon(game, "WELCOME2U000");
		Assert.True(game.RunUntil(() => Shown<LPCommonDialog>() && Text<LPCommonDialog>("_message").Contains(" x 30")));
		Assert.True(game.RunUntil(() => user.rubies == 40 && LPCommon.instance.ruby == 40));

		// The second time the server refuses it.
		Click<LPCommonDialog>("_okStyle/Okay");
		Assert.True(game.RunUntil(() => !PopupManager.instance.GetPopup<CouponInputPopup>().gameObject.activeSelf));
		Click<SettingPopup>("_couponButton");
		Assert.True(game.RunUntil(() => Shown<CouponInputPopup>()));
		EnterCoupon(game, "WELCOME2U000");
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lb_coupon_alreadyuse"))));
		Assert.Equal(40, user.rubies);
	}

	// This device's player did the friend list's tutorial before (its screen, Tutorial_Root, is not in the host's tables
	// yet); the game starts again.
	static void FriendTutorialDone(Game game, Replies.User user)
	{
		PlayerPrefs.SetInt(user.userNo + "Tutorial_" + (int)TutorialManager.TutorialStep.Outside_17, 1);
		ToLobby(game);
	}

	// The friend rows the list shows.
	static PartnerListItem[] FriendRows()
	{
		return PopupManager.instance.GetPopup<PartnerPopup>().GetComponentsInChildren<PartnerListItem>();
	}

	[Fact]
	public void TheFriendListShowsTheServersFriendsAndAHeartGoesOnceADay()
	{
		using Game game = InLobby(10, out Replies.User user);
		Replies.User friend = game.server.replies.Account("friend");
		friend.name = "Bear";
		friend.iconUrl = "4";   // the head the friend chose
		game.server.replies.MakeFriends(user, friend);
		Assert.True(Game.Click(Anchor + "Bottom_Panel/FriendButton"));
		Assert.True(game.RunUntil(() => Shown<PartnerPopup>() && FriendRows().Length == 1));
		PartnerListItem row = FriendRows()[0];
		Assert.Equal("Bear", row.nameLabel.text);
		Assert.Equal("icon_head_4", row.photo.spriteName);

		// A heart to the friend: the server records it and the friend finds it in the mailbox; the button goes grey.
		Assert.True(Program.Click(row.transform.Find("sendButton").gameObject));
		Assert.True(game.RunUntil(() => friend.mail.Count == 1));
		Assert.Equal(CommonRewardType.CRT_HEART, friend.mail[0].nRewardType);
		Assert.False(row.transform.Find("sendButton").GetComponent<UIButton>().isEnabled);

		// Opened again the same day, the list shows the heart as sent, from the server.
		Click<PartnerPopup>("ClosePopupButton");
		Assert.True(game.RunUntil(() => !PopupManager.instance.GetPopup<PartnerPopup>().gameObject.activeSelf));
		Assert.True(Game.Click(Anchor + "Bottom_Panel/FriendButton"));
		Assert.True(game.RunUntil(() => Shown<PartnerPopup>() && FriendRows().Length == 1));
		Assert.False(FriendRows()[0].transform.Find("sendButton").GetComponent<UIButton>().isEnabled);
		Assert.Single(friend.mail);

		// The friend's card shows the server's data; asking for a heart goes once a day.
		Assert.True(Program.Click(FriendRows()[0].transform.Find("FriendBtn").gameObject));
		Assert.True(game.RunUntil(() => Shown<LPCommonFriendInfo>() && Text<LPCommonFriendInfo>("_nameLabel") == "Bear"));
		Assert.False(PopupManager.instance.GetPopup<LPCommonFriendInfo>().transform.Find("_buttonContainer/_sendBtn").GetComponent<UIButton>().isEnabled);
		Click<LPCommonFriendInfo>("_buttonContainer/_inivateBtn");
		Assert.True(game.RunUntil(() => friend.mail.Count == 2));
		Assert.Equal((int)MailType.MT_HEART_REQ, friend.mail[1].nMailType);
		Assert.True(game.RunUntil(() => !PopupManager.instance.GetPopup<LPCommonFriendInfo>().transform.Find("_buttonContainer/_inivateBtn").GetComponent<UIButton>().isEnabled));
		Click<LPCommonFriendInfo>("_buttonContainer/_inivateBtn");
		game.RunUntil(() => false, 1);
		Assert.Equal(2, friend.mail.Count);
	}

	[Fact]
	public void AFriendFoundByIdGetsARequestOnce()
	{
		using Game game = InLobby(10, out Replies.User user);
		Replies.User other = game.server.replies.Account("other");
		other.name = "Fox";
		FriendTutorialDone(game, user);
		Assert.True(Game.Click(Anchor + "Bottom_Panel/FriendButton"));
		Assert.True(game.RunUntil(() => Shown<PartnerPopup>()));
		Click<PartnerPopup>("Popup/lstContainer/AddBtn");
		Assert.True(game.RunUntil(() => Shown<PartnerAddPopup>()));

		// The player types the other's id as the game shows ids, and searches: the server's player shows.
		PartnerAddPopup add = PopupManager.instance.GetPopup<PartnerAddPopup>();
		add.inputTxt.value = Tools.XorUserNo(other.userNo);
		Click<PartnerAddPopup>("searchBtn");
		Assert.True(game.RunUntil(() => add.playerContainer.activeSelf && Text<PartnerAddPopup>("playerContainer/name") == "Fox"));

		// The request is recorded on the server, and the popup closes.
		Click<PartnerAddPopup>("playerContainer/add_button");
		Assert.True(game.RunUntil(() => other.friendRequests.Contains(user.userNo) && !Shown<PartnerAddPopup>()));

		// Searched again, the request shows as sent and cannot be sent again.
		Assert.True(game.RunUntil(() => !add.gameObject.activeSelf));
		Click<PartnerPopup>("Popup/lstContainer/AddBtn");
		Assert.True(game.RunUntil(() => Shown<PartnerAddPopup>()));
		add.inputTxt.value = Tools.XorUserNo(other.userNo);
		Click<PartnerAddPopup>("searchBtn");
		Assert.True(game.RunUntil(() => add.playerContainer.activeSelf && add.playerContainer.transform.Find("desc").gameObject.activeSelf));
		Assert.False(add.playerContainer.transform.Find("add_button").gameObject.activeSelf);
		Assert.Single(other.friendRequests);

		// Sharing one's id to a WeChat friend goes to the share SDK's stand-in with what the game sends.
		RalroroUnionActivity.WXShares.Clear();
		Click<PartnerAddPopup>("ShareIDHandler");
		Assert.True(game.RunUntil(() => Shown<SharedPopup>()));
		Click<SharedPopup>("WeFriendHandler");
		Assert.True(game.RunUntil(() => RalroroUnionActivity.WXShares.Count == 1));
		Assert.Equal("friend", RalroroUnionActivity.WXShares[0][0]);
		Assert.Equal("http://www.baidu.com", RalroroUnionActivity.WXShares[0][3]);
	}

	[Fact]
	public void AFriendRequestAcceptedMakesFriendsAndOneRefusedDoesNot()
	{
		using Game game = InLobby(10, out Replies.User user);
		Replies.User fox = game.server.replies.Account("fox"), owl = game.server.replies.Account("owl");
		fox.name = "Fox";
		owl.name = "Owl";
		user.friendRequests.AddRange(new[] { fox.userNo, owl.userNo });
		FriendTutorialDone(game, user);
		Assert.True(Game.Click(Anchor + "Bottom_Panel/FriendButton"));
		Assert.True(game.RunUntil(() => Shown<PartnerPopup>()));
		Click<PartnerPopup>("reqSelectObj");
		PartnerReqListItem Row(string name) => PopupManager.instance.GetPopup<PartnerPopup>().GetComponentsInChildren<PartnerReqListItem>().FirstOrDefault(r => r.friendName == name);
		Assert.True(game.RunUntil(() => Row("Fox") != null && Row("Owl") != null));

		Assert.True(Program.Click(Row("Fox").transform.Find("PassClick").gameObject));
		Assert.True(game.RunUntil(() => user.friends.Contains(fox.userNo) && fox.friends.Contains(user.userNo)));
		game.RunUntil(() => !NetworkController.isWaitingForResponse);
		Assert.True(Program.Click(Row("Owl").transform.Find("IgnoreClick").gameObject));
		Assert.True(game.RunUntil(() => user.friendRequests.Count == 0 && Toast(Localization.Get("lb_00006"))));
		Assert.DoesNotContain(owl.userNo, user.friends);

		// The friend list now shows the new friend.
		Click<PartnerPopup>("lstSelectObj");
		Assert.True(game.RunUntil(() => FriendRows().Length == 1 && FriendRows()[0].nameLabel.text == "Fox"));
	}

	[Fact]
	public void AnItemTappedInTheShopIsBoughtWithRubiesAndTooFewOpenLackRuby()
	{
		using Game game = InLobby(50, out Replies.User user);
		Assert.True(Game.Click(Anchor + "Top_Panel/RubyShopButton"));
		Assert.True(game.RunUntil(() => Shown<ShopPopup>()));
		Click<ShopPopup>("_itemButton");
		// The server's goods, three a row; the player taps the second, where it stands on the screen.
		ShopPopup shop = PopupManager.instance.GetPopup<ShopPopup>();
		Assert.True(game.RunUntil(() => shop._itemDragPanel.GetComponentsInChildren<ShopItemListRow>().Length == 1));
		ShopItemListRow row = shop._itemDragPanel.GetComponentsInChildren<ShopItemListRow>()[0];
		Program.Click(row.item2.gameObject);
		Assert.True(game.RunUntil(() => Shown<ShopItemBuyPopup>()));
		ShopItemBuyPopup buy = PopupManager.instance.GetPopup<ShopItemBuyPopup>();
		Assert.Equal(ItemUtils.GetItemName(CommonRewardType.CRT_BOMB_TRIGGER), buy._itemName[0].text);
		Assert.Equal("30", buy._curPrice[0].text);

		// Bought: the server takes the rubies and gives the item; the top bar and the inventory show both.
		Click<ShopItemBuyPopup>("_bgBlack/BuyButton");
		Assert.True(game.RunUntil(() => user.rubies == 20 && Text(UI + "_ruby") == "20"));
		Assert.Equal(1, user.items[CommonRewardType.CRT_BOMB_TRIGGER]);
		Assert.True(game.RunUntil(() => ItemDataManage.instance.GetItemById(CommonRewardType.CRT_BOMB_TRIGGER).itemNum == 1));

		// Again, with 20 rubies left for 30: the game's own check opens LackRubyPopup and sends nothing.
		Click<ShopItemBuyPopup>("_bgBlack/BuyButton");
		Assert.True(game.RunUntil(() => Shown<LackRubyPopup>()));
		game.RunUntil(() => false, 1);
		Assert.Equal(20, user.rubies);
		Assert.Equal(1, user.items[CommonRewardType.CRT_BOMB_TRIGGER]);
	}

	[Fact]
	public void TheNewbieGiftShownInTheGiftPopupLandsInTheInventoryAndTheTopBar()
	{
		using Game game = new Game();
		Replies.User user = game.server.replies.Account(RalroroUnionActivity.Uid);
		user.medals[1] = 3;
		user.noviceGift = new System.Collections.Generic.List<Reward> { new Reward { rewardType = CommonRewardType.CRT_HEART, rewardAmount = 3 }, new Reward { rewardType = CommonRewardType.CRT_HAMMER, rewardAmount = 2 },
			new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = 5 } };
		game.StartToLobby();
		// The lobby's start brings the gift: the popup lists its three rewards.
		GiftPopup gift = PopupManager.instance.GetPopup<GiftPopup>();
		Assert.True(game.RunUntil(() => Shown<GiftPopup>() && gift.GetComponentsInChildren<RewardItem>().Length == 3));

		// Accepted: the server adds them once, the top bar and the inventory show them.
		Click<GiftPopup>("_greenHandContainer/AcceptButton");
		Assert.True(game.RunUntil(() => user.hearts == 8 && Text(UI + "_heartCnt") == "8"));
		Assert.Equal(2, user.items[CommonRewardType.CRT_HAMMER]);
		Assert.Equal(15, user.rubies);
		Assert.Null(user.noviceGift);
		Assert.True(game.RunUntil(() => ItemDataManage.instance.GetItemById(CommonRewardType.CRT_HAMMER).itemNum == 2));
	}

	[Fact]
	public void TheFriendsTabReceivesEveryHeartAndAnswersEveryRequest()
	{
		using Game game = InLobby(10, out Replies.User user);
		Replies.User bear = game.server.replies.Account("bear"), fox = game.server.replies.Account("fox");
		game.server.replies.MakeFriends(user, bear);
		game.server.replies.MakeFriends(user, fox);
		user.hearts = 2;
		game.server.replies.FriendMail(bear, user, MailType.MT_HEART, 1);
		game.server.replies.FriendMail(fox, user, MailType.MT_HEART_REQ, 0);
		Assert.True(Game.Click(Anchor + "Bottom_Panel/hPanel/h/Message_Btn"));
		MessagePopup mailbox = PopupManager.instance.GetPopup<MessagePopup>();
		Assert.True(game.RunUntil(() => Shown<MessagePopup>() && mailbox._listGiftInfo != null));
		// It opens on the friends' tab: a heart from one, a request from the other.
		Assert.True(game.RunUntil(() => mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().Length == 2));

		// All at once: the friend's heart lands on the server and the top bar, the asking friend gets one back.
		Click<MessagePopup>("_GetAllGiftBtn");
		Assert.True(game.RunUntil(() => user.mail.Count == 0 && user.hearts == 3 && Text(UI + "_heartCnt") == "3"));
		Assert.Equal(MailType.MT_HEART, (MailType)fox.mail.Single().nMailType);
		Assert.True(game.RunUntil(() => mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().Length == 0));
	}

	[Fact]
	public void TheFriendPointOvenTakesItsCoinsAndGivesThePrizeTheServerDraws()
	{
		using Game game = InLobby(10, out Replies.User user);
		Assert.True(Game.Click(Anchor + "Top_Panel/FriendPointButton"));
		Assert.True(game.RunUntil(() => Shown<FriendPointPopup>() && Text<FriendPointPopup>("_countLabel") == Replies.OvenOpensADay.ToString()));

		Click<FriendPointPopup>("_openButton");
		Assert.True(game.RunUntil(() => user.ovenPrizes.Count == 1));
		var prize = user.ovenPrizes[0];
		// The coins paid (and won, if the prize is coins) on the server and in the game; the prize on the account.
		Assert.Equal(100 - Replies.OvenPrice + (prize.type == CommonRewardType.CRT_FRIEND_COIN ? prize.amount : 0), user.friendCoins);
		Assert.True(game.RunUntil(() => LPCommon.instance.friendCoin == user.friendCoins && Text(UI + "_friendCoin") == user.friendCoins.ToString() && Text<FriendPointPopup>("_countLabel") == (Replies.OvenOpensADay - 1).ToString()));
		Assert.True(game.RunUntil(() => prize.type switch
		{
			CommonRewardType.CRT_RUBY => Text(UI + "_ruby") == "15",
			CommonRewardType.CRT_HEART => Text(UI + "_heartCnt") == "6",
			CommonRewardType.CRT_HAMMER => ItemDataManage.instance.GetItemById(CommonRewardType.CRT_HAMMER).itemNum == 1,
			_ => true,
		}));
	}

	[Fact]
	public void TheFirstPaymentGiftShowsItsRewardsAndSendsAnUnpaidPlayerToTheRubyShop()
	{
		using Game game = InLobby(10, out Replies.User user);
		Assert.True(Game.Click("UI_HLobby/FirstChargeButton"));
		GiftPopup gift = PopupManager.instance.GetPopup<GiftPopup>();
		// The server's five rewards; nothing was paid, so the button leads to the shop.
		Assert.True(game.RunUntil(() => Shown<GiftPopup>() && gift._rewardList[4].labelCount.text == "x500"));
		Assert.True(Game.Click(Anchor + "popupTrs/GiftPopup/receiveBtn"));
		Assert.True(game.RunUntil(() => Shown<ShopPopup>() && PopupManager.instance.GetPopup<ShopPopup>().viewState == 3 && !Shown<GiftPopup>()));
		// The shop closed hands on to the first payment's function, which the server's function list names: no exception.
		StringWriter errors = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(errors);
		try
		{
			Assert.True(Game.Click(Anchor + "popupTrs/ShopPopup/ClosePopupButton"));
			Assert.True(game.RunUntil(() => !Shown<ShopPopup>()));
			game.RunUntil(() => false, 1);
		}
		finally
		{
			Console.SetError(stderr);
		}
		Assert.DoesNotContain("[Exception]", errors.ToString());
		Assert.Equal(10, user.rubies);
		Assert.Empty(user.items);
		Assert.Equal(10, LPCommon.instance.ruby);
	}

	[Fact]
	public void TheMonthCardGoesToTheBillingStandInWhichAnswersUnpaidAndNothingIsGranted()
	{
		using Game game = InLobby(10, out Replies.User user);
		Assert.True(Game.Click("UI_HLobby/VipGiftBtn"));
		Assert.True(game.RunUntil(() => Shown<VipPopup>() && PopupManager.instance.GetPopup<VipPopup>().btnState == VIPBtnState.Pay));
		Assert.True(Game.Click(Anchor + "popupTrs/VipPopup/receiveBtn"));
		// The card costs more rubies than the player has: the game asks once, with an OK dialog, and the player taps it
		// once (each tap sends an order, and the dialog stays shown while it closes).
		Assert.True(game.RunUntil(() => Shown<LPCommonDialog>()));
		Assert.True(Game.Click(Anchor + "popupTrs/LPCommonDialog/_okStyle/Okay"));
		// The order is made on the server and the billing stand-in is asked to pay it; it answers unpaid.
		Assert.True(game.RunUntil(() => game.server.replies.orders.Count == 1));
		game.RunUntil(() => false, 2);
		Assert.Equal(10, user.rubies);
		Assert.Equal(10, LPCommon.instance.ruby);
		Assert.Equal(VIPBtnState.Pay, PopupManager.instance.GetPopup<VipPopup>().btnState);
	}

	[Fact]
	public void TheOneYuanGiftAndTheRubySaleGoToTheBillingStandInWhichAnswersUnpaidAndNothingIsGranted()
	{
		using Game game = InLobby(10, out Replies.User user);
		// The lobby's one-yuan button shows the server's rewards; bought, confirmed, the order goes to billing, unpaid.
		Assert.True(Game.Click("UI_HLobby/_oneYuanButton"));
		OneYuanBuyInfoPopup oneYuan = PopupManager.instance.GetPopup<OneYuanBuyInfoPopup>();
		Assert.True(game.RunUntil(() => Shown<OneYuanBuyInfoPopup>() && Text<OneYuanBuyInfoPopup>("btnLabel") == Localization.Get("lb_onebuy_btn_buy")));
		Click<OneYuanBuyInfoPopup>("BuyButton");
		Assert.True(game.RunUntil(() => Shown<LPCommonDialog>()));
		Click<LPCommonDialog>("_yesnoStyle/Okay");
		Assert.True(game.RunUntil(() => game.server.replies.orders.Count == 1));
		game.RunUntil(() => false, 2);
		Assert.Empty(user.items);
		Assert.Equal(10, user.rubies);
		Click<OneYuanBuyInfoPopup>("ClosePopupButton");
		Assert.True(game.RunUntil(() => !Shown<OneYuanBuyInfoPopup>()));

		// A sale mail opens the ruby sale with the server's packs; one bought goes to billing, unpaid.
		game.server.replies.SendMail(user, MailType.MT_RUBY_PROMOTION, CommonRewardType.CRT_RUBY, 0, "sale");
		Assert.True(Game.Click(Anchor + "Bottom_Panel/hPanel/h/Message_Btn"));
		MessagePopup mailbox = PopupManager.instance.GetPopup<MessagePopup>();
		Assert.True(game.RunUntil(() => Shown<MessagePopup>() && mailbox._listGiftInfo?.Count == 1));
		Click<MessagePopup>("_uncheckGift");
		Assert.True(game.RunUntil(() => mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().Length == 1));
		Assert.True(Program.Click(mailbox._dragPanel.GetComponentsInChildren<MessageListItem>()[0]._acceptBtn.gameObject));
		RubySalePopup sale = PopupManager.instance.GetPopup<RubySalePopup>();
		Assert.True(game.RunUntil(() => Shown<RubySalePopup>() && sale._scroll.GetComponentsInChildren<RubyListItem>().Length == 5));
		RubyListItem pack = sale._scroll.GetComponentsInChildren<RubyListItem>()[1];
		Assert.Equal("216", pack._curCount.text);
		Program.Click(pack.transform.Find("BuyButton").gameObject);
		Assert.True(game.RunUntil(() => game.server.replies.orders.Count == 2));
		game.RunUntil(() => false, 2);
		Assert.Equal(10, user.rubies);
		Assert.Equal(10, LPCommon.instance.ruby);
	}

	[Fact]
	public void TheWelcomeGiftShowsTheRewardsTheServerGaveOnce()
	{
		using Game game = new Game();
		Replies.User user = game.server.replies.Account(RalroroUnionActivity.Uid);
		user.medals[1] = 3;
		user.wakeUpRewards = new System.Collections.Generic.List<RENVIVIAFixedReward> { new RENVIVIAFixedReward { type = CommonRewardType.CRT_RUBY, amount = 20 }, new RENVIVIAFixedReward { type = CommonRewardType.CRT_HAMMER, amount = 1 } };
		game.StartToLobby();
		// The lobby's start brings the gift, already given; the game shows it among its start popups (after the game data
		// sync), once the user agreement has closed.
		Assert.True(game.RunUntil(() =>
		{
			if (!Shown<WelcomeGiftPopup>())
				Game.CloseTopPopup();
			return Shown<WelcomeGiftPopup>();
		}));
		Assert.Equal("x20", Text<WelcomeGiftPopup>("count0"));
		Assert.Equal("x1", Text<WelcomeGiftPopup>("count1"));
		Assert.Equal(30, user.rubies);
		Assert.Equal(1, user.items[CommonRewardType.CRT_HAMMER]);
		Assert.Null(user.wakeUpRewards);
		Assert.True(game.RunUntil(() => Text(UI + "_ruby") == "30" && ItemDataManage.instance.GetItemById(CommonRewardType.CRT_HAMMER).itemNum == 1));
		Click<WelcomeGiftPopup>("OkButton");
		Assert.True(game.RunUntil(() => !Shown<WelcomeGiftPopup>()));
	}

	[Fact]
	public void ATextMailIsReadInTheMessageTabCopiedAndClosedAndTheTabsTakeAllTakesEachOnce()
	{
		using Game game = InLobby(10, out Replies.User user);
		foreach (string text in new[] { Replies.WelcomeLetter, "letter 2", "letter 3" })
			game.server.replies.SendMail(user, MailType.MT_SMALL_MESSAGE, CommonRewardType.CRT_MESSAGE, 0, text);
		Assert.True(Game.Click(Anchor + "Bottom_Panel/hPanel/h/Message_Btn"));
		MessagePopup mailbox = PopupManager.instance.GetPopup<MessagePopup>();
		Assert.True(game.RunUntil(() => Shown<MessagePopup>() && mailbox._listMaillInfo?.Count == 3));
		Click<MessagePopup>("_uncheckMessage");
		Assert.True(game.RunUntil(() => mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().Length == 3));

		// The letter's view opens the mail dialog with its text; its copy button copies the coupon's number; closed, it is read.
		MessageListItem letter = mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().First(i => i._nMailID == user.mail[0].nMailID);
		Assert.True(Program.Click(letter._acceptBtn.gameObject));
		LPMailDialog dialog = PopupManager.instance.GetPopup<LPMailDialog>();
		Assert.True(game.RunUntil(() => dialog._message.text == "Welcome to the game! Your gift coupon: WELCOME2U000"));
		Assert.True(Program.Click(dialog.copyBtn));
		Assert.Equal("WELCOME2U000", WXUtil.Clipboard);
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lb_copy_successful"))));
		Assert.True(Click<LPMailDialog>("_copycloseStyle/Close"));
		Assert.True(game.RunUntil(() => !dialog.gameObject.activeSelf && user.mail.Count == 2 && !NetworkController.isWaitingForResponse));

		// The two left are taken at once, and the tab asks again and is empty. (The read mail's list request goes with its
		// receipt, so which the server answers first decides whether the tab still lists it until then.)
		Assert.True(Click<MessagePopup>("_GetAllGiftBtn"));
		Assert.True(game.RunUntil(() => user.mail.Count == 0 && mailbox._listMaillInfo.Count == 0));
	}

	[Fact]
	public void AFriendsHeartPastTheDaysLimitShowsTheTipAndIsNotReceived()
	{
		using Game game = InLobby(10, out Replies.User user);
		Replies.User bear = game.server.replies.Account("bear");
		game.server.replies.MakeFriends(user, bear);
		user.hearts = 2;
		game.server.replies.mailHearts[user.userNo] = (Replies.TodaysDate(), Replies.MaxHearts);
		game.server.replies.FriendMail(bear, user, MailType.MT_HEART, 1);
		Assert.True(Game.Click(Anchor + "Bottom_Panel/hPanel/h/Message_Btn"));
		MessagePopup mailbox = PopupManager.instance.GetPopup<MessagePopup>();
		Assert.True(game.RunUntil(() => Shown<MessagePopup>() && mailbox._dragPanel.GetComponentsInChildren<MessageListItem>().Length == 1));

		// The day's hearts from mail are taken: the row shows the gray button, whose tip says so; nothing is received.
		MessageListItem row = mailbox._dragPanel.GetComponentsInChildren<MessageListItem>()[0];
		Assert.False(Program.Click(row._acceptBtn.gameObject));
		Assert.True(Program.Click(row._acceptGrayBtn));
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lb_00014"))));
		Assert.Equal(2, user.hearts);
		Assert.Single(user.mail);
	}

	[Fact]
	public void TheGiftTabsMonthCardFirstChargeAndOneYuanGiftOpenTheirPopups()
	{
		using Game game = InLobby(10, out Replies.User user);
		const string Gift = Anchor + "popupTrs/ShopPopup/_giftContainer/";
		// The lobby's month card icon opens the shop on its gift tab; the month card there shows VipPopup with the card's
		// rewards from the server (its buy: TheMonthCard...).
		Assert.True(Game.Click("UI_HLobby/_monthCardBtn"));
		Assert.True(game.RunUntil(() => Shown<ShopPopup>() && !NetworkController.isWaitingForResponse));
		Assert.True(Game.Click(Gift + "_monthCardItem/_bigGiftButton"));
		Assert.True(game.RunUntil(() => Shown<VipPopup>() && Text<VipPopup>("item0/labelCount") == "x300"));
		Assert.Equal(VIPBtnState.Pay, PopupManager.instance.GetPopup<VipPopup>().btnState);
		Assert.True(Game.Click(Anchor + "popupTrs/VipPopup/CloseButton"));
		Assert.True(game.RunUntil(() => !Shown<VipPopup>()));
		// The first charge shows the server's five rewards; the one-yuan gift its three.
		Assert.True(Game.Click(Gift + "_firstPaymentItem/_firstRechargeButton"));
		Assert.True(game.RunUntil(() => Shown<GiftPopup>() && Text<GiftPopup>("_firstRechargeContainer/reward4/labelCount") == "x500"));
		Assert.True(Game.Click(Anchor + "popupTrs/GiftPopup/_firstRechargeContainer/CloseButton"));
		Assert.True(game.RunUntil(() => !Shown<GiftPopup>()));
		Assert.True(Game.Click(Gift + "_oneYuanbtnBG"));
		Assert.True(game.RunUntil(() => Shown<OneYuanBuyInfoPopup>() && Text<OneYuanBuyInfoPopup>("reward0/labelCount") == "x10"));
		Assert.Equal(10, user.rubies);
	}

	[Fact]
	public void TheOvensOneKeyOpensEveryBoxLeftAndThenRefuses()
	{
		using Game game = InLobby(10, out Replies.User user, Replies.OvenOpensADay * Replies.OvenPrice);
		Assert.True(Game.Click(Anchor + "Top_Panel/FriendPointButton"));
		Assert.True(game.RunUntil(() => Shown<FriendPointPopup>() && Text<FriendPointPopup>("_countLabel") == Replies.OvenOpensADay.ToString()));
		// Every box left opens at once: all their coins paid, a prize drawn for each and recorded on the account.
		Assert.True(Click<FriendPointPopup>("oneKeyBtn"));
		Assert.True(game.RunUntil(() => Text<FriendPointPopup>("_countLabel") == "0"));
		Assert.Equal(Replies.OvenOpensADay, user.ovenPrizes.Count);
		int won = user.ovenPrizes.Where(prize => prize.type == CommonRewardType.CRT_FRIEND_COIN).Sum(prize => prize.amount);
		Assert.Equal(won, user.friendCoins);
		Assert.True(game.RunUntil(() => LPCommon.instance.friendCoin == won && Text(UI + "_friendCoin") == won.ToString()));
		// None left: refused.
		Assert.True(Click<FriendPointPopup>("oneKeyBtn"));
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lb_open_use_rest_0"))));
		Assert.Equal(Replies.OvenOpensADay, user.ovenPrizes.Count);
	}

	[Fact]
	public void TheOvensOneKeyIsRefusedWithTooFewCoinsForEveryBoxLeft()
	{
		// Coins for one box but not for all five: the game asks, the server refuses, nothing is paid or drawn.
		using Game game = InLobby(10, out Replies.User user, Replies.OvenOpensADay * Replies.OvenPrice - 1);
		Assert.True(Game.Click(Anchor + "Top_Panel/FriendPointButton"));
		Assert.True(game.RunUntil(() => Shown<FriendPointPopup>() && Text<FriendPointPopup>("_countLabel") == Replies.OvenOpensADay.ToString()));
		Assert.True(Click<FriendPointPopup>("oneKeyBtn"));
		Assert.True(game.RunUntil(() => Toast(Localization.Get("lobby_shortage_of_coin"))));
		Assert.Empty(user.ovenPrizes);
		Assert.Equal(Replies.OvenOpensADay * Replies.OvenPrice - 1, user.friendCoins);
		Assert.Equal(Replies.OvenOpensADay.ToString(), Text<FriendPointPopup>("_countLabel"));
	}
}
