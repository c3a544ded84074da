// Stand-in for the game's server: the friend-point oven's one-key open. It opens every box left today at once, each at
// the single open's price and each prize drawn as the single open draws it; none left, or too few coins for them all,
// is refused.
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	IMessage[] REQ_OneKeyTreasureBoxOpen(REQ_OneKeyTreasureBoxOpen req, User user)
	{
		if (user == null)
			return null;
		RES_OneKeyTreasureBoxOpen res = new RES_OneKeyTreasureBoxOpen();
		int left = OvenOpensADay - OvenOpensToday(user);
		if (left <= 0)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_OPEN_TREASURE_BOX_LIMIT;
		else if (user.friendCoins < left * OvenPrice)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_COIN;
		if (res.nErrCode != 0)
			return new IMessage[] { res };
		user.ovenOpens += left;
		List<IMessage> replies = new List<IMessage> { Grant(user, CommonRewardType.CRT_FRIEND_COIN, -left * OvenPrice) };
		for (int i = 0; i < left; i++)
		{
			var prize = OvenPrize(user, replies);
			res.rewardList.Add(new Reward { rewardType = prize.type, rewardAmount = (uint)prize.amount });
		}
		res.nRuby = user.rubies;
		res.nFriendsCoin = user.friendCoins;
		replies.Add(res);
		return replies.ToArray();
	}
}
