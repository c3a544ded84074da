// Stand-in for the game's server: the replies at a level's end (its result, a give-up) and the continue the failure
// popup sells (moves or bombs for rubies), computed from the account's state.
using System;
using RENVIVIA;

public partial class Replies
{
	// The continue goods: one of the offered kind, its goods number the kind's own number, for this many rubies.
	public const uint ContinuePrice = 9;

	IMessage[] REQ_V200_PlayLevelResult(REQ_V200_PlayLevelResult req, User user)
	{
		if (user == null)
			return null;
		short level = (short)req.levelId;
		user.medals.TryGetValue(level, out byte medals);
		user.scores.TryGetValue(level, out uint best);
		RES_V200_PlayLevelResult res = new RES_V200_PlayLevelResult
		{
			levelId = req.levelId,
			isComplete = req.isComplete,
			score = req.score,
			medal = req.medal,
			lastScore = (int)best,
			isItemConsumeOnLevelStart = req.isItemConsumeOnLevelStart,
		};
		System.Collections.Generic.List<IMessage> replies = new System.Collections.Generic.List<IMessage> { res };
		if (req.isComplete && req.medal > 0)
		{
			// A clear keeps the best medals and score, opens the next level and gives back the heart the start took.
			user.medals[level] = Math.Max(medals, req.medal);
			user.scores[level] = Math.Max(best, req.score);
			user.hearts = Math.Min(MaxHearts, user.hearts + 1);
			// A weekly mission completed by this clear, the store review asked for (Replies.Events.cs).
			replies.Add(WeeklyMissionReward(user, level));
			replies.Add(StoreReviewAsked(user, level));
		}
		replies.Add(AssetSync(user, Now()));
		return replies.FindAll(m => m != null).ToArray();
	}

	IMessage[] REQ_V200_GiveUp(REQ_V200_GiveUp req, User user)
	{
		// The heart taken at the start stays taken; nothing is recorded.
		return new IMessage[] { new RES_V200_GiveUp { resultCode = user == null ? -1 : 0 } };
	}

	IMessage[] REQ_V130_GetGameGoodsListByItemType(REQ_V130_GetGameGoodsListByItemType req, User user)
	{
		RES_V130_GetGameGoodsListByItemType res = new RES_V130_GetGameGoodsListByItemType
		{
			itemType = req.itemType,
			discountEventId = string.Empty,
			bonusEventId = string.Empty,
		};
		res.goods.Add(new GAMEGOODS_V120 { no = (uint)req.itemType, price = ContinuePrice, discountedPrice = ContinuePrice, count = 1 });
		return new IMessage[] { res };
	}

	IMessage[] REQ_V130_BuyGameItemGoods(REQ_V130_BuyGameItemGoods req, User user)
	{
		if (user == null)
			return null;
		// The goods is used at once (the level goes on with it), so none is kept.
		RES_V130_BuyGameItemGoods res = new RES_V130_BuyGameItemGoods { nItemType = (CommonRewardType)req.goodsNo };
		if (user.rubies < ContinuePrice)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY;
		else
		{
			user.rubies -= (int)ContinuePrice;
			res.nBuyItemCount = 1;
		}
		res.nRuby = (uint)user.rubies;
		return new IMessage[] { res };
	}
}
