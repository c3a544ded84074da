// Stand-in for the game's server: the replies of the shop and purchases (heart goods bought with rubies, the ruby packs
// and their orders, which only the billing SDK could pay), coupons and the mailbox, computed from the account.
using System;
using System.Collections.Generic;
using System.Linq;
using RENVIVIA;
using RENVIVIA.Protocol;
using RENVIVIA.Prot.Protocol;

public partial class Replies
{
	// The heart goods (id, hearts, rubies): the game's data sync sends them, the shop's heart tab prices them.
	static readonly (int id, int hearts, int price)[] HeartGoods = { (1, 1, 10), (2, 5, 45) };
	// The ruby packs (rubies, bonus, yuan) the client's billing knows by their rubies: paid only through the billing SDK.
	static readonly (uint rubies, ushort bonus, double yuan)[] RubyGoods = { (60, 0, 6), (180, 10, 18), (280, 20, 28), (600, 60, 60), (1280, 150, 128) };
	// The orders made (order number -> user number, goods id): each waits for the billing SDK's payment.
	public readonly Dictionary<long, (long userNo, string goodsId)> orders = new Dictionary<long, (long, string)>();

	/// <summary>The account that signs in with this uid, made now if it has not signed in yet (a test sets its state
	/// before the start).</summary>
	public User Account(string uid)
	{
		lock (gate)
		{
			if (!usersByUid.TryGetValue(uid, out User user))
			{
				user = new User { userNo = nextUserNo++, uid = uid };
				usersByUid[uid] = user;
				usersByNo[user.userNo] = user;
			}
			return user;
		}
	}

	IMessage[] REQ_GameDataSync(REQ_GameDataSync req, User user)
	{
		RES_GameDataSync res = new RES_GameDataSync();
		foreach (var goods in HeartGoods)
			res.heartGoodsDatas.Add(new HeartGoodsData { id = goods.id, heartType = 1, value = goods.hearts, price = goods.price });
		// Which features are open: coupons and bug reports.
		return new IMessage[] { res, new RES_ActivityStatus { bugState = true, CDKeyState = true } };
	}

	IMessage[] REQ_V190_HeartGoodsList(REQ_V190_HeartGoodsList req, User user)
	{
		RES_V190_HeartGoodsList res = new RES_V190_HeartGoodsList { timebaseHeartEventId = string.Empty, heartSaleEventId = string.Empty };
		foreach (var goods in HeartGoods)
			res.heartGoodsList.Add(new HeartGoods_V130 { id = goods.id, salePrice = goods.price, canBuy = true, leftUseNum = -1 });
		return new IMessage[] { res };
	}

	IMessage[] REQ_V130_BuyHeartGoods(REQ_V130_BuyHeartGoods req, User user)
	{
		if (user == null)
			return null;
		long now = Now();
		user.RecoverHearts(now);
		RES_V130_BuyHeartGoods res = new RES_V130_BuyHeartGoods { purchasedHeartGoodsId = req.nHeartGoodsId };
		int index = Array.FindIndex(HeartGoods, g => g.id == req.nHeartGoodsId);
		if (index < 0)
			res.resultCode = (int)DRAVARIA2_ERROR_CODE.ERR_INVALID_EVENT_KEY;
		else if (user.rubies < HeartGoods[index].price)
			res.resultCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY;
		else
		{
			user.rubies -= HeartGoods[index].price;
			user.hearts += HeartGoods[index].hearts;
			user.RecoverHearts(now);
		}
		res.heartCount = user.hearts;
		res.currentRuby = user.rubies;
		return new IMessage[] { res };
	}

