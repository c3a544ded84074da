// The levels the CDN stand-in ships, played from the program's start on the server stand-in: each is started by the
// request the level start popup sends, loads from the downloaded map data and runs its mission, blockers and boss by the
// level code's own rules.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MissionTests
{
	/// <summary>Plays the login to the first start's level 1, then starts level n as the level start popup does
	/// (REQ_V180_LevelStart) and waits until its board is built and its start charged.</summary>
	public static StageControl StartLevel(Game game, int n, params CommonRewardType[] equipped)
	{
		game.StartToLobby();
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView, 120));
		StageControl control = StageControl.instance;
		control._isCharged = false;
		NetworkController.instance.HttpAsyncCall(new REQ_V180_LevelStart { levelId = (short)n, equippedItemIdList = new List<CommonRewardType>(equipped) }, true);
		Assert.True(game.RunUntil(() => LPCommon.instance.startGameInfo.mapID == n && control._isLoaded && control._isCharged && !control._stage.preView));
		return control;
	}

	[Theory]
	[InlineData(2, MissionType.BlockClear, 15)]
	[InlineData(3, MissionType.JellyClear, 6)]
	[InlineData(4, MissionType.CakeMove, 1)]
	[InlineData(5, MissionType.EggClear, 2)]
	[InlineData(6, MissionType.HyperClear, 2)]
	[InlineData(7, MissionType.ThiefClear, 1)]
	[InlineData(8, MissionType.BossClear, 1)]
	[InlineData(9, MissionType.BossClear, 1)]
	[InlineData(10, MissionType.Collect, 5)]
	public void Each_level_loads_its_mission_from_the_cdn(int level, MissionType mission, int goal)
	{
		using Game game = new Game();
		StartLevel(game, level);
		Assert.Equal(mission, Scoreboard.instance.missionType);
		if (mission == MissionType.JellyClear)
			Assert.Equal(goal, BaseHold.jellyCount);
		else
			Assert.Equal(goal, Scoreboard.instance.mission.objectives[0].count);
	}
}
