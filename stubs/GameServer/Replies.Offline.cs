// Stand-in for the game's server: what a client played offline (the records of REQ_OfflineDataSync) applied to
// the account, as the records describe it.
using System;
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	void ApplyOfflineLogs(User user, List<LocalBaseLog> logs)
	{
		foreach (LocalBaseLog log in logs)
		{
			switch (log)
			{
				case LocalLevelLog level when level.medal > 0:
					user.medals.TryGetValue((short)level.level, out byte medals);
					user.medals[(short)level.level] = Math.Max(medals, level.medal);
					break;
				case LocalCoinLog coin:
					user.friendCoins += coin.delta;
					break;
				case LocalItemLog item:
					user.items.TryGetValue(item.id, out int count);
					user.items[item.id] = Math.Max(0, count + item.delta);
					break;
				case LocalStageOpenLog open:
					user.lastUnlockStage = Math.Max(user.lastUnlockStage, open.unlockStage);
					break;
			}
		}
		Console.WriteLine("[GameServer] offline play of " + user.userNo + ": " + logs.Count + " record(s); hearts " + user.hearts
			+ ", coins " + user.friendCoins + ", level " + user.CurrentLevel());
	}
}
