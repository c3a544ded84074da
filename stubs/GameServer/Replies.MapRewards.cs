// Stand-in for the game's server: the chapters' medal rewards as the lobby sends them for the map's bonus icons and the
// chapter list's dots: each chapter's reward tiers (gold levels, Replies.Lobby.cs) and the tiers the account has taken.
using System;
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	RES_MapRewardReceiveStatus MapRewardStatus(User user)
	{
		RES_MapRewardReceiveStatus res = new RES_MapRewardReceiveStatus { rewardMap = new Dictionary<short, List<byte>>(), receiveStatusMap = new Dictionary<short, List<byte>>() };
		for (short bonusLevel = FirstBonusLevel; bonusLevel < FirstBonusLevel + Chapters; bonusLevel++)
		{
			res.rewardMap[bonusLevel] = new List<byte>(Array.ConvertAll(ChapterRewards, r => r.gold));
			res.receiveStatusMap[bonusLevel] = new List<byte>(ChapterRewardsGot(user, bonusLevel));
		}
		return res;
	}
}
