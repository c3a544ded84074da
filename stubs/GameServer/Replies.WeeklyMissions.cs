// Stand-in for the game's server: the weekly missions' level-clear kind. A day set so has, in place of its three levels,
// the mission to clear levels from its first level on whose number holds the last digit of that day's date
// ("dayletter"); the levels the account clears on that day count.
using System;
using System.Collections.Generic;
using System.Linq;
using RENVIVIA;

public partial class Replies
{
	/// <summary>The week's days (Monday 0) whose mission is the level-clear one, with its first level; the server's to set
	/// (a test sets them).</summary>
	public readonly Dictionary<int, short> dayLetterMissions = new Dictionary<int, short>();

	// The levels each account cleared on each of the server's days: (user number, day) -> levels.
	readonly Dictionary<(long, long), HashSet<short>> clearedOnDay = new Dictionary<(long, long), HashSet<short>>();

	void RecordClear(User user, short level)
	{
		if (!clearedOnDay.TryGetValue((user.userNo, Today()), out HashSet<short> levels))
			clearedOnDay[(user.userNo, Today())] = levels = new HashSet<short>();
		levels.Add(level);
	}

	void SetLevelClearMission(RENVIVIAMissionInstance mission, int day, long monday, User user)
	{
		if (!dayLetterMissions.TryGetValue(day, out short first))
			return;
		string digit = (new DateTime(1970, 1, 1).AddDays(monday + day).Day % 10).ToString();
		mission.missionType = (uint)RENVIVIAMissionType.CODITIONAL_LEVEL_CLEAR;
		mission.targetLevelCondition = "dayletter";
		mission.missionLevelRangeBegin = (uint)first;
		mission.targetLevels.Clear();
		clearedOnDay.TryGetValue((user.userNo, monday + day), out HashSet<short> cleared);
		mission.clearedLevels = (cleared ?? new HashSet<short>()).Where(level => level >= first && level.ToString().Contains(digit)).Select(level => (uint)level).ToList();
	}
}
