// Stand-in for the game's server: the beer park's gifts. A level's gift (its reward in the park's list) is due once the
// level is cleared, the big gift (-1) once every advance level has all its medals; each is given once and recorded.
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	public const short ParkBigGift = -1;
	const CommonRewardType ParkBigGiftReward = CommonRewardType.CRT_RUBY;
	const int ParkBigGiftAmount = 20;

	// The park's gifts taken (advance levels, or ParkBigGift), by account.
	public readonly Dictionary<long, HashSet<short>> parkGiftsTaken = new Dictionary<long, HashSet<short>>();

	bool ParkGiftTaken(User user, short levelID)
	{
		return parkGiftsTaken.TryGetValue(user.userNo, out HashSet<short> taken) && taken.Contains(levelID);
	}

	IMessage[] REQ_GetAdvanceReward(REQ_GetAdvanceReward req, User user)
	{
		if (user == null)
			return null;
		Dictionary<short, byte> medals = ParkMedals(user);
		int index = req.levelID - FirstAdvanceLevel, medalCount = 0;
		foreach (byte medal in medals.Values)
			medalCount += medal;
		bool due = req.levelID == ParkBigGift ? medalCount >= AdvanceLevels * 3 : index >= 0 && index < AdvanceLevels && medals.ContainsKey(req.levelID);
		RES_GetAdvanceReward res = new RES_GetAdvanceReward();
		if (!due)
			res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_ADVANCE_REWARD;
		else if (ParkGiftTaken(user, req.levelID))
			res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_IS_ALREADY_REWARDED;
		if (res.errorCode != 0)
			return new IMessage[] { res };
		if (!parkGiftsTaken.ContainsKey(user.userNo))
			parkGiftsTaken[user.userNo] = new HashSet<short>();
		parkGiftsTaken[user.userNo].Add(req.levelID);
		(CommonRewardType reward, int amount) = req.levelID == ParkBigGift ? (ParkBigGiftReward, ParkBigGiftAmount) : AdvanceRewards[index];
		res.lstReward.Add(new RES_RewardProp { rewardType = (int)reward, rewardCount = amount });
		res.rewardCount = (byte)res.lstReward.Count;
		return new IMessage[] { res, Grant(user, reward, amount) };
	}
}
