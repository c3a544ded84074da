// Stand-in for the game's server: the goods sold only in a level (category 4), for the HUD's boosters that the shop's item
// tab does not sell. With none left, the HUD's button asks for them (REQ_ShopItemsList, show type 4) and buys one with
// rubies (REQ_ShopItemsBuy, Replies.Shop.cs).
using System.Linq;
using RENVIVIA;

public partial class Replies
{
	// The level's own goods (goods number, item, how many, cost type 1 rubies, price), after the shop table's.
	static readonly (int no, CommonRewardType item, int amount, int costType, int price)[] LevelOnlyGoods =
		{ (104, CommonRewardType.CRT_MAGICSTICK, 1, 1, 10), (105, CommonRewardType.CRT_MAGIC_HAND, 1, 1, 20), (106, CommonRewardType.CRT_ADDMOVE_FIVE, 1, 1, 30) };

	/// <summary>Every item goods: the shop table's, sold in the shop and in a level, and the level's own.</summary>
	static (int no, CommonRewardType item, int amount, int costType, int price)[] AllItemGoods => ItemGoods.Concat(LevelOnlyGoods).ToArray();
}
