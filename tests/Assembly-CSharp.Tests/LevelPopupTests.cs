// The popups of a level played from the program's start on the server stand-in, clicked as the host clicks them: the pause
// popup's restart and music switch, the clear's restart and the goal's help from the HUD.
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LevelPopupTests
{
	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";

	// The goals GameHelpPopup shows, by their places in its _missionItem.
	internal static int[] GoalsShown()
	{
		return Enumerable.Range(0, 11).Where(i => GameObject.Find(Popups + "GameHelpPopup/missionItem" + i) != null).ToArray();
	}

	// The level's start popup again, in the level (the server's reply to REQ_PlayLevelMain), and its play: a new board of
	// the same level, its turns and score from the start.
	static void PlayAgain(Game game)
	{
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.Equal(1, LPCommon.instance.startGameInfo.mapID);
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance.turn == 20 && Scoreboard.instance.score == 0
			&& StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy, 120));
	}

	[Fact]
	public void ThePausePopupRestartsTheLevelAndItsMusicSwitchStaysOff()
	{
		using Game game = new Game();
		Stage stage = LevelTests.StartLevel(game);
		((GoalScore)Scoreboard.instance.mission).dest = int.MaxValue;
		var (a, b) = LevelTests.FindSwap(stage, run => run == 3);
		Program.Drag(LevelTests.PathOf(a), LevelTests.PathOf(b));
		Assert.True(game.RunUntil(() => StageControl.instance.turn == 19 && !stage.isBusy));

		Assert.True(Game.Click("Game/GameUI/_pauseButton"));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "PausePopup/RestartButton")));
		PlayAgain(game);

		// Music off: the switch shows it off, now and at the next pause.
		Assert.True(Game.Click("Game/GameUI/_pauseButton"));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "PausePopup/_BGMOn")));
		Assert.NotNull(GameObject.Find(Popups + "PausePopup/_BGMOff"));
		Assert.Equal(0f, Speaker.instance.MusicVolume);
		Assert.True(Game.Click(Popups + "PausePopup/ContinueButton"));
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "PausePopup") == null && !StageControl.instance._stage.isBusy));
		Assert.True(Game.Click("Game/GameUI/_pauseButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<PausePopup>()));
		Assert.NotNull(GameObject.Find(Popups + "PausePopup/_BGMOff"));
		Assert.Null(GameObject.Find(Popups + "PausePopup/_BGMOn"));
	}

	// The result's buttons sit under the anchor of its outcome: after a clear the fail's retry and help take no click, after
	// a fail the clear's next and restart take none, and the fail's retry opens the level's start popup again.
	[Fact]
	public void AClearsRestartButtonPlaysTheLevelAgain()
	{
		using Game game = new Game();
		Stage stage = LevelTests.StartLevel(game);
		((GoalScore)Scoreboard.instance.mission).dest = 1;
		var (a, b) = LevelTests.FindSwap(stage, run => run == 3);
		Program.Drag(LevelTests.PathOf(a), LevelTests.PathOf(b));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>() && !NetworkController.isWaitingForResponse));
		UIButton restart = PopupManager.instance.GetPopup<LevelResultPopup>()._restartLevelButton;
		Assert.True(game.RunUntil(() => restart.enabled));
		Assert.False(Game.Click(Popups + "LevelResultPopup/_anchorFail/_retryLevelButton"));
		Assert.False(Game.Click(Popups + "LevelResultPopup/_anchorFail/_menualButton"));

		Assert.True(Game.Click(Popups + "LevelResultPopup/_anchorClear/_restartLevelButton"));
		PlayAgain(game);

		LevelTests.RunOutOfTurns(game, StageControl.instance._stage);
		Assert.True(Game.Click(Popups + "ContinuePopup/_buttonStop"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>() && !NetworkController.isWaitingForResponse));
		LevelResultPopup result = PopupManager.instance.GetPopup<LevelResultPopup>();
		Assert.True(game.RunUntil(() => result._retryLevelButton.enabled));
		Assert.Same(result._anchorFail, result._retryLevelButton.transform.parent.gameObject);
		Assert.False(Game.Click(Popups + "LevelResultPopup/_anchorClear/_nextLevelButton"));
		Assert.False(Game.Click(Popups + "LevelResultPopup/_anchorClear/_restartLevelButton"));
		Assert.True(Game.Click(Popups + "LevelResultPopup/_anchorFail/_retryLevelButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.Equal(1, LPCommon.instance.startGameInfo.mapID);
	}

	// The HUD's goal help on level 3 (JellyClear): its goal shown, then closed, and play goes on.
	[Fact]
	public void TheHudsHowToClearShowsTheLevelsGoalAndPlayGoesOn()
	{
		using Game game = new Game();
		Stage stage = LevelTests.StartFromLobby(game, 3);

		Assert.True(Game.Click("Game/GameUI/Background/_howToClearButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<GameHelpPopup>()));
		Assert.Equal(new[] { 2 }, GoalsShown());
		Assert.True(Game.CloseTopPopup());
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<GameHelpPopup>()));

		int turn = StageControl.instance.turn;
		var (a, b) = LevelTests.FindSwap(stage, run => run == 3);
		Program.Drag(LevelTests.PathOf(a), LevelTests.PathOf(b));
		Assert.True(game.RunUntil(() => StageControl.instance.turn == turn - 1));
	}
}
