// Stand-in for the game's server: the replies for a level's items (boosters). Using one spends it from the account's
// inventory; with none left the level's item shop sells one, or a bundle, for rubies. The same two requests list and sell
// the failure popup's continue goods (Replies.Level.cs).
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	// The item shop in a level: each booster as a single and as a bundle. A goods number is the item type times ten, plus
	// the count it sells.
	public const int SingleItemPrice = 6;
	public const int BundleItemCount = 5;
	public const int BundleItemPrice = 24;

	IMessage[] REQ_UseGameInven(REQ_UseGameInven req, User user)
	{
		if (user == null)
			return null;
		RES_UseGameInven res = new RES_UseGameInven { usedRewardId = req.rewardID };
		res.nErrCode = Spend(user, req.rewardID, req.num);
		// The count after use comes first: the client reads its inventory again when the use is answered.
		return new IMessage[] { Inventory(user, req.rewardID), res };
	}

	IMessage[] REQ_V130_GetGameGoodsListByItemType(REQ_V130_GetGameGoodsListByItemType req, User user)
	{
		RES_V130_GetGameGoodsListByItemType res = new RES_V130_GetGameGoodsListByItemType
		{
			itemType = req.itemType,
			discountEventId = string.Empty,
			bonusEventId = string.Empty,
		};
		if (IsBooster(req.itemType))
		{
			res.goods.Add(new GAMEGOODS_V120 { no = (uint)req.itemType * 10 + 1, price = SingleItemPrice, count = 1 });
			res.goods.Add(new GAMEGOODS_V120 { no = (uint)req.itemType * 10 + BundleItemCount, price = BundleItemPrice, count = BundleItemCount });
		}
		else
			res.goods.Add(new GAMEGOODS_V120 { no = (uint)req.itemType, price = ContinuePrice, discountedPrice = ContinuePrice, count = 1 });
		return new IMessage[] { res };
	}

	IMessage[] REQ_V130_BuyGameItemGoods(REQ_V130_BuyGameItemGoods req, User user)
	{
		if (user == null)
			return null;
		CommonRewardType type = (CommonRewardType)(req.goodsNo / 10);
		uint count = req.goodsNo % 10;
		int price = count == 1 ? SingleItemPrice : count == BundleItemCount ? BundleItemPrice : 0;
		if (!IsBooster(type) || price == 0)
			return BuyContinue(req, user);
		RES_V130_BuyGameItemGoods res = new RES_V130_BuyGameItemGoods { nItemType = type };
		if (user.rubies < price)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY;
		else
		{
			user.rubies -= price;
			user.items.TryGetValue(type, out int have);
			user.items[type] = have + (int)count;
			res.nBuyItemCount = count;
		}
		user.items.TryGetValue(type, out int now);
		res.nRuby = (uint)user.rubies;
		res.nItemCount = (uint)now;
		return new IMessage[] { res };
	}

	/// <summary>A continue goods (its number is the kind's): used at once, as the level goes on with it, so none is kept.</summary>
	static IMessage[] BuyContinue(REQ_V130_BuyGameItemGoods req, User user)
	{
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

	static bool IsBooster(CommonRewardType type)
	{
		switch (type)
		{
			case CommonRewardType.CRT_HAMMER:
			case CommonRewardType.CRT_MAGICSTICK:
			case CommonRewardType.CRT_MAGIC_HAND:
			case CommonRewardType.CRT_BOMB_TRIGGER:
			case CommonRewardType.CRT_ADDMOVE_FIVE:
			case CommonRewardType.CRT_REFRESH:
				return true;
		}
		return false;
	}

	/// <summary>Takes num of the item from the account: 0, or the error when it holds fewer.</summary>
	static int Spend(User user, CommonRewardType type, int num)
	{
		user.items.TryGetValue(type, out int count);
		if (num <= 0 || count < num)
			return (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_ITEM;
		user.items[type] = count - num;
		return 0;
	}

	static RES_RefreshInven Inventory(User user, CommonRewardType type)
	{
		user.items.TryGetValue(type, out int count);
		RES_RefreshInven inven = new RES_RefreshInven();
		inven.rewardDic.Add(type, new Reward { rewardType = type, rewardAmount = (uint)count });
		return inven;
	}
}
