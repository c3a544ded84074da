using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void CorpLogoLoadsTheLoginScene()
	{
		// A first start: no saved data, and the game server is asked for on this machine, where none answers.
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:9/");
		Engine.Reset();
		Program.Start();
		for (int i = 0; i < 120; i++)
			Engine.Frame();

		Assert.Null(UnityEngine.Object.FindObjectOfType<CorpLogo>());
		Assert.NotNull(Intro.instance);
		// InitLoginScene set the loading messages and started the Common scene's load.
		Assert.Equal("text_verifying_en", Intro.instance._verifying.spriteName);
		Assert.Equal("Common", LPCommon._curScene);
	}
}
