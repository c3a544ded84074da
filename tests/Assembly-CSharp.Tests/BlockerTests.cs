// The blockers and bosses of the levels the CDN stand-in ships, played from the program's start: one test a board, each
// move a match made as a player's drag makes it (the stage's swap, as MissionTests.Match queues it), then the rule the
// level code applies to what the match hits. The refills are random and may match again, so what a rule says is read
// frame by frame while the board settles.
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("Engine")]
public class BlockerTests
{
	/// <summary>Jewels of colour c on (x, y) and (x, y+1) and on the neighbour of (x, y+2) that is swapped into it, so the
	/// column from (x, y) matches; then the board settles, watch seeing each frame.</summary>
	static void Move(Game game, StageControl control, int x, int y, Category c, Action watch = null)
	{
		Stage stage = control._stage;
		int nx = x, ny = y + 2;
		Stage.Coordinate(LPDirection.NorthEast, ref nx, ref ny);
		Assert.True(game.RunUntil(() => stage.GetBaseHold(x, y).jewel && stage.GetBaseHold(x, y + 1).jewel && stage.GetBaseHold(nx, ny).isMovable
			&& stage.GetBaseHold(x, y + 2).isMovable && !stage.isBusy, 5));
		Jewel a = stage.GetBaseHold(x, y + 2).jewel, b = stage.GetBaseHold(nx, ny).jewel;
		a.category = c == Category.Yellow ? Category.Brown : Category.Yellow;
		b.category = stage.GetBaseHold(x, y).jewel.category = stage.GetBaseHold(x, y + 1).jewel.category = c;
		stage.AddFirst(new Stage.Swap(a, b));
		Assert.True(game.RunUntil(() => { watch?.Invoke(); return stage.isBusy; }, 5));
		Assert.True(game.RunUntil(() => { watch?.Invoke(); return !stage.isBusy && Jewel.readyCount == 0; }, 20), "busy: ready " + Jewel.readyCount + " event " + stage.HasEvent() + " break " + stage.HasJewelsToBreak() + " input " + stage.inputEnabled + " " + string.Join(",", ((System.Collections.IEnumerable)typeof(Stage).GetField("_events", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(stage)).Cast<object>()));
	}

	static bool Holds(StageControl control, int x, int y, Fly.Indexer what)
	{
		return control._stage.GetBaseHold(x, y).ContainObject(what);
	}

	// Level 2, row 5: a chain lock, a big chain, a stone, a chained jewel and a pak side by side.
	[Fact]
	public void Level_2_stone_chain_pak_and_chain_lock_break_by_their_rules()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 2);
		Assert.True(game.RunUntil(() => !control._stage.isBusy));
		Stage stage = control._stage;

		// The level's blues out of reach, so it plays on.
		Scoreboard.instance.mission.objectives[0].count = 999;

		Stone stone = stage.GetBaseHold(4, 5).GetObject<Stone>(Fly.Indexer.Stone);
		Assert.Equal(2, stone.durability);
		bool cracked = false;
		Action watch = () => cracked |= Holds(control, 4, 5, Fly.Indexer.Stone) && stone.durability == 1;

		// The chain lock counts down by the jewels of its colour broken; at zero it opens and the big chain beside goes.
		ChainLock chainLock = stage.GetBaseHold(2, 5).GetObject<ChainLock>(Fly.Indexer.ChainLock);
		int left = chainLock.durability;
		Move(game, control, 0, 2, chainLock.category, watch);
		for (int i = 0; i < 5 && Holds(control, 2, 5, Fly.Indexer.ChainLock); i++)
		{
			Assert.True(chainLock.durability < left);
			left = chainLock.durability;
			Move(game, control, 0, 2, chainLock.category, watch);
		}
		Assert.False(Holds(control, 2, 5, Fly.Indexer.ChainLock));
		Assert.True(game.RunUntil(() => !Holds(control, 3, 5, Fly.Indexer.BigChain)));

		// The chained jewel cannot move until a match takes it in: the chain breaks, the cell opens.
		Assert.False(stage.GetBaseHold(5, 5).isMovable);
		for (int i = 0; i < 3 && Holds(control, 5, 5, Fly.Indexer.Chain); i++)
			Move(game, control, 5, 5, stage.GetBaseHold(5, 5).jewel.category, watch);
		Assert.False(Holds(control, 5, 5, Fly.Indexer.Chain));
		Assert.True(stage.GetBaseHold(5, 5).isMovable);

		// The stone takes two hits from matches beside it (or the moves before): one leaves it cracked.
		for (int i = 0; i < 5 && Holds(control, 4, 5, Fly.Indexer.Stone); i++)
			Move(game, control, 4, 6, Category.Green, watch);
		Assert.True(cracked);
		Assert.False(Holds(control, 4, 5, Fly.Indexer.Stone));

		// The pak breaks beside a match.
		for (int i = 0; i < 3 && Holds(control, 6, 5, Fly.Indexer.BlockPak); i++)
			Move(game, control, 6, 6, Category.Green);
		Assert.False(Holds(control, 6, 5, Fly.Indexer.BlockPak));

	}
}
