// Level 1 played from the program's start against the server stand-in: the host's drag makes the moves through the
// Stage's own input, events and turn flow, and the HUD, the board and the server show what they computed.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LevelTests
{
	// A new player's first start: the lobby goes on into tutorial level 1, played once its mission popup has gone.
	internal static Stage StartLevel(Game game)
	{
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded
			&& StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy, 120));
		return StageControl.instance._stage;
	}

	internal static string PathOf(BaseHold hold)
	{
		return "Game/_stage/_anchor/line[" + hold.posX + "]/Base[" + hold.posX + "][" + hold.posY + "]";
	}

	static Category At(Stage stage, int x, int y)
	{
		if (x < 0 || y < 0 || x >= stage.baseholds.Length || y >= stage.baseholds[x].Length)
			return Category.None;
		Jewel jewel = stage.baseholds[x][y].jewel;
		return jewel != null && jewel.hyperCategory == HyperCategory.Normal && jewel.equipment == Equipment.None ? jewel.category : Category.None;
	}

	// The longest run of the colour at (x, y) through it along one of the board's three axes.
	static int Run(Stage stage, int x, int y)
	{
		Category c = At(stage, x, y);
		int best = 0;
		foreach (var axis in new[] { (LPDirection.North, LPDirection.South), (LPDirection.NorthEast, LPDirection.SouthWest), (LPDirection.NorthWest, LPDirection.SouthEast) })
		{
			int n = 1;
			foreach (LPDirection dir in new[] { axis.Item1, axis.Item2 })
				for (int i = x, j = y; ; n++)
				{
					Stage.Coordinate(dir, ref i, ref j);
					if (c > Category.Lime || At(stage, i, j) != c)
						break;
				}
			best = Math.Max(best, n);
		}
		return c > Category.Lime ? 0 : best;
	}

	// A swap of two plain neighbours whose longest line after the swap is as the test wants, read off the board as a
	// player reads the screen.
	internal static (BaseHold, BaseHold) FindSwap(Stage stage, Func<int, bool> wanted)
	{
		foreach (BaseHold a in stage.baseholds.SelectMany(line => line))
			foreach (LPDirection dir in new[] { LPDirection.North, LPDirection.NorthEast, LPDirection.SouthEast })
			{
				int x = a.posX, y = a.posY;
				Stage.Coordinate(dir, ref x, ref y);
				if (At(stage, a.posX, a.posY) > Category.Lime || At(stage, x, y) > Category.Lime || At(stage, a.posX, a.posY) == At(stage, x, y))
					continue;
				BaseHold b = stage.baseholds[x][y];
				(a.jewel.category, b.jewel.category) = (b.jewel.category, a.jewel.category);
				int run = Math.Max(Run(stage, a.posX, a.posY), Run(stage, x, y));
				(a.jewel.category, b.jewel.category) = (b.jewel.category, a.jewel.category);
				if (wanted(run))
					return (a, b);
			}
		return (null, null);
	}

	[Fact]
	public void ASwapThatLinesUpThreeClearsThemAndCostsATurn()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		int turn = StageControl.instance.turn;
		var (a, b) = FindSwap(stage, run => run == 3);
		Assert.NotNull(a);

		Program.Drag(PathOf(a), PathOf(b));
		// A turn taken, shown on the HUD; the line cleared (the score up) and the board refilled, whether or not the
		// falls that follow reach the goal.
		Assert.True(game.RunUntil(() => StageControl.instance.turn != turn));
		Assert.Equal(turn - 1, StageControl.instance.turn);
		Assert.True(game.RunUntil(() => !stage.isBusy || stage.isFinished));
		Assert.Equal(StageControl.instance.turn.ToString(), GameObject.Find("Game/GameUI/Background/_turn").GetComponent<SpriteText>().Text);
		Assert.True(Scoreboard.instance.score > 0);
		Assert.All(stage.baseholds.SelectMany(line => line).Where(h => h.isMap), h => Assert.NotNull(h.jewel));
	}

	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";

	// The last turn played with the goal out of its reach: the turns run out without a clear.
	internal static void RunOutOfTurns(Game game, Stage stage)
	{
		PlayLastTurn(stage);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ContinuePopup>()));
	}

	internal static void PlayLastTurn(Stage stage)
	{
		StageControl.instance.turn = 1;
		((GoalScore)Scoreboard.instance.mission).dest = int.MaxValue;
		var (a, b) = FindSwap(stage, run => run == 3);
		Program.Drag(PathOf(a), PathOf(b));
	}

	[Fact]
	public void RunningOutOfTurnsOffersMovesForRubiesAndBuyingThemContinuesPlay()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		int rubies = user.rubies;
		RunOutOfTurns(game, stage);

		Assert.True(Game.Click(Popups + "ContinuePopup/_buttonContinue"));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay")));
		Assert.True(game.RunUntil(() => StageControl.instance.turn == 5 && !stage.isBusy));
		Assert.Equal(rubies - (int)Replies.ContinuePrice, user.rubies);
		Assert.Equal(user.rubies, LPCommon.instance.ruby);
	}

	[Fact]
	public void WithTooFewRubiesTheGameRefusesTheMovesAndSendsThePlayerToTheShop()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		user.rubies = LPCommon.instance.ruby = (int)Replies.ContinuePrice - 1;
		RunOutOfTurns(game, stage);

		Assert.True(Game.Click(Popups + "ContinuePopup/_buttonContinue"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LPCommonDialog>()));
		Assert.Equal(Localization.Get("lb_gotorubyshop_tips"), GameObject.Find(Popups + "LPCommonDialog/_message").GetComponent<UILabel>().text);
		Assert.True(Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Deny"));
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<LPCommonDialog>() && !NetworkController.isWaitingForResponse));
		Assert.Equal((int)Replies.ContinuePrice - 1, user.rubies);
		Assert.Equal(0, StageControl.instance.turn);
		Assert.True(PopupManager.instance.IsPopupShown<ContinuePopup>());
	}

	[Fact]
	public void StoppingAtTheContinueOfferFailsTheLevel()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		RunOutOfTurns(game, stage);

		Assert.True(Game.Click(Popups + "ContinuePopup/_buttonStop"));
		// The failure result is sent and shown: no medal recorded, the heart the start took not given back.
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>()));
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		Assert.False(user.medals.ContainsKey(1));
		Assert.Equal(Replies.MaxHearts - 1, user.hearts);
	}

	// A level past the tutorial, started from the lobby's map: its last move played short of its goal (level 3's six
	// jelly), stopping at the continue offer fails it, and the failure result goes back to the lobby.
	[Fact]
	public void ALevelStartedFromTheLobbyRunsOutOfMovesAndItsFailureGoesBackToTheLobby()
	{
		using Game game = new Game();
		Stage stage = StartFromLobby(game, 3);
		Assert.Equal(MissionType.JellyClear, Scoreboard.instance.missionType);
		StageControl.instance.turn = 1;
		// The board's colours set apart, but for a line of three that a swap at the top of the right column makes: its match
		// is the only one, and its falls and refills stay in that column above the jelly (a random board's cascades took
		// all six jelly and cleared the level, about one run in 60).
		BlockerTests.ColourApart(stage.baseholds.SelectMany(line => line));
		BaseHold upper = stage.baseholds[8][9], lower = stage.baseholds[8][8];
		stage.baseholds[8][6].jewel.category = stage.baseholds[8][7].jewel.category = upper.jewel.category = Category.Green;
		lower.jewel.category = Category.Yellow;
		Program.Drag(PathOf(upper), PathOf(lower));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ContinuePopup>()));

		Assert.True(Game.Click(Popups + "ContinuePopup/_buttonStop"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>() && !NetworkController.isWaitingForResponse));
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.False(user.medals.ContainsKey(3));
		Assert.Equal(Replies.MaxHearts - 1, user.hearts);
		UIButton close = PopupManager.instance.GetPopup<LevelResultPopup>()._closeButton;
		Assert.True(game.RunUntil(() => close.enabled));
		// A fail offers help where no skip is sold: the goal's help shows the level's goal (the jelly's) and closes.
		Assert.True(Game.Click(Popups + "LevelResultPopup/_anchorFail/_menualButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<GameHelpPopup>()));
		Assert.Equal(new[] { 2 }, LevelPopupTests.GoalsShown());
		Assert.True(Game.CloseTopPopup());
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<GameHelpPopup>()));
		Assert.True(Game.Click(Popups + "LevelResultPopup/_closeButton"));
		Assert.True(game.RunUntil(() => StageControl.instance == null && NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.Equal(3, LPCommon.instance.curLevel);
	}

	[Fact]
	public void ThePausePopupQuitsTheLevelForTheLobby()
	{
		using Game game = new Game();
		StartLevel(game);

		Assert.True(Game.Click("Game/GameUI/_pauseButton"));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "PausePopup/ExitButton")));
		Assert.True(game.RunUntil(() => StageControl.instance == null && NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.False(user.medals.ContainsKey(1));
		Assert.Equal(Replies.MaxHearts - 1, user.hearts);
	}

	// Broken jewels go back to the pool and come again as the refill's, with another colour: on each settled board a plain
	// jewel's sprite shows its colour's number (the tree's "3"), not the break animation it played before ("Bang").
	[Fact]
	public void OnASettledBoardEachPlainJewelShowsItsColour()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		((GoalScore)Scoreboard.instance.mission).dest = int.MaxValue;
		for (int move = 0; move < 6; move++)
		{
			var (a, b) = FindSwap(stage, run => run >= 3);
			Program.Drag(PathOf(a), PathOf(b));
			Assert.True(game.RunUntil(() => !stage.isBusy));
			foreach (Jewel jewel in stage.CollectJewels().Where(j => j.hyperCategory == HyperCategory.Normal && j.equipment == Equipment.None))
				Assert.Equal(((int)jewel.category).ToString(), jewel.sprite.GetCurAnim().name);
		}
	}

	[Fact]
	public void ASwapThatLinesUpNothingRollsBackAndCostsNoTurn()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		int turn = StageControl.instance.turn;
		var (a, b) = FindSwap(stage, run => run < 3);
		Category left = a.jewel.category, right = b.jewel.category;

		Program.Drag(PathOf(a), PathOf(b));
		Assert.True(game.RunUntil(() => !stage.isBusy));
		Assert.Equal(turn, StageControl.instance.turn);
		Assert.Equal(0, Scoreboard.instance.score);
		Assert.Equal((left, right), (a.jewel.category, b.jewel.category));
	}

	[Fact]
	public void FourInALineMakeASpecialThatFiresWhenMatched()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		// No line and no move anywhere, but for a swap that lines up four blues along column 4.
		foreach (BaseHold hold in stage.baseholds.SelectMany(line => line).Where(h => h.isMap && h.jewel != null))
			hold.jewel.category = (Category)((hold.posY + hold.posX % 2) % 5);
		foreach (var (i, j) in new[] { (4, 2), (4, 3), (4, 5), (5, 5) })
			stage.baseholds[i][j].jewel.category = Category.Blue;
		stage.baseholds[4][4].jewel.category = Category.White;

		Program.Drag(PathOf(stage.baseholds[5][5]), PathOf(stage.baseholds[4][4]));
		Assert.True(game.RunUntil(() => stage.baseholds.SelectMany(line => line).Any(h => h.jewel != null && h.jewel.IsHyper)));
		Jewel special = stage.baseholds.SelectMany(line => line).Select(h => h.jewel).First(j => j != null && j.IsHyper);
		// Its kind follows the swap's axis (north-east to south-west).
		Assert.Equal(HyperCategory.FourAsc, special.hyperCategory);
		Assert.True(game.RunUntil(() => !stage.isBusy));

		// A swap that lines the special up with two of its colour fires it: it breaks its line, and is gone.
		foreach (BaseHold hold in stage.baseholds.SelectMany(line => line).Where(h => h.isMap && h.jewel != null && !h.jewel.IsHyper))
			hold.jewel.category = (Category)((hold.posY + hold.posX % 2) % 5);
		int x = special.basehold.posX, y = special.basehold.posY, score = Scoreboard.instance.score;
		LPDirection along = y > 4 ? LPDirection.South : LPDirection.North;
		Stage.Coordinate(along, ref x, ref y);
		stage.baseholds[x][y].jewel.category = special.category;
		Stage.Coordinate(along, ref x, ref y);
		BaseHold third = stage.baseholds[x][y];
		Stage.Coordinate(x % 2 == 0 ? LPDirection.NorthEast : LPDirection.NorthWest, ref x, ref y);
		stage.baseholds[x][y].jewel.category = special.category;
		third.jewel.category = special.category == Category.Yellow ? Category.Brown : Category.Yellow;
		Program.Drag(PathOf(stage.baseholds[x][y]), PathOf(third));
		Assert.True(game.RunUntil(() => !stage.baseholds.SelectMany(line => line).Any(h => h.jewel == special)));
		Assert.True(game.RunUntil(() => !stage.isBusy || stage.isFinished));
		Assert.True(Scoreboard.instance.score > score + 60);
	}

	[Fact]
	public void ABoardWithNoMoveLeftIsShuffled()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		// Colours that step along each column and shift on odd ones: no swap lines up three.
		foreach (BaseHold hold in stage.baseholds.SelectMany(line => line).Where(h => h.isMap && h.jewel != null))
			hold.jewel.category = (Category)((hold.posY + hold.posX % 2) % 5);
		Assert.False(stage.hasValidMove);

		// The check a turn's end makes: the no-more-moves banner, then the shuffle, then play goes on.
		stage.CheckRefresh(stage.EnableStage);
		Assert.True(game.RunUntil(() => !stage.isBusy));
		Assert.True(stage.hasValidMove);
	}

	[Fact]
	public void ReachingTheGoalClearsTheLevelAndTheLobbyOpensTheNext()
	{
		using Game game = new Game();
		Stage stage = StartLevel(game);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		Win(game, stage);

		// The result is shown, its score counted up, and sent: medals and score recorded, the heart given back.
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>() && !NetworkController.isWaitingForResponse));
		Assert.True(game.RunUntil(() => GameObject.Find(Popups + "LevelResultPopup/_countScore").GetComponent<Counter>().text == Scoreboard.instance.score.ToString("N0")));
		Assert.True(user.medals[1] >= 1);
		Assert.Equal((uint)Scoreboard.instance.score, user.scores[1]);
		Assert.Equal(Replies.MaxHearts, user.hearts);

		// Through the loading scene back to the lobby, where level 2 is the current level.
		UIButton next = PopupManager.instance.GetPopup<LevelResultPopup>()._nextLevelButton;
		Assert.True(game.RunUntil(() => next.enabled && !NetworkController.isWaitingForResponse));
		Assert.True(Game.Click(Popups + "LevelResultPopup/_anchorClear/_nextLevelButton"));
		Assert.True(game.RunUntil(() => StageControl.instance == null && NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.Equal(2, LPCommon.instance.curLevel);

		// Three stars: the gold medal flies from level 1's button to the chapter list, and lands.
		Assert.Equal(3, user.medals[1]);
		GameObject goldFly = GameObject.Find("UI_HLobby/UIControl/Anchor/ChapterList/_showBtn/ChapterListGoldFly");
		Assert.NotNull(goldFly);
		GameObject fly = goldFly.transform.Find("_fly").gameObject;
		Assert.True(game.RunUntil(() => fly.activeInHierarchy));
		Assert.True(game.RunUntil(() => !fly.activeInHierarchy));
	}

	// The board's colours set apart, a column's two blocks (rows below 5, the rest) a colour each and no two neighbours
	// alike across columns, but for column 4's two cells at the blocks' edge exchanged: the move that puts them back lines
	// up runs of three to five in every column at once. It reaches the goal, and the specials its runs of four and five
	// make go off in party time, which then spends the turns left: three stars on every run, not a random board's luck.
	internal static void Win(Game game, Stage stage)
	{
		foreach (BaseHold hold in stage.baseholds.SelectMany(line => line).Where(h => h.isMap && h.jewel != null))
			hold.jewel.category = (Category)((hold.posX + (hold.posY < 5 ? 0 : 2)) % 5);
		BaseHold upper = stage.baseholds[4][5], lower = stage.baseholds[4][4];
		(upper.jewel.category, lower.jewel.category) = (lower.jewel.category, upper.jewel.category);
		Program.Drag(PathOf(upper), PathOf(lower));
		Assert.True(game.RunUntil(() => stage.isFinished));
	}

	// Level n played from the lobby's map, the levels before it gold on the account: its button, its start popup's play,
	// and the board settled once its mission popup has gone.
	internal static Stage StartFromLobby(Game game, int n)
	{
		game.StartToLobby(account => { for (short level = 1; level < n; level++) account.medals[level] = 3; });
		Assert.True(Game.Click(LobbyTests.LevelButton(n)));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.True(Game.Click(Popups + "LevelStartPopup/PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded && StageControl.instance._isCharged
			&& !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy && !PopupManager.instance.IsPopupShown<MissionPopup>(), 120));
		return StageControl.instance._stage;
	}
}
