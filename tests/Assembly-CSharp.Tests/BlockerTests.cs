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
			&& stage.GetBaseHold(x, y + 2).isMovable && !stage.isBusy));
		Jewel a = stage.GetBaseHold(x, y + 2).jewel, b = stage.GetBaseHold(nx, ny).jewel;
		a.category = c == Category.Yellow ? Category.Brown : Category.Yellow;
		b.category = stage.GetBaseHold(x, y).jewel.category = stage.GetBaseHold(x, y + 1).jewel.category = c;
		stage.AddFirst(new Stage.Swap(a, b));
		Assert.True(game.RunUntil(() => { watch?.Invoke(); return stage.isBusy; }));
		Assert.True(game.RunUntil(() => { watch?.Invoke(); return !stage.isBusy && Jewel.readyCount == 0 || stage.isFinished; }, 20), "busy: finished " + stage.isFinished + " turn " + control.turn + " bujang " + (bool)stage._bujang + " end " + typeof(Stage).GetField("_turnEndProcess", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null) + " ready " + Jewel.readyCount + " event " + stage.HasEvent() + " break " + stage.HasJewelsToBreak() + " input " + stage.inputEnabled + " " + string.Join(",", ((System.Collections.IEnumerable)typeof(Stage).GetField("_events", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(stage)).Cast<object>()));
	}

	/// <summary>Where a move's match lies beside a cell that target picks (none of the match's cells is one): the first
	/// column from the right where one can be made, and its cell that touches the target; one of the two cells that keep
	/// their jewels, else, where no such match can be made, the third.</summary>
	static (int x, int y, BaseHold touching) Beside(Game game, StageControl control, Func<BaseHold, bool> target)
	{
		Stage stage = control._stage;
		Assert.True(game.RunUntil(() => !stage.isBusy));
		for (int reach = 2; reach <= 3; reach++)
			for (int x = 8; x >= 0; x--)
				for (int y = 0; y + 2 < 11; y++)
				{
					BaseHold[] line = { stage.GetBaseHold(x, y), stage.GetBaseHold(x, y + 1), stage.GetBaseHold(x, y + 2) };
					if (!CanMove(stage, x, y) || line.Any(target))
						continue;
					BaseHold touching = line.Take(reach).FirstOrDefault(b => b.CollectNeighbors().Any(n => n && target(n)));
					if (touching)
						return (x, y, touching);
				}
		Assert.Fail("no move beside the target");
		return default;
	}

	/// <summary>The cells of Move's match from (x, y): its three, then the one whose jewel is swapped into the third.</summary>
	static BaseHold[] MoveCells(Stage stage, int x, int y)
	{
		int nx = x, ny = y + 2;
		Stage.Coordinate(LPDirection.NorthEast, ref nx, ref ny);
		return new[] { stage.GetBaseHold(x, y), stage.GetBaseHold(x, y + 1), stage.GetBaseHold(x, y + 2), stage.GetBaseHold(nx, ny) };
	}

	/// <summary>True when Move can make its match from (x, y): the three cells and the one swapped in hold jewels that move.</summary>
	static bool CanMove(Stage stage, int x, int y)
	{
		return MoveCells(stage, x, y).All(b => b && b.isMovable);
	}

	/// <summary>True when the jewels that Move's match takes from (x, y) hold no special, whose blast would reach further
	/// (the third cell's own jewel is swapped out).</summary>
	static bool Plain(Stage stage, int x, int y)
	{
		return MoveCells(stage, x, y).Where((b, i) => i != 2).All(b => !b.jewel.IsHyper);
	}

	/// <summary>A move whose match takes in the jewel (at the bottom or the middle of its line), if one can be made.</summary>
	static bool MoveThrough(Game game, StageControl control, Jewel jewel, Category c)
	{
		int x = jewel.basehold.posX, y = jewel.basehold.posY;
		for (int from = y; from >= y - 1; from--)
			if (from >= 0 && CanMove(control._stage, x, from))
			{
				Move(game, control, x, from, c);
				return true;
			}
		return false;
	}

	static void MoveBeside(Game game, StageControl control, Func<BaseHold, bool> target, Category c)
	{
		var (x, y, _) = Beside(game, control, target);
		Move(game, control, x, y, c);
	}

	static bool Holds(StageControl control, int x, int y, Fly.Indexer what)
	{
		return control._stage.GetBaseHold(x, y).ContainObject(what);
	}

	/// <summary>The board's cells.</summary>
	static List<BaseHold> Board(Stage stage)
	{
		return Enumerable.Range(0, 9).SelectMany(x => Enumerable.Range(0, 11).Select(y => stage.GetBaseHold(x, y))).Where(b => b).ToList();
	}

	/// <summary>Gives the jewels that move on these cells colours the level has none of, no two alike side by side (the hex
	/// grid's three-colouring), so that the only match among them is the one a move makes.</summary>
	internal static void ColourApart(IEnumerable<BaseHold> cells)
	{
		foreach (BaseHold b in cells.Where(b => b && b.isMovable))
			b.jewel.category = Category.Pink + ((b.posX - b.posY + (b.posX + 1) / 2) % 3 + 3) % 3;
	}

	// Level 2, row 5: a chain lock, a big chain, a stone, a chained jewel and a pak side by side.
	[Fact]
	public void Level_2_stone_chain_pak_and_chain_lock_break_by_their_rules()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 2);
		Stage stage = control._stage;

		// The level's goal out of reach, so it plays on.
		Scoreboard.instance.mission.objectives[0].count = 999;

		Stone stone = stage.GetBaseHold(4, 5).GetObject<Stone>(Fly.Indexer.Stone);
		Assert.Equal(2, stone.durability);
		Assert.False(stage.GetBaseHold(5, 5).isMovable);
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

		// The chained jewel cannot move until a match takes it in (or the moves before): the chain breaks, the cell opens.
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

	// Level 3: a row of jelly (one of two layers), honey and its pot, a snowflake.
	[Fact]
	public void Level_3_jelly_clears_under_a_match_and_honey_spreads_when_not_hit()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 3);
		Stage stage = control._stage;
		Func<int> honey = () => Enumerable.Range(0, 9).Sum(x => Enumerable.Range(0, 11).Count(y => Holds(control, x, y, Fly.Indexer.Honey)));

		// Honey spreads to a neighbour in a turn that does not hit it. The moves are away from it and from the jelly, and the
		// board's left part (the honey's, columns 0-5) holds colours the board has none of, no two alike side by side (the hex
		// grid's three-colouring), so the refills' own matches do not hit the honey (a hit stops that turn's spread) nor
		// clear the jelly and end the level.
		bool spread = false;
		for (int i = 0; i < 4 && !spread && !stage.isFinished; i++)
		{
			int before = honey();
			Assert.True(game.RunUntil(() => !stage.isBusy));
			ColourApart(Board(stage).Where(b => b.posX < 6));
			int x = new[] { 8, 6, 0, 2, 4 }.First(c => CanMove(stage, c, 1));
			Move(game, control, x, 1, i % 2 == 0 ? Category.White : Category.Blue);
			spread = honey() > before;
		}
		Assert.True(spread);

		// A match on jelly takes a layer: the jelly left drops.
		int jelly = BaseHold.jellyCount;
		Move(game, control, 3, 4, Category.Green);
		Assert.True(BaseHold.jellyCount < jelly);
	}

	// Level 5: two eggs and a bujang that wakes every third turn.
	[Fact]
	public void Level_5_eggs_crack_beside_a_match_and_the_bujang_devours_every_third_turn()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 5);
		Stage stage = control._stage;
		// The level's goal out of reach, so it plays on.
		Scoreboard.instance.mission.objectives[0].count = 999;
		Egg egg = stage.GetBaseHold(2, 5).GetObject<Egg>(Fly.Indexer.Egg);
		Assert.Equal(Egg.MAX_EGG_DURABILITY, egg.durability);

		MoveBeside(game, control, b => b.posX == 2 && b.posY == 5, Category.Green);
		Assert.InRange(egg.durability, 0, Egg.MAX_EGG_DURABILITY - 1);

		// The bujang counts its turns down by one a move; at none left it devours its neighbours and goes, and the next
		// turn another comes with the level's count.
		List<string> turns = new List<string>();
		for (int i = 0; i < 6; i++)
		{
			Move(game, control, 0, 1, i % 2 == 0 ? Category.White : Category.Blue);
			turns.Add(stage._bujang ? stage._bujang.GetObject<Bujang>(Fly.Indexer.Bujang).leftTurn.ToString() : "none");
		}
		int devoured = turns.IndexOf("0");
		Assert.InRange(devoured, 0, 3);
		for (int i = 1; i <= devoured; i++)
			Assert.Equal(int.Parse(turns[i - 1]) - 1, int.Parse(turns[i]));
		Assert.Equal("none", turns[devoured + 1]);
		Assert.Equal((control.bujangTurn - 1).ToString(), turns[devoured + 2]);
	}

	// Level 8: Roboot behind a soldier's shield.
	[Fact]
	public void Level_8_roboot_takes_no_damage_from_a_blast_while_the_shield_stands_then_is_beaten()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 8);
		Stage stage = control._stage;
		Func<BaseHold, bool> boss = b => b.fixtureCategory == FixtureCategory.Boss, shield = b => b.fixtureCategory == FixtureCategory.Shild;
		Assert.True(Shild.shildCount > 0);

		// A blast (an L special set off beside Roboot) hits it, but while the soldier's shield stands (made to hold for it,
		// then back to its two hits) no damage counts.
		Action blast = () =>
		{
			var (x, y, touching) = Beside(game, control, boss);
			touching.jewel.EquipHyper(HyperCategory.L);
			Move(game, control, x, y, Category.Green);
		};
		Shild soldier = stage.GetBaseHold(2, 3).shild;
		soldier.durability = 9;
		blast();
		Assert.True(Shild.shildCount > 0);
		Assert.Equal(1, Scoreboard.instance.mission.objectives[0].count);
		soldier.durability = 2;

		// The shield breaks after its hits from matches beside it; then a blast beats Roboot and the level is cleared.
		for (int i = 0; i < 6 && Shild.shildCount > 0 && !stage.isFinished; i++)
			MoveBeside(game, control, shield, Category.Green);
		Assert.Equal(0, Shild.shildCount);
		if (!stage.isFinished)   // unless the refills' own specials did
			blast();
		Assert.Equal(0, Scoreboard.instance.mission.objectives[0].count);
		Assert.True(game.RunUntil(() => stage.boss == null && stage.isFinished));
	}

	// Level 4: a conveyor of three cells, a wormhole's exit above its entrance.
	[Fact]
	public void Level_4_the_conveyor_moves_its_jewels_and_the_wormhole_carries_them()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 4);
		Stage stage = control._stage;

		BaseHold belt = Board(stage).First(b => b.isConveyor);
		BaseHold next = belt.GetObject<Conveyor>(Fly.Indexer.Conveyor).GetNextBaseHold();
		Jewel[] above = { stage.GetBaseHold(1, 8).jewel, stage.GetBaseHold(1, 9).jewel };

		// A move below the wormhole: at the turn's end the conveyor moves its jewel on, and the jewels above the wormhole's
		// exit (1, 7) fall through it and come out of its entrance (1, 5) below. Before each move the board takes colours
		// apart, so the move's match is the only one: neither jewel is taken on the way, and the jewel swapped out into
		// column 2 lines up nothing there (a match of its own drew the jewels above sideways, about one run in 20). A refill's
		// own match can move the belt's jewel before the conveyor does, so up to three moves are watched.
		bool moved = false, through = false;
		for (int i = 0; i < 3 && !(moved && through); i++)
		{
			Assert.True(game.RunUntil(() => !stage.isBusy));
			ColourApart(Board(stage));
			Jewel carried = belt.jewel;
			Move(game, control, 1, 2, Category.Green, () =>
			{
				moved |= carried.basehold == next;
				through |= above.Any(j => j.basehold && j.basehold.posX == 1 && j.basehold.posY < 5);
			});
		}
		Assert.True(moved);
		Assert.True(through);
	}

	// Level 6: coin, turn and chameleon jewels come with the refills.
	[Fact]
	public void Level_6_coin_and_turn_jewels_pay_when_matched_and_chameleons_change_colour()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 6);
		Stage stage = control._stage;
		// The goal out of reach, and the level's rare coin, turn and chameleon jewels made common.
		Scoreboard.instance.mission.objectives[0].count = 999;
		control.turnJewelRatio = 3000;
		control.coinJewelRatio = 10000;
		control.chameleonRatio = 10000;
		System.Reflection.FieldInfo jewelTurn = typeof(Jewel).GetField("_jewelTurn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		bool coinPaid = false, turnPaid = false, changed = false;
		for (int i = 0; i < 30 && !(coinPaid && turnPaid && changed); i++)
		{
			List<Jewel> jewels = stage.CollectJewels();
			Jewel coin = jewels.FirstOrDefault(j => j.equipment == Equipment.Coin), turn = jewels.FirstOrDefault(j => (int)jewelTurn.GetValue(j) > 0);
			Jewel chameleon = jewels.LastOrDefault(j => j.equipment == Equipment.Chameleon && j.basehold.posX > 1);
			Category colour = chameleon ? chameleon.category : Category.None;
			int coins = control.coin, turns = control.turn;
			if (!coinPaid && coin && MoveThrough(game, control, coin, Category.Green))
				coinPaid = control.coin > coins;
			else if (!turnPaid && turn && MoveThrough(game, control, turn, Category.Green))
				turnPaid = control.turn >= turns;   // the move's turn, given back and more
			else
				Move(game, control, 0, 1, i % 2 == 0 ? Category.White : Category.Blue);
			changed |= chameleon && chameleon.equipment == Equipment.Chameleon && chameleon.basehold && chameleon.category != colour;
		}
		Assert.True(coinPaid);
		Assert.True(turnPaid);
		Assert.True(changed);
	}

	// Level 7: a middle thief hidden under a ring of seven thief walls (one layer each), a small one under a single wall.
	[Fact]
	public void Level_7_a_thief_wall_breaks_under_a_match_or_blast_on_it_and_a_thief_is_found_once_none_is_left_over_it()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 7);
		Stage stage = control._stage;
		BaseHold small = stage.GetBaseHold(1, 7), middle = stage.GetBaseHold(4, 5);
		BaseHold[] ring = middle.CollectNeighbors().Where(b => b).Append(middle).ToArray();
		Func<ThiefCategory, int> left = t => Scoreboard.instance.mission.objectives.First(o => o.category == (int)t).count;
		Func<BaseHold, bool> wall = b => b.ContainObject(Fly.Indexer.ThiefWall);
		Assert.True(small.ContainObject(Fly.Indexer.ThiefC) && ring.All(b => wall(b) && b.ContainObject(Fly.Indexer.ThiefB)));

		// Each frame: a thief stays on all its cells (nothing moves it on a turn) and is found, its goal counted, exactly
		// when no wall is left over them.
		bool wrong = false;
		Jewel over = small.jewel;
		bool overBroken = false;
		Action watch = () =>
		{
			wrong |= (left(ThiefCategory.ThiefC) == 1) != wall(small) || (left(ThiefCategory.ThiefC) == 1 && !small.ContainObject(Fly.Indexer.ThiefC))
				|| (left(ThiefCategory.ThiefB) == 1) != ring.Any(wall) || (left(ThiefCategory.ThiefB) == 1 && !ring.All(b => b.ContainObject(Fly.Indexer.ThiefB)));
			overBroken |= small.jewel != over;
		};

		// A match beside a wall leaves it: only a break on its own cell takes a layer (the wall stays unless the jewel on
		// it went, by a refill's own match). Before each move up to the special's, the board takes colours apart, so the
		// refills' own matches do not break the ring's walls (all seven gone, the level was cleared before that move).
		var (x, y, _) = Beside(game, control, b => b == small);
		ColourApart(Board(stage));
		Move(game, control, x, y, Category.Green, watch);
		Assert.True(wall(small) || overBroken);

		// A match through the small thief's cell breaks its wall: the thief is found and taken off the board.
		for (int i = 0; i < 3 && wall(small); i++)
		{
			Assert.True(game.RunUntil(() => !stage.isBusy));
			ColourApart(Board(stage));
			Assert.True(MoveThrough(game, control, small.jewel, Category.Green));
		}
		Assert.True(game.RunUntil(() => !small.ContainObject(Fly.Indexer.ThiefC)));

		// An L special set off on the ring's centre: the match and the blast break the walls they reach; matches through
		// the ring's side columns break any left. The middle thief is found with the last one and the level is cleared.
		middle.jewel.EquipHyper(HyperCategory.L);
		Move(game, control, 4, 4, Category.Blue, watch);
		foreach (int column in new[] { 3, 5 })
			for (int i = 0; i < 3 && ring.Any(b => b.posX == column && wall(b)) && !stage.isFinished; i++)
				Move(game, control, column, 4, Category.Blue, watch);
		Assert.False(wrong);
		Assert.Equal(0, left(ThiefCategory.ThiefB));
		Assert.True(game.RunUntil(() => stage.isFinished && !ring.Any(b => b.ContainObject(Fly.Indexer.ThiefB))));
	}

	// Level 9: the Ninja, with no shield.
	[Fact]
	public void Level_9_the_ninja_takes_no_damage_from_a_match_beside_it_and_is_beaten_by_a_blast()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 9);
		Stage stage = control._stage;
		Func<BaseHold, bool> boss = b => b.fixtureCategory == FixtureCategory.Boss;
		Ninja ninja = Assert.IsType<Ninja>(stage.boss);
		UnityEngine.Animator animator = (UnityEngine.Animator)typeof(Ninja).GetField("_animator", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ninja);
		List<int> flags = new List<int>();
		bool special = false;
		Action watch = () =>
		{
			special |= stage.CollectJewels().Any(j => j.IsHyper);
			if (flags.Count == 0 || flags[flags.Count - 1] != animator.GetInteger("flag"))
				flags.Add(animator.GetInteger("flag"));
		};

		// A match beside it counts nothing (unless a refill's own special went off on the way).
		var (x, y, touching) = Beside(game, control, boss);
		Move(game, control, x, y, Category.Green, watch);
		if (!special)
			Assert.Equal(1, Scoreboard.instance.mission.objectives[0].count);

		// An L special set off beside it: the blast on its cell counts its two hits, it plays its damage (the animator's
		// flag 1), then its clear (2), and the stage removes it and the level is cleared.
		if (!stage.isFinished)
		{
			(x, y, touching) = Beside(game, control, boss);
			touching.jewel.EquipHyper(HyperCategory.L);
			Move(game, control, x, y, Category.Green, watch);
		}
		Assert.Equal(0, Scoreboard.instance.mission.objectives[0].count);
		Assert.True(game.RunUntil(() => { watch(); return stage.boss == null && stage.isFinished; }));
		Assert.InRange(flags.IndexOf(1), 0, flags.IndexOf(2));
	}

	// Level 3: a snowflake at one stage of its three above the jelly row.
	[Fact]
	public void Level_3_the_snowflake_freezes_each_turn_breaks_when_hit_and_spreads_when_hit_full()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 3);
		Stage stage = control._stage;
		BaseHold cell = stage.GetBaseHold(4, 7);
		SnowFlake flake = cell.GetObject<SnowFlake>(Fly.Indexer.SnowFlake);
		List<BaseHold> cells = Board(stage);
		Func<List<BaseHold>> flakes = () => cells.Where(b => b.ContainObject(Fly.Indexer.SnowFlake)).ToList();

		// A turn that does not hit it freezes it a stage; at the third it covers its cell's jewel. The moves are away from it
		// and set off no special, and the board holds colours the level has none of, no two alike side by side (the hex
		// grid's three-colouring), so neither a move nor the refills make a special or a match that hits it on the way.
		List<int> stages = new List<int> { flake.frozen };
		for (int i = 0; i < 3 && !flake.isFullFrozen; i++)
		{
			ColourApart(cells);
			var (x, y) = new[] { (0, 1), (2, 1), (6, 1), (0, 4), (6, 4) }.First(m => CanMove(stage, m.Item1, m.Item2) && Plain(stage, m.Item1, m.Item2));
			Move(game, control, x, y, i % 2 == 0 ? Category.White : Category.Blue);
			stages.Add(flake.frozen);
		}
		Assert.Equal(new[] { 1, 2, 3 }, stages);
		Assert.True(cell.jewel == null);

		// Hit when full (a match beside it), it cracks, and at the turn's end it goes and three other cells get a new flake
		// (at no stage), seen at once before the board's refills may hit them. Hit below full (by those refills' own matches
		// or by a match beside it, before it is full two turns later), a new flake breaks at once.
		bool cracked = false, broken = false;
		int spread = 0;
		HashSet<BaseHold> young = new HashSet<BaseHold>();
		Action watch = () =>
		{
			cracked |= cell.ContainObject(Fly.Indexer.SnowFlake) && flake.isDamaged;
			List<BaseHold> now = flakes().Where(b => b != cell).ToList();
			spread = Math.Max(spread, now.Count(b => b.GetObject<SnowFlake>(Fly.Indexer.SnowFlake).frozen == 0));
			broken |= young.Any(b => !now.Contains(b));
			young.UnionWith(now);
		};
		var (bx, by, _) = Beside(game, control, b => b == cell);
		Move(game, control, bx, by, Category.Green, watch);
		Assert.True(cracked);
		Assert.Equal(3, spread);
		Assert.False(cell.ContainObject(Fly.Indexer.SnowFlake));
		for (int i = 0; i < 2 && !broken; i++)
		{
			var (hx, hy, _) = Beside(game, control, b => young.Contains(b) && b.ContainObject(Fly.Indexer.SnowFlake));
			Move(game, control, hx, hy, Category.Green, watch);
		}
		Assert.True(broken);
	}

	// Level 10: a firefly and two suns; the Collect goal counts suns.
	[Fact]
	public void Level_10_the_firefly_charged_by_three_hits_makes_three_suns_that_count_when_matched()
	{
		using Game game = new Game();
		StageControl control = MissionTests.StartLevel(game, 10);
		Stage stage = control._stage;
		BaseHold firefly = stage.GetBaseHold(3, 6);
		Weather weather = firefly.GetObject<Weather>(Fly.Indexer.Weather);
		Func<Jewel, bool> isSun = j => j.equipment == Equipment.FireFlyLight && j.basehold && j.basehold.baseState == BaseHoldState.Normal;

		// The map's own sun, a jewel with the sun's equipment on a plain cell, counts when matched: by a line of three alone,
		// for a match that crosses another makes its special on the crossing, and one made on the sun takes its place.
		ColourApart(Board(stage));
		Assert.True(isSun(stage.GetBaseHold(2, 4).jewel) && MoveThrough(game, control, stage.GetBaseHold(2, 4).jewel, Category.Green));
		Assert.True(game.RunUntil(() => Scoreboard.instance.mission.objectives[0].countForDisplay > 0));

		// The suns on the board now (the map's other one) are not the firefly's, while they stay suns.
		HashSet<Jewel> before = new HashSet<Jewel>(stage.CollectJewels().Where(isSun)), suns = new HashSet<Jewel>();
		bool full = false, restarted = false;
		Action watch = () =>
		{
			before.RemoveWhere(j => !isSun(j));
			suns.UnionWith(stage.CollectJewels().Where(j => isSun(j) && !before.Contains(j)));
			full |= weather.isFullCharged;
			restarted |= full && weather.charge == 0;
		};

		// Each match beside it charges it (a refill's own match beside it too); at the third charge, at the turn's end,
		// it turns three jewels into suns and its charge starts again.
		for (int i = 0; i < 3 && !full; i++)
		{
			int charge = weather.charge;
			var (x, y, _) = Beside(game, control, b => b == firefly);
			Move(game, control, x, y, Category.Green, watch);
			Assert.True(full || weather.charge > charge);
		}
		Assert.True(game.RunUntil(() => { watch(); return restarted && suns.Count >= 3 && !stage.isBusy; }));

		// A sun matched flies to the goal, which counts it (a line of three alone, as above); where none can be matched (each
		// high on the board or beside its edge), one is hit beside a match, which breaks it as well.
		int collected = Scoreboard.instance.mission.objectives[0].countForDisplay;
		Func<Jewel, bool> theirs = j => j.equipment == Equipment.FireFlyLight && j.basehold;
		ColourApart(Board(stage));
		if (!suns.Any(j => theirs(j) && MoveThrough(game, control, j, Category.Green)))
			MoveBeside(game, control, b => b.jewel && suns.Contains(b.jewel) && theirs(b.jewel), Category.Green);
		Assert.True(game.RunUntil(() => Scoreboard.instance.mission.objectives[0].countForDisplay > collected));
	}

}
