/*
 * Level button records that take medal counts from server play info and decide whether a weekly
 * mission targets the level. LevelData and LevelNumData carry the same fields and repeat the same
 * SetWeeklyMission rules line for line; AdvanceLevelData holds its own LevelData alongside reward,
 * unlock and gift fields.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class LevelData : ButtonData
{
	public int level = 10;
	public int medal = 0;

	public MissionType type = MissionType.None;
	public bool isWeeklyMission = false;

	public void SetInfo(LEVEL_PLAYINFO info)
	{
		if(info == null)
			return;

		this.level = info.nLevel;
		this.medal = info.nMedals;
	}

	/// <summary>
	/// Sets level and medals directly, without the null check of the play-info overload.
	/// </summary>
	public void SetInfo(int nLevel, int nMedal)
	{
		this.level = nLevel;
		this.medal = nMedal;
	}

	public void SetWeeklyMission(RENVIVIAMissionInstance mission)
	{
		// Cleared first so a flag from an earlier mission does not survive; a level the mission
		// already lists as cleared stays false.
		isWeeklyMission = false;

		if (mission.clearedLevels.Contains((uint)level))
			return;

		switch ((RENVIVIAMissionType)mission.missionType)
		{
			case RENVIVIAMissionType.CODITIONAL_LEVEL_CLEAR:
				// Levels below missionLevelRangeBegin are never flagged here, and a condition
				// string other than the three checked leaves the flag false.
				if (level >= mission.missionLevelRangeBegin)
				{
					if (mission.targetLevelCondition == "ice")
					{
						isWeeklyMission = (type == MissionType.JellyClear);
					}
					else if (mission.targetLevelCondition == "dayletter")
					{
						DateTime now = TimeManager.instance.GetLocalDateTime();
						// Only the last digit of the day of month is used: on the 23rd the digit
						// is 3, so levels 13 and 31 match; on the 10th, 20th or 30th the digit is
						// 0.
						int day = now.Day % 10;
						isWeeklyMission = level.ToString().Contains(day.ToString());
					}
					else if (mission.targetLevelCondition == "key")
						isWeeklyMission = (type == MissionType.CakeMove);
				}
				break;
			case RENVIVIAMissionType.SPECIFIC_LEVEL_CLEAR:
				// Here the range start and condition are ignored; only membership in targetLevels
				// counts.
				isWeeklyMission = mission.targetLevels.Contains((uint)level);
				break;
		}
	}
}

public class LevelNumData : ButtonData
{
	public int level = 10;
	public int medal = 0;

	public MissionType type = MissionType.None;
	public bool isWeeklyMission = false;

	public void SetInfo(LEVEL_PLAYINFO info)
	{
		if(info == null)
			return;

		this.level = info.nLevel;
		this.medal = info.nMedals;
	}

	public void SetInfo(int nLevel, int nMedal)
	{
		this.level = nLevel;
		this.medal = nMedal;
	}

	public void SetWeeklyMission(RENVIVIAMissionInstance mission)
	{
		isWeeklyMission = false;

		if (mission.clearedLevels.Contains((uint)level))
			return;

		switch ((RENVIVIAMissionType)mission.missionType)
		{
			case RENVIVIAMissionType.CODITIONAL_LEVEL_CLEAR:
				if (level >= mission.missionLevelRangeBegin)
				{
					if (mission.targetLevelCondition == "ice")
					{
						isWeeklyMission = (type == MissionType.JellyClear);
					}
					else if (mission.targetLevelCondition == "dayletter")
					{
						DateTime now = TimeManager.instance.GetLocalDateTime();
						int day = now.Day % 10;
						isWeeklyMission = level.ToString().Contains(day.ToString());
					}
					else if (mission.targetLevelCondition == "key")
						isWeeklyMission = (type == MissionType.CakeMove);
				}
				break;
			case RENVIVIAMissionType.SPECIFIC_LEVEL_CLEAR:
				isWeeklyMission = mission.targetLevels.Contains((uint)level);
				break;
		}
	}
}

public class AdvanceLevelData : ButtonData
{
	public LevelData levelData = new LevelData();
	public int level = -1;
	public bool isRewarded = false;
	public bool isUnLocked = false;
	public int medal = 0;
	public int giftCount = 0;
	public CommonRewardType giftType;
	public Vector3 giftPos = Vector3.zero;
	public bool isMyPhoto = false;
}