	IMessage[] REQ_GetRubyGoodsList(REQ_GetRubyGoodsList req, User user)
	{
		RES_GetRubyGoodsList res = new RES_GetRubyGoodsList();
		uint no = 1;
		foreach (var goods in RubyGoods)
			res.lstGoods.Add(new RUBYGOODS { productId = no.ToString(), nGoodsNo = no++, nGoodsAmount = goods.rubies + goods.bonus, nBonusItemCount = goods.bonus, nGoodsPriceUSD = goods.yuan, strGoodsName = goods.rubies.ToString() });
		return new IMessage[] { res };
	}

	IMessage[] REQ_Create_Order_V236(REQ_Create_Order_V236 req, User user)
	{
		// An order waits for the billing SDK's payment; nothing is granted until the order is paid.
		if (user == null)
			return new IMessage[] { new RES_Create_Order_V236 { error = -1, goodsId = req.goodsID, serverId = string.Empty } };
		long orderNo = orders.Count + 1;
		orders[orderNo] = (user.userNo, req.goodsID);
		return new IMessage[] { new RES_Create_Order_V236 { goodsId = req.goodsID, orderNo = orderNo, serverId = "1" } };
	}

	// ---- the mailbox ----

	long nextMailId = 1;

	/// <summary>Puts a gift in the account's mailbox (as the server's events and admins do).</summary>
	public void SendMail(User user, MailType type, CommonRewardType reward, uint amount, string text)
	{
		lock (gate)
			user.mail.Add(new MAILINFO_V220 { nMailID = nextMailId++, nMailType = (int)type, nRewardType = reward, nRewardAmount = amount, strContents = text, msgContains = text, strFriendMid = string.Empty, playerName = string.Empty, playerIconUrl = string.Empty, remainTime = 7L * 24 * 3600 * 1000, mailTime = Now() });
	}

	IMessage[] REQ_V220_MessageList(REQ_V220_MessageList req, User user)
	{
		RES_V220_MessageList res = new RES_V220_MessageList { getHeartNum = (byte)MailHeartsToday(user), getHeartMaxNum = MaxHearts };
		// Friends' hearts stand in the friend tab, text mails in the message tab, the rest in the gift tab (Replies.Mail.cs).
		foreach (MAILINFO_V220 mail in user?.mail ?? new List<MAILINFO_V220>())
			(Tab(mail) == 0 ? res.friendMessageList : Tab(mail) == 1 ? res.normalMessageList : res.giftMessageList).Add(mail);
		return new IMessage[] { res };
	}

	IMessage[] REQ_V1_ReceivePresentInMailBox(REQ_V1_ReceivePresentInMailBox req, User user)
	{
		if (user == null)
			return null;
		RES_V1_ReceivePresentInMailBox res = new RES_V1_ReceivePresentInMailBox { nMailID = req.nMailID, nMailIndex = req.nMailIndex, strFriendMid = string.Empty };
		MAILINFO_V220 mail = user.mail.Find(m => m.nMailID == req.nMailID);
		if (mail == null)
		{
			// Not in the box (any more): received before.
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_IS_ALREADY_REWARDED;
			return new IMessage[] { res };
		}
		if (mail.nMailType == (int)MailType.MT_HEART && !TakeMailHeart(user, mail))
		{
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_GET_HEART_UPPER_LIMIT;   // the day's hearts from mail are taken (Replies.Mail.cs)
			return new IMessage[] { res };
		}
		user.mail.Remove(mail);
		HelpedWithChapter(user, mail);   // a friend's request for help with a chapter (Replies.Chapter.cs)
		res.nMailType = mail.nMailType;
		res.nRewardType = mail.nRewardType;
		res.nRewardAmount = (int)mail.nRewardAmount;
		res.nNewMailCount = (uint)user.mail.Count;
		if (Tab(mail) == 1)
			return new IMessage[] { res };   // a text mail is read: it holds nothing to grant (Replies.Mail.cs)
		return new IMessage[] { Grant(user, mail.nRewardType, (int)mail.nRewardAmount), res };
	}

