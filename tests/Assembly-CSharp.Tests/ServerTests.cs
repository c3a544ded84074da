using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class ServerTests : IDisposable
{
	// The downloaded scripts run in the game's one Lua state, which lives as long as the process: this program start, and
	// the next one in this process, get a new one, as a new process would.
	public ServerTests() { Dispose(); }

	public void Dispose()
	{
		typeof(HotFixEngine).GetField("mInst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	[Fact]
	public void AFirstStartLogsInAndReachesTheLobby()
	{
		// A first start on this machine: no saved data; the game server and the CDN are the stand-in, on a free loopback port.
		using GameServer server = GameServer.Start(0);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.url);
		Environment.SetEnvironmentVariable("GAME_CDN_URL", server.url + "cdn");
		Engine.Reset();
		Program.Start();

		bool skipped = false, agreed = false;

		Stopwatch clock = Stopwatch.StartNew();
		while (!(NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady) && clock.Elapsed.TotalSeconds < 60)
		{
			// The player skips the first start's cartoon and agrees to the user agreement once each is on the screen,
			// clicking as the host's click does.
			skipped = skipped || Click("UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/skipButton");
			agreed = agreed || Click("UI_Popup/Camera_UI/UIControl/Anchor/UserAgreementPopup/OkButton");
			Engine.Frame();
			Thread.Sleep(1);
		}

		// Logged in: the client holds the number the server gave its new account.
		Assert.NotNull(server.replies.GetUser(LPCommon.instance.user._number));
		// The resource pack came from the CDN: its language table is loaded, and the lobby is ready.
		Assert.True(NetworkProxy.instance.storage.getIsAllResDownloaded());
		Assert.Equal("Player", Localization.Get("lb_default_name"));
		Assert.True(NewLobbyControl.instance.isAllReady);
		// Intro ran the downloaded hot-fix script (main.lua): its Lua behaviour renamed its object.
		Assert.NotNull(GameObject.Find("HotFixStatus v1"));

		// A new player is on level 1 with hearts: the lobby starts the tutorial level, the Stage scene builds its board, and
		// the server charges the play's start; play begins once the level's mission popup has gone.
		while (!(StageControl.instance != null && StageControl.instance._isLoaded && StageControl.instance._isCharged
			&& !StageControl.instance._stage.preView) && clock.Elapsed.TotalSeconds < 120)
		{
			Engine.Frame();
			Thread.Sleep(1);
		}
		Assert.True(StageControl.instance._isLoaded);
		Assert.True(StageControl.instance._isCharged);
		Assert.False(StageControl.instance._stage.preView);
	}

	static bool Click(string path)
	{
		GameObject button = GameObject.Find(path);
		button?.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return button != null;
	}
}
