// Stand-in for the game's server: the replies to the client's requests, computed from the request and a small
// in-memory state (users by uid with hearts, coins, rubies, items and stage progress). A request is answered by the
// method named after its type; one with no such method gets no reply (the client shows its data-sync error).
using System;
using System.Collections.Generic;
using System.Reflection;
using RENVIVIA;

public partial class Replies
{
	public class User
	{
		public long userNo;
		public string uid;
		public string name;
		public int nameChanges;   // settings (Replies.Settings.cs): how often the account's name was changed
		public string iconUrl;
		public int hearts = MaxHearts;
		public int friendCoins = 100;
		public int rubies = 10;
		public Dictionary<CommonRewardType, int> items = new Dictionary<CommonRewardType, int>();
		public Dictionary<short, byte> medals = new Dictionary<short, byte>();   // cleared level -> medals
		public short lastUnlockStage = 1;
		public long nextHeartAt;   // ms; when below MaxHearts, the time the next heart comes back
		public List<MAILINFO_V220> mail = new List<MAILINFO_V220>();   // mail (Replies.Shop.cs): the gifts in the mailbox, not yet received
		public HashSet<string> usedCoupons = new HashSet<string>();   // coupons (Replies.Shop.cs): the coupon numbers this account has used
		public List<long> friends = new List<long>();   // friends (Replies.Shop.cs): the friends' user numbers
		public Dictionary<long, DateTime> heartsGiven = new Dictionary<long, DateTime>();   // friends (Replies.Shop.cs): friend -> the day a heart was last sent
		public Dictionary<long, DateTime> heartsAsked = new Dictionary<long, DateTime>();   // friends (Replies.Shop.cs): friend -> the day a heart was last asked for
		public List<long> friendRequests = new List<long>();   // friends (Replies.Shop.cs): who asked to be this account's friend

		/// <summary>Gives back the hearts that came back since the last look.</summary>
		public void RecoverHearts(long now)
		{
			if (hearts >= MaxHearts)
			{
				nextHeartAt = 0;
				return;
			}
			if (nextHeartAt == 0)
				nextHeartAt = now + HeartRecoverySecs * 1000L;
			while (hearts < MaxHearts && now >= nextHeartAt)
			{
				hearts++;
				nextHeartAt += HeartRecoverySecs * 1000L;
			}
			if (hearts >= MaxHearts)
				nextHeartAt = 0;
		}

		public long HeartRemainSecs(long now)
		{
			return nextHeartAt == 0 ? 0 : (nextHeartAt - now + 999) / 1000;
		}

		/// <summary>The next level to play: one past the highest cleared.</summary>
		public short CurrentLevel()
		{
			short level = 1;
			foreach (short cleared in medals.Keys)
				if (cleared >= level)
					level = (short)(cleared + 1);
			return level;
		}

		// Levels: the best score of each cleared level.
		public Dictionary<short, uint> scores = new Dictionary<short, uint>();
		public List<Reward> noviceGift;   // rewards (Replies.Shop.cs): the newbie gift waiting for this account (null: none, or received)
		public DateTime ovenDay;   // friend points (Replies.Shop.cs): the day of the friend-point oven's opens counted in ovenOpens
		public int ovenOpens;
		public List<(CommonRewardType type, int amount)> ovenPrizes = new List<(CommonRewardType, int)>();   // friend points (Replies.Shop.cs): what the oven gave
		public long inviter;   // invitations (Replies.Invite.cs): the account this one thanked as its inviter (0: none yet)
		public Dictionary<long, List<int>> inviteChests = new Dictionary<long, List<int>>();   // invitations (Replies.Invite.cs): invited friend -> the chests (values) received
		public DateTime shareDay;   // sharing (Replies.Invite.cs): the day the share's reward was last given
		public List<RENVIVIAFixedReward> wakeUpRewards;   // rewards (Replies.Shop.cs): a wake-up (welcome back) gift waiting for this account (null: none)
		public Dictionary<int, HashSet<long>> chapterHelpers = new Dictionary<int, HashSet<long>>();   // chapters (Replies.Chapter.cs): chapter (from 1) -> the friends who helped open it
		public Dictionary<long, DateTime> chapterHelpAsked = new Dictionary<long, DateTime>();   // chapters (Replies.Chapter.cs): friend -> the day help with a chapter was last asked
	}

