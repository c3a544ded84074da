// Runs the program as a player would: the server stand-in on a free loopback port, a fresh data folder, the host's own
// start, frames until what the player waits for is on the screen, and clicks as the host's click sends them.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public sealed class Game : IDisposable
{
	public readonly GameServer server = GameServer.Start(0);
	public readonly string dataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	public Game()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.url);
		Environment.SetEnvironmentVariable("GAME_CDN_URL", server.url + "cdn");
	}

	/// <summary>A program start on this data folder. What the game keeps in static fields lives as long as the process, so
	/// each start gets it new, as a new process would: the Lua state, the local saves as loaded and their cleared flag, the functions opened, the
	/// beer park's flags and list, the common state and the signed-in account, the one-yuan gift's first reply, the requests
	/// waited for, the network state found and the items held (ItemDataManage keeps an item the server's login reply leaves out,
	/// so another start's count would stand).</summary>
	public void Start()
	{
		const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(HotFixEngine).GetField("mInst", Static).SetValue(null, null);
		typeof(LocalStorage).GetField("_inst", Static).SetValue(null, null);
		typeof(FuncOpenHelper).GetField("_ins", Static).SetValue(null, null);
		typeof(LPCommon).GetField("_instance", Static).SetValue(null, null);
		typeof(ItemDataManage).GetField("_instance", Static).SetValue(null, null);
		typeof(LPCommon).GetField("_user", Static).SetValue(null, new LPCommon.MyProfile());
		typeof(LPCommon).GetField("_thirdLoginId", Static).SetValue(null, null);
		typeof(LPCommon).GetField("_thirdLoginResult", Static).SetValue(null, false);
		TelbeRoSDKUtil.aosLogin = false;
		// Each test's account starts unbound (the sign-in SDK's bind view binds it).
		JavaStandIns.RalroroUnionActivity.Bound = false;
		typeof(LPCommon).GetField("_thirdBindResult", Static).SetValue(null, false);
		LPCommon.isClearData = false;
		// The beer park's process and panel flags: a start begins with the map shown, not the park; and no park list yet
		// (a list left by another start would show its levels open until the server's arrives).
		LPCommon._advanceProcessState = LPCommon._advancePanelIsShow = false;
		typeof(BeerParkController).GetField("msg", Static).SetValue(null, null);
		LPCommon.isLoginOneYuanRES = false;   // the one-yuan gift's first reply after a login opens no popup
		NetworkController.waitingCount = 0;
		typeof(NetworkProxy).GetField("_isWeakNetWork", Static).SetValue(null, false);
		typeof(NetworkProxy).GetField("_isReconnect", Static).SetValue(null, false);
		Engine.Reset();
		Program.Start();
	}

	/// <summary>Starts the program and plays the login (skipping the first start's cartoon, agreeing to the user agreement
	/// once each shows) until the lobby is ready; account, if given, sets the server's account once the login made it.</summary>
	public void StartToLobby(Action<Replies.User> account = null)
	{
		Start();
		bool skipped = false, agreed = false;
		Assert.True(RunUntil(() =>
		{
			if (account != null && LPCommon.instance != null && server.replies.GetUser(LPCommon.instance.user._number) is Replies.User user)
			{
				account(user);
				account = null;
			}
			skipped = skipped || Click("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/skipButton");
			agreed = agreed || Click("UI_Popup/Camera_UI/UIControl/Anchor/UserAgreementPopup/OkButton");
			return NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady;
		}));
	}

	/// <summary>Runs frames until the condition holds (true) or the time is up (false); the server answers in real time.</summary>
	public bool RunUntil(Func<bool> condition, double seconds = 60)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!condition())
		{
			if (clock.Elapsed.TotalSeconds > seconds)
				return false;
			Engine.Frame();
			Thread.Sleep(1);
		}
		return true;
	}

	/// <summary>The host's click on the object at the path, as the host finds it (Name#N: the N-th of that name); false where
	/// the screen shows none there or its button is disabled.</summary>
	public static bool Click(string path)
	{
		return Program.Click(Program.Shown(path));
	}

	/// <summary>The host's click on the close button of the popup on top, its CloseButton or ClosePopupButton as the host's
	/// button table wires it; false where the top popup shows neither.</summary>
	public static bool CloseTopPopup()
	{
		LPCommonPopup top = PopupManager.instance.GetTop();
		string popup = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/" + top?.name + "/";
		return top != null && (Click(popup + "CloseButton") || Click(popup + "ClosePopupButton"));
	}

	public void Dispose()
	{
		typeof(HotFixEngine).GetField("mInst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		LPCommon.isClearData = false;
		Replies.clockShift = 0;
		server.Dispose();
	}
}
