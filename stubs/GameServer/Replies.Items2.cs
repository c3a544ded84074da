// Stand-in for the game's server: the goods sold only in a level (category 4), for the HUD's boosters that the shop's item
// tab does not sell. With none left, the HUD's button asks for them (REQ_ShopItemsList, show type 4) and buys one with
// rubies (REQ_ShopItemsBuy, Replies.Shop.cs). The level start popup's slots with none held ask for theirs (show type 3).
using System.Linq;
using RENVIVIA;

public partial class Replies
{
	// The level's own goods (goods number, item, how many, cost type 1 rubies, price), after the shop table's.
	static readonly (int no, CommonRewardType item, int amount, int costType, int price)[] LevelOnlyGoods =
		{ (104, CommonRewardType.CRT_MAGICSTICK, 1, 1, 10), (105, CommonRewardType.CRT_MAGIC_HAND, 1, 1, 20), (106, CommonRewardType.CRT_ADDMOVE_FIVE, 1, 1, 30) };

	// The level start popup's goods (category 3): +3 moves, a rainbow and a mix ball, for rubies.
	static readonly (int no, CommonRewardType item, int amount, int costType, int price)[] StartGoods =
		{ (107, CommonRewardType.CRT_ADDMOVE_THREE, 1, 1, 5), (108, CommonRewardType.CRT_RAINBOW_BALL, 1, 1, 10), (109, CommonRewardType.CRT_MIX_BALL, 1, 1, 10) };

	/// <summary>Every item goods: the shop table's, sold in the shop and in a level, the level's own and the level start's.</summary>
	static (int no, CommonRewardType item, int amount, int costType, int price)[] AllItemGoods => ItemGoods.Concat(LevelOnlyGoods).Concat(StartGoods).ToArray();

	/// <summary>A category's goods: the level start's (3), a level's (4: the shop table's and the level's own), the shop tab's (9).</summary>
	static (int no, CommonRewardType item, int amount, int costType, int price)[] GoodsOf(int category) =>
		category == 3 ? StartGoods : category == 4 ? ItemGoods.Concat(LevelOnlyGoods).ToArray() : ItemGoods;
}
