// The levels the CDN stand-in ships, played from the program's start on the server stand-in: each is started by the
// request the level start popup sends, loads from the downloaded map data and runs its mission, blockers and boss by the
// level code's own rules.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MissionTests
{
	/// <summary>Plays the login to the first start's level 1, then starts level n as the level start popup does
	/// (REQ_V180_LevelStart) and waits until its board is built, its start charged and the board settled.</summary>
	public static StageControl StartLevel(Game game, int n, params CommonRewardType[] equipped)
	{
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView, 120));
		StageControl control = StageControl.instance;
		control._isCharged = false;
		NetworkController.instance.HttpAsyncCall(new REQ_V180_LevelStart { levelId = (short)n, equippedItemIdList = new List<CommonRewardType>(equipped) }, true);
		Assert.True(game.RunUntil(() => LPCommon.instance.startGameInfo.mapID == n && control._isLoaded && control._isCharged && !control._stage.preView && !control._stage.isBusy));
		return control;
	}

	/// <summary>The move a player's drag makes (Stage.PickRhs queues the swap): colour c on (x, y) and (x, y+1) and on the
	/// north-east neighbour of (x, y+2), which is swapped into (x, y+2), so the three cells of the column from (x, y) match.
	/// False when one of the four holds no jewel that moves.</summary>
	public static bool Match(Stage stage, int x, int y, Category c)
	{
		int nx = x, ny = y + 2;
		Stage.Coordinate(LPDirection.NorthEast, ref nx, ref ny);
		Jewel[] jewels = { stage.GetBaseHold(x, y + 2)?.jewel, stage.GetBaseHold(nx, ny)?.jewel, stage.GetBaseHold(x, y)?.jewel, stage.GetBaseHold(x, y + 1)?.jewel };
		foreach (Jewel jewel in jewels)
			if (!jewel || !jewel.IsMovable || !jewel.IsPickable || jewel.IsCupCake)
				return false;
		jewels[0].category = c == Category.Yellow ? Category.Brown : Category.Yellow;
		jewels[1].category = jewels[2].category = jewels[3].category = c;
		stage.AddFirst(new Stage.Swap(jewels[0], jewels[1]));
		return true;
	}

	/// <summary>What the HUD's goal shows: the jelly left, the eggs, thieves or boss hits left (counted at once), or the
	/// blocks, hypers, cakes or suns counted as each flies to the goal.</summary>
	static int Goal()
	{
		switch (Scoreboard.instance.missionType)
		{
			case MissionType.JellyClear:
				return BaseHold.jellyCount;
			case MissionType.EggClear:
			case MissionType.ThiefClear:
			case MissionType.BossClear:
				return Scoreboard.instance.mission.objectives.Sum(o => o.count);
			default:
				return Scoreboard.instance.mission.objectives.Sum(o => o.countForDisplay);
		}
	}

	/// <summary>Makes matches on the columns at the cells in turn until the level ends (true) or the moves are spent;
	/// after each move the board settles and the goal's count on the HUD is recorded.</summary>
	public static bool PlayUntilCleared(Game game, StageControl control, List<int> counts, params int[] cells)
	{
		Category[] colours = { Category.Blue, Category.Green, Category.White, Category.Brown };
		for (int i = 0; i < 30 && !control._stage.isFinished; i++)
		{
			Category colour = Scoreboard.instance.missionType == MissionType.BlockClear ? (Category)Scoreboard.instance.mission.objectives[0].category : colours[i % colours.Length];
			if (!Match(control._stage, cells[i * 2 % cells.Length], cells[(i * 2 + 1) % cells.Length], colour))
				continue;
			Assert.True(game.RunUntil(() => !control._stage.isBusy || control._stage.isFinished));
			game.RunUntil(() => Scoreboard.instance.capturingCount == 0, 5);
			counts.Add(Goal());
		}
		return control._stage.isFinished;
	}

	// Each mission is cleared by matches on its level's board: its goal on the HUD counts down (up, for a collect mission,
	// which ends with the moves) to the end, and the level ends as cleared. A boss is hit only by a blast, which plain
	// matches make by chance: BlockerTests beats levels 8 and 9 with a special set off beside the boss.
	[Theory]
	[InlineData(2, 0, 2, 6, 6, 7, 2, 8, 2)]   // BlockClear: blue blocks; a chain lock, big chain, stone, chain and pak beside
	[InlineData(3, 2, 4, 3, 4, 4, 4, 5, 4, 6, 4)]   // JellyClear: under the jelly row; honey and a snowflake above
	[InlineData(4, 0, 1, 2, 1, 6, 1)]   // CakeMove: the cupcake falls through the conveyor's column to its exit
	[InlineData(5, 1, 4, 5, 4, 2, 6, 6, 6)]   // EggClear: beside the eggs; a bujang wakes every third turn
	[InlineData(6, 0, 3, 4, 3, 6, 3, 7, 3)]   // HyperClear: matches until four of a kind make a hyper
	[InlineData(7, 2, 3, 6, 3, 4, 2, 1, 5)]   // ThiefClear: under the thief walls
	[InlineData(10, 1, 4, 4, 5, 6, 5, 3, 3)]   // Collect: suns from the firefly until the moves run out
	public void Each_mission_is_cleared_by_matches_and_its_goal_counts_down(int level, params int[] cells)
	{
		using Game game = new Game();
		StageControl control = StartLevel(game, level);
		int start = Goal();
		List<int> counts = new List<int>();

		Assert.True(PlayUntilCleared(game, control, counts, cells));

		Assert.True(Scoreboard.instance.mission.IsAchieved(control));
		if (Scoreboard.instance.missionType == MissionType.Collect)
			Assert.True(counts[counts.Count - 1] > start);
		else
			Assert.Equal(0, counts[counts.Count - 1]);
	}

	[Theory]
	[InlineData(8, MissionType.BossClear, 1)]
	[InlineData(9, MissionType.BossClear, 1)]
	public void Each_level_loads_its_mission_from_the_cdn(int level, MissionType mission, int goal)
	{
		using Game game = new Game();
		StartLevel(game, level);
		Assert.Equal(mission, Scoreboard.instance.missionType);
		Assert.Equal(goal, Scoreboard.instance.mission.objectives[0].count);
	}
}
