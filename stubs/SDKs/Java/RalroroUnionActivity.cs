// Stand-in for the Java side of the channel (union) SDK, com.ralroro.longtuunionplatform.RalroroUnionActivity:
// sign-in, billing, account, share. Written from its callers in src/ (TelbeRoSDKUtil, LTShareSDKUtil).
// It answers to the game objects those wrappers create ("TelbeRoSDKUtil"): on start-up the SDK reports a
// successful init; login shows the sign-in view, where the account below signs in a second later (the game
// waits for it with only its background up; a start that finds the account stored checks its version
// meanwhile, and that check logs in only if the sign-in came first, so an answer within its round trips
// would log in twice); pay answers unpaid (PayResultCode, which only a test may set to the success code 11);
// the bind view binds the account; the exit check answers that the SDK has no exit dialog; a WeChat share is
// kept and answered as shared. The other calls do nothing.
using System.Collections.Generic;
using System.Text.Json;

namespace JavaStandIns
{
	public class RalroroUnionActivity
	{
		const string GameObjectName = "TelbeRoSDKUtil";

		// The account the sign-in answers with.
		public static string Uid = "1";
		public static string Token = "t";
		public static string ChannelId = "0";
		public static string GameId = "1";

		// The code a purchase answers with; anything but 11 is unpaid.
		public static int PayResultCode = -1;

		static RalroroUnionActivity s_instance;

		public static RalroroUnionActivity getInstance()
		{
			if (s_instance == null)
			{
				s_instance = new RalroroUnionActivity();
				Send("onLTInitSuccessResult", Json("msg", "true", "channelID", ChannelId));
				Send("onInitResult", Json("code", "0", "msg", "true"));
			}
			return s_instance;
		}

		public static bool IsSupportShare()
		{
			return false;
		}

		static void Send(string method, string json)
		{
			JavaSide.UnitySendMessage(GameObjectName, method, json);
		}

		static string Json(params string[] pairs)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>();
			for (int i = 0; i + 1 < pairs.Length; i += 2)
				dict[pairs[i]] = pairs[i + 1];
			return JsonSerializer.Serialize(dict);
		}

		// The time the sign-in view stands before the account is signed in, on the engine clock.
		const float SignInSeconds = 1;

		public void login()
		{
			JavaSide.UnitySendMessage(GameObjectName, "onLoginSuccess", Json("uid", Uid, "token", Token, "channelid", ChannelId, "gameid", GameId), SignInSeconds);
		}

		public void pay(string json)
		{
			Send("onPayCallback", Json("code", PayResultCode.ToString(), "msg", PayResultCode == 11 ? "paid" : "unpaid"));
		}

		public void loginout()
		{
			Send("onLogoutCallback", Json("code", "0", "msg", "logout"));
		}

		public void TelbeRoSDKIsLTExitGame()
		{
			Send("onIsLTExitGame", Json("isLTExitGame", "false"));
		}

		// Whether the account is bound: the bind view binds it (a player binds there) and answers so a second later
		// (engine clock).
		public static bool Bound;

		public bool getBind()
		{
			return Bound;
		}

		public void ltUnioSdkBindbindview()
		{
			Bound = true;
			JavaSide.UnitySendMessage(GameObjectName, "onLTBindGame", Json("isBind", "true"), SignInSeconds);
		}

		public void setRoleInfo(string json) { }
		public void exitGame() { }
		public void userCenter() { }
		public void showFloatWindow(bool show) { }
		public void PlatformBreakpoint(string eventType) { }
		public void ltUnioSdkShowNoViewBind(string name, string password, bool isLogin) { }
		public void APKBreakUp() { }
		public void APKMerge() { }

		public void TCshareToFriend(string title, string desc, string targetUrl, string imageUrl) { }
		public void TCShareToQzone(string title, string desc, string targetUrl, string imageUrl) { }

		// The WeChat shares asked for (where, title, description, link, image), in order; each is shared and answered
		// as done to the share helper's object.
		public static readonly List<string[]> WXShares = new List<string[]>();

		public void WXshareToFriend(string title, string desc, string targetUrl, string imageUrl)
		{
			WXShare("friend", title, desc, targetUrl, imageUrl);
		}

		public void WXshareToMoments(string title, string desc, string targetUrl, string imageUrl)
		{
			WXShare("moments", title, desc, targetUrl, imageUrl);
		}

		static void WXShare(params string[] share)
		{
			WXShares.Add(share);
			JavaSide.UnitySendMessage("LTShareSDKUtil", "WXonShareResult", Json("code", "0", "msg", "shared"));
		}
		public void SharePool_QRCode(string json) { }
		public void SharePool(string json) { }
	}
}
