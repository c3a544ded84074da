// Stand-ins for the Java side of the other Android SDKs the game names: Unity's player class
// (com.unity3d.player.UnityPlayer, its currentActivity), another channel's login and billing
// (com.melmevik.common.sdk.LemonLoginUtil / MobilePayUtil), the WeChat share helper
// (com.melmevik.xiaoxiongaixiaochu.wx.WXUtil: installed, each share kept and answered as shared, the text copied kept), local notifications and push
// (com.example.linepopaosnotification.LPAOSNotifcation) and the ads offerwall
// (com.linecorp.ads.sdk.android.unity.Plugin). Written from their callers in src/. Login answers with the
// channel SDK's account, billing answers unpaid (PayResultCode; only a test may set it otherwise), local
// notifications keep (and log) what is reserved until it is cancelled, the rest keeps what it is given or does nothing.
using System.Collections.Generic;
using System.Text.Json;

namespace JavaStandIns
{
	public class UnityPlayerActivity
	{
	}

	public class UnityPlayer
	{
		public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
	}

	public class LemonLoginUtil
	{
		static LemonLoginUtil s_instance;
		string handler;

		public static LemonLoginUtil instance()
		{
			return s_instance ?? (s_instance = new LemonLoginUtil());
		}

		public void SetUnityHandler(string objName)
		{
			handler = objName;
		}

		public void login()
		{
			var answer = new Dictionary<string, string> { { "user_id", RalroroUnionActivity.Uid }, { "sign", RalroroUnionActivity.Token } };
			JavaSide.UnitySendMessage(handler, "onLoginSucess", JsonSerializer.Serialize(answer));
		}
	}

	public class MobilePayUtil
	{
		// The code a purchase answers with; the stand-in answers unpaid.
		public static int PayResultCode = -1;

		static MobilePayUtil s_instance;
		string handler;

		public static MobilePayUtil instance()
		{
			return s_instance ?? (s_instance = new MobilePayUtil());
		}

		public void SetUnityHandler(string objName)
		{
			handler = objName;
		}

		public void pay(string code, int money, long orderId)
		{
			var answer = new Dictionary<string, string> { { "result", "unpaid" }, { "code", PayResultCode.ToString() } };
			JavaSide.UnitySendMessage(handler, "onPayResult", JsonSerializer.Serialize(answer));
		}
	}

	public class WXUtil
	{
		static WXUtil s_instance;
		string handler;
		string appId;

		public static WXUtil getInstance()
		{
			return s_instance ?? (s_instance = new WXUtil());
		}

		public void SetUnityHandler(string objName)
		{
			handler = objName;
		}

		public void RegWX(string id)
		{
			appId = id;
		}

		// The WeChat app stands installed; each image share asked for (scene "0" a friend, "1" the moments, the image's
		// name) is kept, in order, and answered as shared (code 0) to the game's handler object.
		public static readonly List<string[]> Shares = new List<string[]>();

		public bool isWXAppInstalledAndSupported()
		{
			return true;
		}

		public bool hasSimCard()
		{
			return false;
		}

		public void shareImageToWX(string scene, string image)
		{
			Shares.Add(new[] { scene, image });
			JavaSide.UnitySendMessage(handler, "shareResult", "0");
		}
		// The clipboard: the text last copied.
		public static string Clipboard;
		public void copy(string text) { Clipboard = text; }
	}

	public class LPAOSNotifcation
	{
		static LPAOSNotifcation s_instance;
		// id -> (seconds from the reservation, title: message)
		public readonly Dictionary<int, (int seconds, string text)> scheduled = new Dictionary<int, (int, string)>();
		string xgAccount;
		string xgTag;

		public static LPAOSNotifcation instance()
		{
			return s_instance ?? (s_instance = new LPAOSNotifcation());
		}

		public void sendLocalNotification(object activity, int id, string title, string message, int time)
		{
			scheduled[id] = (time, title + ": " + message);
			System.Console.WriteLine("[Notification] reserved " + id + " in " + time + " s: " + title + ": " + message);
		}

		public void cancelLocalNotification(object activity, int id)
		{
			if (scheduled.Remove(id))
				System.Console.WriteLine("[Notification] cancelled " + id);
		}

		public void cancelAllNotification(object activity)
		{
			scheduled.Clear();
			System.Console.WriteLine("[Notification] cancelled all");
		}

		public string getMacAddress(object activity)
		{
			return "02:00:00:00:00:00";
		}

		public void XGInit(object activity) { }

		public void SetXGTag(object activity, string tag)
		{
			xgTag = tag;
		}

		public void SetXGAccount(object activity, string account)
		{
			xgAccount = account;
		}
	}

	public class LineAdsPlugin
	{
		public static void openOfferwall(object activity, string securityKey, string applicationId, string userId, string pubId) { }
		public static void requestInstall(object activity, string securityKey, string applicationId, string userId) { }
		public static void requestAction(object activity, string securityKey, string applicationId, string userId, string action) { }
	}
}