	IMessage[] REQ_V1_ReceivePresentInMailAllBox(REQ_V1_ReceivePresentInMailAllBox req, User user)
	{
		if (user == null)
			return null;
		List<IMessage> replies = new List<IMessage>();
		RES_V1_ReceivePresentInMailAllBox res = new RES_V1_ReceivePresentInMailAllBox();
		foreach (MAILINFO_V220 mail in user.mail.FindAll(m => Tab(m) == 2))
		{
			replies.Add(Grant(user, mail.nRewardType, (int)mail.nRewardAmount));
			res.listMailRewardData.Add(new MailRewardData { nRewardType = mail.nRewardType, nRewardAmount = (int)mail.nRewardAmount, strFriendMid = string.Empty, nMailType = mail.nMailType });
		}
		user.mail.RemoveAll(m => Tab(m) == 2);
		replies.Add(res);
		return replies.ToArray();
	}

	/// <summary>Adds a reward to the account; the reply is the refresh of what it changed.</summary>
	static IMessage Grant(User user, CommonRewardType type, int amount)
	{
		switch (type)
		{
			case CommonRewardType.CRT_RUBY:
				user.rubies += amount;
				return new RES_RefreshRuby { ruby = user.rubies };
			case CommonRewardType.CRT_FRIEND_COIN:
				user.friendCoins += amount;
				return new RES_RefreshFriendCoin { friendCoin = user.friendCoins };
			case CommonRewardType.CRT_HEART:
			case CommonRewardType.CRT_LIFE:
				long now = Now();
				user.hearts += amount;
				user.RecoverHearts(now);
				return new RES_RefreshHeart { heart = (short)user.hearts, heartRemainSecs = user.HeartRemainSecs(now) };
			default:
				user.items.TryGetValue(type, out int count);
				user.items[type] = count + amount;
				RES_RefreshInven inven = new RES_RefreshInven();
				inven.rewardDic.Add(type, new Reward { rewardType = type, rewardAmount = (uint)(count + amount) });
				return inven;
		}
	}

	// ---- coupons ----

	// The coupon numbers (12 letters or digits, as the client takes them) and what each gives; each account uses one once.
	public readonly Dictionary<string, (CommonRewardType type, int amount)> coupons = new Dictionary<string, (CommonRewardType, int)>
	{
		{ "WELCOME2U000", (CommonRewardType.CRT_RUBY, 30) },
	};

	IMessage[] REQ_UseCoupon(REQ_UseCoupon req, User user)
	{
		if (user == null)
			return null;
		RES_UseCoupon res = new RES_UseCoupon();
		if (!coupons.TryGetValue(req.strCouponNumber ?? string.Empty, out var reward))
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_COUPON_NUMBER_IS_INVALID;
		else if (!user.usedCoupons.Add(req.strCouponNumber))
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_COUPON_IS_ALREADY_USED;
		else
		{
			res.rewardCount = 1;
			res.rewardInfo.Add(new Reward { rewardType = reward.type, rewardAmount = (uint)reward.amount });
			return new IMessage[] { Grant(user, reward.type, reward.amount), res };
		}
		return new IMessage[] { res };
	}

	// ---- friends and their hearts ----

	/// <summary>Makes the two accounts friends (as an accepted request does).</summary>
	public void MakeFriends(User a, User b)
	{
		lock (gate)
		{
			a.friends.Add(b.userNo);
			b.friends.Add(a.userNo);
		}
	}

	static bool Today(Dictionary<long, DateTime> days, long friendNo)
	{
		return days.TryGetValue(friendNo, out DateTime day) && day == TodaysDate();
	}