	public const int MaxHearts = 5;
	public const int HeartRecoverySecs = 30 * 60;
	// The map the CDN's StageInfo describes: chapters of LevelsPerChapter levels each, chapter n opening with KeysToOpen keys.
	public const int Chapters = 2;
	public const int LevelsPerChapter = 10;
	public const int KeysToOpen = 3;
	public const string CdnVersion = "1.0";
	public const string LuaVersion = "1";

	readonly object gate = new object();
	readonly Dictionary<string, User> usersByUid = new Dictionary<string, User>();
	readonly Dictionary<long, User> usersByNo = new Dictionary<long, User>();
	long nextUserNo = 100001;

	public User GetUser(long userNo)
	{
		lock (gate)
			return usersByNo.TryGetValue(userNo, out User user) ? user : null;
	}

	/// <summary>The replies to one request from the user with this number (0 before the login), or null.</summary>
	public IMessage[] Answer(IMessage request, long userNo)
	{
		MethodInfo method = GetType().GetMethod(request.GetType().Name, BindingFlags.Instance | BindingFlags.NonPublic);
		if (method == null)
			return null;
		lock (gate)
		{
			usersByNo.TryGetValue(userNo, out User user);
			return (IMessage[])method.Invoke(this, new object[] { request, user });
		}
	}

	/// <summary>Milliseconds the server's clock stands ahead of this machine's (a test sets it to play at another hour).</summary>
	public static long clockShift;

