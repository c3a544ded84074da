using Xunit;
using UnityEngine;

public class ServerTests
{
	[Fact]
	public void AFirstStartLogsInAndReachesTheLobby()
	{
		// A first start on this machine: no saved data; the game server and the CDN are the stand-in.
		using Game game = new Game();
		game.StartToLobby();

		// Logged in: the client holds the number the server gave its new account.
		Assert.NotNull(game.server.replies.GetUser(LPCommon.instance.user._number));
		// The resource pack came from the CDN: its language table is loaded, and the lobby is ready.
		Assert.True(NetworkProxy.instance.storage.getIsAllResDownloaded());
		Assert.Equal("Player", Localization.Get("lb_default_name"));
		Assert.True(NewLobbyControl.instance.isAllReady);
		// Intro ran the downloaded hot-fix script (main.lua): its Lua behaviour renamed its object.
		Assert.NotNull(GameObject.Find("HotFixStatus v1"));

		// A new player is on level 1 with hearts: the lobby starts the tutorial level, the Stage scene builds its board, and
		// the server charges the play's start; play begins once the level's mission popup has gone.
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded
			&& StageControl.instance._isCharged && !StageControl.instance._stage.preView, 120));
	}
}