	IMessage[] REQ_GetFriendList(REQ_GetFriendList req, User user)
	{
		if (user == null)
			return null;
		RES_GetFriendList res = new RES_GetFriendList { currPage = req.currPage, maxPage = 1, myRank = 1, friendCountLimit = 50 };
		int rank = 1;
		foreach (long no in user.friends)
		{
			User friend = usersByNo[no];
			res.lst.Add(new RES_GetFriendListData { rank = rank++, number = no, mid = friend.uid, name = friend.name ?? friend.uid, iconUrl = friend.iconUrl ?? string.Empty, maxLevel = (short)(friend.CurrentLevel() - 1), isSendHeart = Today(user.heartsGiven, no) });
		}
		res.lstCount = (byte)res.lst.Count;
		res.friendCount = (short)res.lst.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_GiveHeart(REQ_GiveHeart req, User user)
	{
		if (user == null)
			return null;
		RES_GiveHeart res = new RES_GiveHeart { friendNo = req.friendNo };
		if (!user.friends.Contains(req.friendNo))
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_FRIEND;
		else if (Today(user.heartsGiven, req.friendNo))
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_ALREADY_GIVE_HEART;
		else
		{
			// One heart a friend a day; it waits in the friend's mailbox.
			user.heartsGiven[req.friendNo] = TodaysDate();
			FriendMail(user, usersByNo[req.friendNo], MailType.MT_HEART, 1);
		}
		return new IMessage[] { res };
	}

	IMessage[] REQ_AskForHeart(REQ_AskForHeart req, User user)
	{
		if (user == null)
			return null;
		RES_AskForHeart res = new RES_AskForHeart { friendNo = req.friendNo };
		if (!user.friends.Contains(req.friendNo))
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_FRIEND;
		else if (Today(user.heartsAsked, req.friendNo))
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_ALREADY_ASK_FOR_HEART;
		else
		{
			// One request a friend a day; it waits in the friend's mailbox.
			user.heartsAsked[req.friendNo] = TodaysDate();
			FriendMail(user, usersByNo[req.friendNo], MailType.MT_HEART_REQ, 0);
		}
		return new IMessage[] { res };
	}

	/// <summary>Puts a friend's heart (or request for one) in the other's mailbox.</summary>
	public void FriendMail(User from, User to, MailType type, uint hearts)
	{
		to.mail.Add(new MAILINFO_V220 { nMailID = nextMailId++, nMailType = (int)type, nRewardType = CommonRewardType.CRT_HEART, nRewardAmount = hearts, strFriendMid = from.uid, playerName = from.name ?? from.uid, playerIconUrl = from.iconUrl ?? string.Empty, playerNum = from.userNo, strContents = string.Empty, msgContains = string.Empty, remainTime = 7L * 24 * 3600 * 1000, mailTime = Now() });
	}

	IMessage[] REQ_ShowUserInfo(REQ_ShowUserInfo req, User user)
	{
		User player = GetUserUnlocked(req.playerNo);
		if (user == null || player == null)
			return new IMessage[] { new RES_ShowUserInfo { resultcode = -1, playerMid = string.Empty, playerName = string.Empty, headIconUrl = string.Empty } };
		return new IMessage[]
		{
			new RES_ShowUserInfo
			{
				playerNo = player.userNo, playerMid = player.uid, playerName = player.name ?? player.uid, headIconUrl = player.iconUrl ?? string.Empty,
				maxLevel = (short)(player.CurrentLevel() - 1), goldCount = (short)RankValue(player, 2), isFriend = user.friends.Contains(player.userNo),
				isSendHeart = Today(user.heartsGiven, player.userNo), isReqHeart = Today(user.heartsAsked, player.userNo),
			},
		};
	}

	User GetUserUnlocked(long userNo)
	{
		return usersByNo.TryGetValue(userNo, out User player) ? player : null;
	}

	IMessage[] REQ_SearchFriend(REQ_SearchFriend req, User user)
	{
		User player = GetUserUnlocked(req.friendNo);
		if (user == null || player == null)
			return new IMessage[] { new RES_SearchFriend { error = (int)DRAVARIA2_ERROR_CODE.ERR_USER_NOT_FOUND, friendNo = req.friendNo, mid = string.Empty, name = string.Empty, iconUrl = string.Empty } };
		return new IMessage[]
		{
			new RES_SearchFriend
			{
				friendNo = player.userNo, mid = player.uid, name = player.name ?? player.uid, iconUrl = player.iconUrl ?? string.Empty, friendCurrLevel = player.CurrentLevel(),
				isFriend = user.friends.Contains(player.userNo), isSendAddFriendReq = player.friendRequests.Contains(user.userNo),
			},
		};
	}

	IMessage[] REQ_SendAddFriend(REQ_SendAddFriend req, User user)
	{
		User player = GetUserUnlocked(req.friendNo);
		if (user == null)
			return null;
		RES_SendAddFriend res = new RES_SendAddFriend { friendNo = req.friendNo };
		if (player == null)
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_USER_NOT_FOUND;
		else if (user.friends.Contains(player.userNo))
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_ALREADY_FRIEND;
		else if (player.friendRequests.Contains(user.userNo))
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_ALREADY_SEND_ADD_FRIEND;
		else if (user.medals.Count == 0)
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_PASS_LEVEL_1;
		else
			player.friendRequests.Add(user.userNo);
		return new IMessage[] { res };
	}

	IMessage[] REQ_FriendRequestList(REQ_FriendRequestList req, User user)
	{
		if (user == null)
			return null;
		RES_FriendRequestList res = new RES_FriendRequestList { currPage = req.currPage, maxPage = 1 };
		foreach (long no in user.friendRequests)
		{
			User player = usersByNo[no];
			res.lst.Add(new RES_FriendReqListData { number = no, mid = player.uid, name = player.name ?? player.uid, iconUrl = player.iconUrl ?? string.Empty, level = player.CurrentLevel() });
		}
		res.lstCount = (byte)res.lst.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_V220_AddFriend(REQ_V220_AddFriend req, User user)
	{
		if (user == null)
			return null;
		RES_V220_AddFriend res = new RES_V220_AddFriend { friendNo = req.friendNo, operateType = req.operateType };
		// 0 accepts one request, 1 all; 2 ignores one, 3 all; 4 removes a friend (friendNo -1: all).
		List<long> requests = req.friendNo == -1 ? new List<long>(user.friendRequests) : new List<long> { req.friendNo };
		if (req.operateType == 4)
		{
			if (!user.friends.Remove(req.friendNo))
				res.error = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_FRIEND;
			else
				usersByNo[req.friendNo].friends.Remove(user.userNo);
		}
		else if (requests.Exists(no => !user.friendRequests.Contains(no)))
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_USER_NOT_FOUND;
		else
		{
			foreach (long no in requests)
			{
				user.friendRequests.Remove(no);
				if (req.operateType <= 1 && !user.friends.Contains(no))
					MakeFriends(user, usersByNo[no]);
			}
		}
		return new IMessage[] { res };
	}

	// ---- the shop's item tab ----

	// The item goods (goods number, item, how many, cost type 1 rubies or 2 friend coins, price), in the shop's category 9
	// and in a level's (4), which also sells the level's own goods (Replies.Items2.cs).
	static readonly (int no, CommonRewardType item, int amount, int costType, int price)[] ItemGoods =
		{ (101, CommonRewardType.CRT_HAMMER, 1, 1, 20), (102, CommonRewardType.CRT_BOMB_TRIGGER, 1, 1, 30), (103, CommonRewardType.CRT_REFRESH, 3, 2, 50) };

	static IEnumerable<ShopItemData> ShopItems(int category)
	{
		foreach (var goods in GoodsOf(category))
			yield return new ShopItemData { itemTableId = goods.no, rewardTypeId = goods.item, amount = goods.amount, costType = goods.costType, price = goods.price, salePrice = goods.price, category = category };
	}

	IMessage[] REQ_ShopItemsBuy(REQ_ShopItemsBuy req, User user)
	{
		if (user == null)
			return null;
		RES_ShopItemsBuy res = new RES_ShopItemsBuy { goodsNo = req.nGoodsNo, buyCount = req.buyCount };
		var all = AllItemGoods;
		int index = Array.FindIndex(all, g => g.no == req.nGoodsNo);
		if (index < 0 || req.buyCount < 1 || req.buyCount > 99)
		{
			res.resultCode = 30301;   // the client's "wrong number of goods"
			return new IMessage[] { res };
		}
		var goods = all[index];
		int cost = goods.price * req.buyCount;
		if (cost != req.price || (goods.costType == 1 ? user.rubies : user.friendCoins) < cost)
		{
			res.resultCode = 30302;   // the client's "wrong cost"
			return new IMessage[] { res };
		}
		// The price is paid, the items land in the inventory. The items' count comes after the purchase's answer: in a level
		// the client adds the bought count itself on the answer, and the server's count then stands.
		return new IMessage[] { Grant(user, goods.costType == 1 ? CommonRewardType.CRT_RUBY : CommonRewardType.CRT_FRIEND_COIN, -cost), res, Grant(user, goods.item, goods.amount * req.buyCount) };
	}

	// ---- the newbie gift ----

	// The lobby's start tells of the gift that waits; the client shows it in its gift popup.
	// So does a wake-up (welcome back) gift: given now, the client shows it in its welcome gift popup.
	static IMessage[] WithNoviceGift(User user, IMessage[] replies)
	{
		List<IMessage> all = new List<IMessage>(replies);
		if (user.wakeUpRewards != null)
		{
			foreach (RENVIVIAFixedReward reward in user.wakeUpRewards)
				all.Add(Grant(user, reward.type, reward.amount));   // after the lobby's counts, which they change
			RES_V170_NotifyWakeUpReward notice = new RES_V170_NotifyWakeUpReward();
			notice.rewards.AddRange(user.wakeUpRewards);
			all.Add(notice);
			user.wakeUpRewards = null;
		}
		if (user.noviceGift == null)
			return all.ToArray();
		RES_NoviceRewardInfo gift = new RES_NoviceRewardInfo { rewardCount = (byte)user.noviceGift.Count };
		gift.rewardInfo.AddRange(user.noviceGift);
		all.Add(gift);
		return all.ToArray();
	}

	IMessage[] REQ_GetNoviceReward(REQ_GetNoviceReward req, User user)
	{
		if (user == null)
			return null;
		RES_GetNoviceReward res = new RES_GetNoviceReward();
		if (user.noviceGift == null)
		{
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_ALREADY_GET_NOVICE_REWARD;
			return new IMessage[] { res };
		}
		// Received once: each reward lands on the account, and the refreshes tell the client.
		List<IMessage> replies = new List<IMessage>();
		foreach (Reward reward in user.noviceGift)
			replies.Add(Grant(user, reward.rewardType, (int)reward.rewardAmount));
		res.rewardInfo.AddRange(user.noviceGift);
		res.rewardCount = (byte)res.rewardInfo.Count;
		user.noviceGift = null;
		replies.Add(res);
		return replies.ToArray();
	}

	// ---- the friends' tab of the mailbox: receive and send all ----

	IMessage[] REQ_V1_ReceivePresentInMailAllFriendBox(REQ_V1_ReceivePresentInMailAllFriendBox req, User user)
	{
		if (user == null)
			return null;
		List<IMessage> replies = new List<IMessage>();
		RES_V1_ReceivePresentInMailAllFriendBox res = new RES_V1_ReceivePresentInMailAllFriendBox();
		foreach (MAILINFO_V220 mail in user.mail.FindAll(m => Tab(m) == 0))
		{
			if (mail.nMailType == (int)MailType.MT_HEART && !TakeMailHeart(user, mail))
				continue;   // past the day's hearts from mail it stays, as the client's list keeps it
			user.mail.Remove(mail);
			res.listMailRewardData.Add(new MailRewardData { nRewardType = mail.nRewardType, nRewardAmount = (int)mail.nRewardAmount, strFriendMid = mail.strFriendMid, nMailType = mail.nMailType });
			if (mail.nMailType == (int)MailType.MT_HEART)
				replies.Add(Grant(user, CommonRewardType.CRT_HEART, (int)mail.nRewardAmount));
			else if (user.friends.Contains(mail.playerNum) && !Today(user.heartsGiven, mail.playerNum))
			{
				// A friend's request is answered with a heart, once a friend a day, as a heart sent from the list.
				user.heartsGiven[mail.playerNum] = TodaysDate();
				FriendMail(user, usersByNo[mail.playerNum], MailType.MT_HEART, 1);
			}
		}
		replies.Add(res);
		return replies.ToArray();
	}

	// ---- friend points: the oven (a friend-point gacha) ----

	public const int OvenPrice = 100, OvenOpensADay = 5;
	// The oven's prizes (reward, amount, weight): one is drawn by weight on each open.
	static readonly (CommonRewardType type, int amount, int weight)[] OvenPrizes =
		{ (CommonRewardType.CRT_HAMMER, 1, 40), (CommonRewardType.CRT_HEART, 1, 30), (CommonRewardType.CRT_FRIEND_COIN, 50, 20), (CommonRewardType.CRT_RUBY, 5, 10) };
	readonly Random ovenDice = new Random();

	static int OvenOpensToday(User user)
	{
		if (user.ovenDay != TodaysDate())
			(user.ovenDay, user.ovenOpens) = (TodaysDate(), 0);
		return user.ovenOpens;
	}

	IMessage[] REQ_V120_TreasureBoxOpenEnableInfo(REQ_V120_TreasureBoxOpenEnableInfo req, User user)
	{
		if (user == null)
			return null;
		return new IMessage[] { new RES_V120_TreasureBoxOpenEnableInfo { nOpenPrice = OvenPrice, nDiscountedOpenPrice = OvenPrice, openCount = OvenOpensADay, openNum = (short)OvenOpensToday(user) } };
	}

	IMessage[] REQ_V120_TreasureBoxOpen(REQ_V120_TreasureBoxOpen req, User user)
	{
		if (user == null)
			return null;
		RES_V120_TreasureBoxOpen res = new RES_V120_TreasureBoxOpen();
		if (OvenOpensToday(user) >= OvenOpensADay)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_OPEN_TREASURE_BOX_LIMIT;
		else if (user.friendCoins < OvenPrice)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_COIN;
		if (res.nErrCode != 0)
			return new IMessage[] { res };
		// The coins are paid, a prize is drawn and lands on the account.
		user.ovenOpens++;
		List<IMessage> replies = new List<IMessage> { Grant(user, CommonRewardType.CRT_FRIEND_COIN, -OvenPrice) };
		var prize = OvenPrize(user, replies);
		res.nRewardType = prize.type;
		res.nRewardAmount = (ushort)prize.amount;
		res.nRuby = (uint)user.rubies;
		res.nFriendsCoin = (uint)user.friendCoins;
		replies.Add(res);
		return replies.ToArray();
	}

	// An open's prize, drawn by weight, lands on the account (its refresh among the replies) and is recorded.
	(CommonRewardType type, int amount) OvenPrize(User user, List<IMessage> replies)
	{
		int roll = ovenDice.Next(Array.ConvertAll(OvenPrizes, p => p.weight).Sum());
		var prize = Array.Find(OvenPrizes, p => (roll -= p.weight) < 0);
		replies.Add(Grant(user, prize.type, prize.amount));
		user.ovenPrizes.Add((prize.type, prize.amount));
		return (prize.type, prize.amount);
	}

	// ---- the first payment's reward ----

	// What the first paid ruby pack brings besides its rubies.
	static readonly (CommonRewardType type, uint amount)[] FirstPaymentRewards =
		{ (CommonRewardType.CRT_RUBY, 60), (CommonRewardType.CRT_HAMMER, 2), (CommonRewardType.CRT_BOMB_TRIGGER, 2), (CommonRewardType.CRT_REFRESH, 2), (CommonRewardType.CRT_FRIEND_COIN, 500) };

	IMessage[] REQ_FirstPaymentRewardInfo(REQ_FirstPaymentRewardInfo req, User user)
	{
		if (user == null)
			return null;
		// It can be received once a payment was made: only the billing SDK pays an order, and none here was paid.
		RES_FirstPaymentRewardInfo res = new RES_FirstPaymentRewardInfo { isGet = false, canGet = false, rewardCount = (byte)FirstPaymentRewards.Length };
		foreach (var reward in FirstPaymentRewards)
			res.rewardInfo.Add(new Reward { rewardType = reward.type, rewardAmount = reward.amount });
		return new IMessage[] { res };
	}

	// ---- the month card (VIP gift) ----

	IMessage[] REQ_VipGiftInfo(REQ_VipGiftInfo req, User user)
	{
		if (user == null)
			return null;
		// The card is bought with real money, through the billing SDK: never paid here, so no days are left and none received.
		RES_VipGiftInfo res = new RES_VipGiftInfo { hasPay = false, residueTime = 0, hasReceive = false, everyRewardData = new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = 10 } };
		res.packsDatalst.Add(new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = 300 });
		res.lstCount = (byte)res.packsDatalst.Count;
		return new IMessage[] { res };
	}