	static long Now()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + clockShift;
	}

	// ---- version and login ----

	IMessage[] REQ_GetReviewVersionUrl(REQ_GetReviewVersionUrl req, User user)
	{
		// An empty url keeps the client on this server.
		return new IMessage[] { new RES_GetReviewVersionUrl { url = string.Empty } };
	}

	IMessage[] REQ_GetVersionStatus(REQ_GetVersionStatus req, User user)
	{
		// Below the lowest version accepted (Replies.Account.cs), the client is sent to its update.
		return new IMessage[] { new RES_GetVersionStatus { versionStatus = (byte)(TooOld(req.version) ? 2 : 0), versionUpdateUrl = updateUrl } };
	}

	IMessage[] REQ_V120_UserVerify(REQ_V120_UserVerify req, User user)
	{
		// strMid is "uid|token" from the sign-in SDK; the uid names the account.
		string uid = string.IsNullOrEmpty(req.strMid) ? string.Empty : req.strMid.Split('|')[0];
		RES_V120_UserVerify res = new RES_V120_UserVerify();
		if (uid.Length == 0)
		{
			res.nErrCode = -1;
			return new IMessage[] { res };
		}
		bool isNew = !usersByUid.TryGetValue(uid, out user);
		if (isNew)
		{
			user = new User { userNo = nextUserNo++, uid = uid, name = req.strNick, iconUrl = req.iconUrl };
			usersByUid[uid] = user;
			usersByNo[user.userNo] = user;
			SendWelcomeLetter(user);   // Replies.Mail.cs
		}
		res.nUserNo = user.userNo;
		res.strMid = uid;
		res.name = user.name;
		res.iconUrl = user.iconUrl;
		res.isNewUser = isNew;
		res.hasModify = user.nameChanges > 0;
		res.nLastUnlockStage = user.lastUnlockStage;
		return new IMessage[] { res };
	}

	/// <summary>The account's whole inventory, as the login and the bag read it.</summary>
	static RES_UserInven UserInventory(User user)
	{
		RES_UserInven inven = new RES_UserInven();
		AddItems(inven.rewardDic, user);
		return inven;
	}

	/// <summary>Each of the account's items as a reward, as both inventory messages carry them.</summary>
	static void AddItems(Dictionary<CommonRewardType, Reward> rewards, User user)
	{
		foreach (KeyValuePair<CommonRewardType, int> item in user.items)
			rewards[item.Key] = new Reward { rewardType = item.Key, rewardAmount = (uint)item.Value };
	}

	IMessage[] REQ_SyncLoginData(REQ_SyncLoginData req, User user)
	{
		if (user == null)
			return null;
		List<IMessage> replies = LoginStamp(user);   // Replies.Events.cs: the day's login stamp, given before the account's values below are read
		replies.AddRange(new IMessage[]
		{
			UserInventory(user),
			new RES_RefreshFriendCoin { friendCoin = user.friendCoins },
			new RES_RefreshRuby { ruby = user.rubies },
			new RES_TimeSync { serverTimeStamp = Now() },
			OneYuanInfo(),   // the one-yuan gift's state comes with the login (Replies.Shop.cs)
			new RES_SyncLoginData(),
		});
		return replies.ToArray();
	}

	IMessage[] REQ_GetConnectedUrl_V236(REQ_GetConnectedUrl_V236 req, User user)
	{
		// url is the version of the resource pack (intro_<url>.mul), luaVersion that of the scripts (scripts_<v>.mul).
		return new IMessage[] { new RES_GetConnectedUrl_V236 { url = CdnVersion, luaVersion = LuaVersion, sharePoorUrl = string.Empty } };
	}

	IMessage[] REQ_V236_ActivityInfo(REQ_V236_ActivityInfo req, User user)
	{
		return new IMessage[] { Activities(user) };   // Replies.Events.cs
	}

	IMessage[] REQ_ServerTime(REQ_ServerTime req, User user)
	{
		return new IMessage[] { new RES_ServerTime { serverTime = Now() } };
	}

	// ---- the lobby ----

	IMessage[] REQ_NoviceGuide(REQ_NoviceGuide req, User user)
	{
		// The newbie funnel: the step is only logged.
		Console.WriteLine("[GameServer] newbie " + req.userNo + " " + req.position + " " + req.action);
		return new IMessage[] { new RES_NoviceGuide { error = 0 } };
	}

	IMessage[] REQ_UserStageLobbyInfo_v244(REQ_UserStageLobbyInfo_v244 req, User user)
	{
		if (user == null)
			return null;
		long now = Now();
		user.RecoverHearts(now);
		RES_UserStageLobbyInfo_v244 lobby = new RES_UserStageLobbyInfo_v244();
		lobby.nCurrentLevel = user.CurrentLevel();
		lobby.nCurrentStage = (short)((lobby.nCurrentLevel - 1) / LevelsPerChapter + 1);
		lobby.nLastUnlockStage = user.lastUnlockStage;
		foreach (KeyValuePair<short, byte> level in user.medals)
			lobby.levelPlayInfo[level.Key] = new LEVEL_PLAYINFO { nLevel = level.Key, nMedals = level.Value };
		lobby.oUserMoneyInfo = new USER_MONEYINFO { nRuby = user.rubies, nHeart = (short)user.hearts, nRestoreHeartTime = (short)user.HeartRemainSecs(now), nFriendsCoin = user.friendCoins };
		lobby.cdnVersion = CdnVersion;
		lobby.cdnDesc = string.Empty;
		lobby.clientVersion = string.Empty;
		lobby.functionList.AddRange(Functions());
		lobby.friendsLevelList = FriendsOnLevels(user);       // Replies.PhotosAndTips.cs

		RES_StageOpenPriceInfo prices = new RES_StageOpenPriceInfo();
		for (ushort chapter = 2; chapter <= Chapters; chapter++)
		{
			STAGE_OPEN_PRICEINFO_LIST list = new STAGE_OPEN_PRICEINFO_LIST();
			list.stageOpenPrice.Add(new STAGE_OPEN_PRICEINFO { nMoneyType = (byte)ChapterUnlockRequirementType.KEY, nPrice = KeysToOpen });
			list.stageOpenPrice.Add(new STAGE_OPEN_PRICEINFO { nMoneyType = (byte)ChapterUnlockRequirementType.RUBY, nPrice = RubiesToOpen });   // Replies.Chapter.cs
			list.stageOpenPrice.Add(new STAGE_OPEN_PRICEINFO { nMoneyType = (byte)ChapterUnlockRequirementType.FRIEND_HELP, nPrice = HelpsToOpen });
			prices.mapStageOpenPrice[chapter] = list;
		}
		return WithNoviceGift(user, new IMessage[]   // the newbie gift, when one waits (Replies.Shop.cs)
		{
			new RES_MaxChapter { maxChapter = Chapters },
			AssetSync(user, now),
			TurntableState(),                                   // Replies.Functions.cs
			MapRewardStatus(user),                              // Replies.MapRewards.cs
			lobby,
			prices,
			new RES_V170_EventDataSync(),
		});
	}

	IMessage[] REQ_V190_AssetSync(REQ_V190_AssetSync req, User user)
	{
		return user == null ? null : new IMessage[] { AssetSync(user, Now()) };
	}

	RES_V190_AssetSync AssetSync(User user, long now)
	{
		user.RecoverHearts(now);
		return new RES_V190_AssetSync
		{
			heart = user.hearts,
			heartRemainSecs = user.HeartRemainSecs(now),
			normalMaxLevel = user.CurrentLevel() - 1,
			canSign = CanSign(user),                            // Replies.Functions.cs
			sprintRewardLastTime = SecondsToWeekEnd(),          // the sprint's week (Replies.Events.cs)
			sprintRewardCount = SprintsToTake(user),
			bShowInviteButton = true,                           // the map's invitation button (Replies.Invite.cs)
		};
	}

	IMessage[] REQ_OfflineDataSync(REQ_OfflineDataSync req, User user)
	{
		if (user == null)
			return new IMessage[] { new RES_OfflineDataSync { nErrorCode = -1 } };
		// The hearts the client counted while offline stand.
		user.hearts = Math.Clamp((int)req.heart, 0, MaxHearts);
		user.nextHeartAt = user.hearts < MaxHearts ? Now() + req.heartRemainSecs * 1000L : 0;
		ApplyOfflineLogs(user, req.lstUserLogs);
		return new IMessage[] { new RES_OfflineDataSync { nErrorCode = 0 } };
	}

	IMessage[] REQ_ShopPackages(REQ_ShopPackages req, User user)
	{
		// The month card: never bought here, as the billing stand-in answers every purchase unpaid.
		return new IMessage[] { new RES_ShopPackages { isPayment = false, isGetToday = false, isReceive = false, canReceive = false } };
	}

	// ---- a level ----

	IMessage[] REQ_ShopItemsList(REQ_ShopItemsList req, User user)
	{
		// The shop's item goods (Replies.Shop.cs): the shop's tab (category 9), or the same goods and the level's own
		// (Replies.Items2.cs) sold in a level (category 4) for the lists a level asks for (show type 2 at its start, 4 for an
		// item with none left), or the level start popup's (category 3) for its slots with none held (show type 3).
		RES_ShopItemsList res = new RES_ShopItemsList { stype = req.stype, showType = req.showType };
		res.shopItemList.AddRange(ShopItems(req.showType == 2 || req.showType == 4 ? 4 : req.showType == 3 ? 3 : 9));
		return new IMessage[] { res };
	}

	IMessage[] REQ_V180_LevelStart(REQ_V180_LevelStart req, User user)
	{
		if (user == null)
			return null;
		long now = Now();
		user.RecoverHearts(now);
		RES_V180_LevelStart res = new RES_V180_LevelStart { levelId = req.levelId, txId = now };
		if (user.hearts <= 0)
			res.resultCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_HEART;
		else
		{
			// Starting a level takes a heart; the time to the next one starts when the hearts drop below full.
			user.hearts--;
			user.RecoverHearts(now);
			res.equippedItemIdList.AddRange(req.equippedItemIdList);
		}
		return new IMessage[] { res, AssetSync(user, now) };
	}

	IMessage[] REQ_V1_PlayChargeHeartAndItem(REQ_V1_PlayChargeHeartAndItem req, User user)
	{
		if (user == null)
			return null;
		// The play starts: each item bought for it is used, and its count after use goes back; the heart went at level start.
		List<IMessage> replies = new List<IMessage>();
		foreach (CommonRewardType type in req.buyGameItemCodeList)
		{
			user.items.TryGetValue(type, out int count);
			if (count > 0)
				user.items[type] = --count;
			RES_RefreshInven inven = new RES_RefreshInven();
			inven.rewardDic.Add(type, new Reward { rewardType = type, rewardAmount = (uint)count });
			replies.Add(inven);
		}
		replies.Add(new RES_V1_PlayChargeHeartAndItem { nPlayLevel = req.nPlayLevel, nHeart = (short)user.hearts });
		return replies.ToArray();
	}
}
