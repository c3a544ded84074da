// Stand-in for the game's server: the replies to the client's requests, computed from the request and a small
// in-memory state (users by uid with hearts, coins, rubies, items and stage progress). A request is answered by the
// method named after its type; one with no such method gets no reply (the client shows its data-sync error).
using System;
using System.Collections.Generic;
using System.Reflection;
using RENVIVIA;

public class Replies
{
	public class User
	{
		public long userNo;
		public string uid;
		public string name;
		public string iconUrl;
		public int hearts = MaxHearts;
		public int friendCoins = 100;
		public int rubies = 10;
		public Dictionary<CommonRewardType, int> items = new Dictionary<CommonRewardType, int>();
		public Dictionary<short, byte> medals = new Dictionary<short, byte>();   // cleared level -> medals
		public short lastUnlockStage = 1;
	}

	public const int MaxHearts = 5;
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

	static long Now()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	// ---- version and login ----

	IMessage[] REQ_GetReviewVersionUrl(REQ_GetReviewVersionUrl req, User user)
	{
		// An empty url keeps the client on this server.
		return new IMessage[] { new RES_GetReviewVersionUrl { url = string.Empty } };
	}

	IMessage[] REQ_GetVersionStatus(REQ_GetVersionStatus req, User user)
	{
		return new IMessage[] { new RES_GetVersionStatus { versionStatus = 0, versionUpdateUrl = string.Empty } };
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
		}
		res.nUserNo = user.userNo;
		res.strMid = uid;
		res.name = user.name;
		res.iconUrl = user.iconUrl;
		res.isNewUser = isNew;
		res.hasModify = false;
		res.nLastUnlockStage = user.lastUnlockStage;
		return new IMessage[] { res };
	}

	IMessage[] REQ_SyncLoginData(REQ_SyncLoginData req, User user)
	{
		if (user == null)
			return null;
		RES_UserInven inven = new RES_UserInven();
		foreach (KeyValuePair<CommonRewardType, int> item in user.items)
			inven.rewardDic[item.Key] = new Reward { rewardType = item.Key, rewardAmount = (uint)item.Value };
		return new IMessage[]
		{
			inven,
			new RES_RefreshFriendCoin { friendCoin = user.friendCoins },
			new RES_RefreshRuby { ruby = user.rubies },
			new RES_TimeSync { serverTimeStamp = Now() },
			new RES_SyncLoginData(),
		};
	}

	IMessage[] REQ_GetConnectedUrl_V236(REQ_GetConnectedUrl_V236 req, User user)
	{
		// url is the version of the resource pack (intro_<url>.mul), luaVersion that of the scripts (scripts_<v>.mul).
		return new IMessage[] { new RES_GetConnectedUrl_V236 { url = CdnVersion, luaVersion = LuaVersion, sharePoorUrl = string.Empty } };
	}

	IMessage[] REQ_V236_ActivityInfo(REQ_V236_ActivityInfo req, User user)
	{
		return new IMessage[] { new RES_V236_ActivityInfo() };
	}

	IMessage[] REQ_ServerTime(REQ_ServerTime req, User user)
	{
		return new IMessage[] { new RES_ServerTime { serverTime = Now() } };
	}
}