	// ---- the one-yuan gift and the ruby sale: real-money goods, paid only through the billing SDK ----

	static readonly (CommonRewardType type, uint amount)[] OneYuanRewards = { (CommonRewardType.CRT_RUBY, 10), (CommonRewardType.CRT_HAMMER, 2), (CommonRewardType.CRT_BOMB_TRIGGER, 2) };

	// Never received here: it is bought through the billing SDK, and no order here was paid.
	static RES_OneYuanBuyInfo OneYuanInfo()
	{
		RES_OneYuanBuyInfo res = new RES_OneYuanBuyInfo { isReceive = false, rewardCount = (byte)OneYuanRewards.Length };
		foreach (var reward in OneYuanRewards)
			res.rewardInfo.Add(new Reward { rewardType = reward.type, rewardAmount = reward.amount });
		return res;
	}

	IMessage[] REQ_OneYuanBuyInfo(REQ_OneYuanBuyInfo req, User user)
	{
		return user == null ? null : new IMessage[] { OneYuanInfo() };
	}

	IMessage[] REQ_RubyPromotionPopup(REQ_RubyPromotionPopup req, User user)
	{
		if (user == null)
			return null;
		// A sale mail in the box opens its sale (type 1): the ruby packs, 20 % off with a fifth more rubies, until the mail
		// expires; anything else is no sale (type 0).
		MAILINFO_V220 mail = user.mail.Find(m => m.nMailID == req.messageSequence && m.nMailType == (int)MailType.MT_RUBY_PROMOTION);
		RES_RubyPromotionPopup res = new RES_RubyPromotionPopup();
		if (req.promotionPopupType != 1 || mail == null)
			return new IMessage[] { res };
		res.promotionPopupType = 1;
		res.expireDate = mail.mailTime + mail.remainTime;
		uint no = 1;
		foreach (var goods in RubyGoods)
		{
			ushort bonus = (ushort)(goods.rubies / 5);
			res.rubyGoods.Add(new RUBYGOODS { productId = no.ToString(), nGoodsNo = no++, nGoodsAmount = goods.rubies + bonus, nBonusItemCount = bonus, nGoodsPriceUSD = goods.yuan * 0.8, nGoodsDiscountRatio = 8, isGoodsDiscount = true, strGoodsName = goods.rubies.ToString() });
		}
		return new IMessage[] { res };
	}
}
