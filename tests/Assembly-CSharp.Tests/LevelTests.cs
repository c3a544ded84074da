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
	static Stage StartLevel(Game game)
	{
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isLoaded
			&& StageControl.instance._isCharged && !StageControl.instance._stage.preView && !StageControl.instance._stage.isBusy, 120));
		return StageControl.instance._stage;
	}

	static string PathOf(BaseHold hold)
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
	static (BaseHold, BaseHold) FindSwap(Stage stage, Func<int, bool> wanted)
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
}
