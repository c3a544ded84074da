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

	// A first start left to run: each picture's animation calls SplashOnFinish as it ends, so the pictures go by (the first
	// six on Screen1, which the seventh hides) and the login follows to the user agreement with no skip; a tap on the
	// cartoon plays the picture showing five times as fast (each picture's end sets the speed back).
	[Fact]
	public void TheFirstStartsCartoonGoesByToTheLoginWithNoSkipAndATapSpeedsIt()
	{
		const string Cartoon = "UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon/";
		using Game game = new Game();
		game.Start();
		Assert.True(game.RunUntil(() => Program.Shown(Cartoon + "Screen1/frame1") != null));
		Assert.True(Game.Click(Cartoon + "back"));
		int tapped = Time.frameCount;
		Assert.True(game.RunUntil(() => Program.Shown(Cartoon + "Screen1/frame2") != null));
		tapped = Time.frameCount - tapped;
		int untapped = Time.frameCount;
		Assert.True(game.RunUntil(() => Program.Shown(Cartoon + "Screen1/frame3") != null));
		untapped = Time.frameCount - untapped;
		Assert.InRange(tapped, untapped / 5 - 2, untapped / 5 + 2);

		Assert.True(game.RunUntil(() => Program.Shown(Cartoon + "Screen2/frame10") != null && Program.Shown(Cartoon + "Screen1") == null));
		Assert.True(game.RunUntil(() => Program.Shown("UI_Popup/Camera_UI/UIControl/Anchor/UserAgreementPopup") != null));
		Assert.Null(Program.Shown(Cartoon + "skipButton"));
	}
}
