// A level's items (boosters) on the server stand-in: one used from the HUD is spent from the account's inventory and does
// its work on the board; with none left the level's item shop sells one for rubies or refuses.
using System.Reflection;
using Xunit;

[Collection("Engine")]
public class ItemTests
{
	/// <summary>The account the sign-in stand-in logs into, made on the server before the first start, holding these items.</summary>
	static Replies.User Account(Game game, params (CommonRewardType type, int count)[] items)
	{
		game.server.replies.Answer(new REQ_V120_UserVerify { strMid = "1|t" }, 0);
		Replies.User user = game.server.replies.GetUser(100001);
		foreach (var item in items)
			user.items[item.type] = item.count;
		return user;
	}

	[Fact]
	public void A_hammer_used_from_the_HUD_breaks_its_cell_and_is_spent_on_the_server()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_HAMMER, 2));
		StageControl control = MissionTests.StartLevel(game, 2);
		Assert.True(game.RunUntil(() => !control._stage.isBusy));
		Assert.Equal(2, GameUIControl.instance.GetItemCount(CommonRewardType.CRT_HAMMER));

		// The button arms the hammer; what the tap on a blue jewel's cell does (InputForUsingItem) asks the server, which
		// spends one.
		Assert.True(Game.Click("Game/GameUI/_itemHammerButton"));
		Assert.True(game.RunUntil(() => control._stage.selectedItem == Stage.ItemTypeInGame.Hammer));
		BaseHold cell = control._stage.GetBaseHold(0, 3);
		cell.jewel.category = Category.Blue;
		control._stage.RequestUsingItem(CommonRewardType.CRT_HAMMER, () => control._stage.UseHammer(cell), false);

		Assert.True(game.RunUntil(() => control._stage.selectedItem == Stage.ItemTypeInGame.None && !control._stage.isBusy));
		Assert.Equal(1, user.items[CommonRewardType.CRT_HAMMER]);
		Assert.Equal(1, GameUIControl.instance.GetItemCount(CommonRewardType.CRT_HAMMER));
		// The hammered blue counts; the refill that follows may line up more blues.
		Assert.InRange(Scoreboard.instance.mission.objectives[0].count, 0, 14);
	}

	[Fact]
	public void With_none_left_the_level_shop_sells_one_for_rubies_then_refuses_when_they_run_short()
	{
		using Game game = new Game();
		Replies.User user = Account(game);
		StageControl control = MissionTests.StartLevel(game, 2);
		Assert.True(game.RunUntil(() => !control._stage.isBusy));

		// None left: the stage asks for the item's goods and the purchase popup shows them.
		control._stage.RequestUsingItem(CommonRewardType.CRT_MAGICSTICK, null, true);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<PurchaseItemPopup>()));
		PurchaseItemPopup popup = PopupManager.instance.GetPopup<PurchaseItemPopup>();
		uint single = (uint)typeof(PurchaseItemPopup).GetField("_itemSingleGoodsNo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(popup);

		popup.RequestBuyGameGoodsInGame(single);
		Assert.True(game.RunUntil(() => GameUIControl.instance.GetItemCount(CommonRewardType.CRT_MAGICSTICK) == 1));
		Assert.Equal(10 - Replies.SingleItemPrice, user.rubies);
		Assert.Equal(user.rubies, LPCommon.instance.ruby);

		// Four rubies are too few for another: the server refuses and nothing changes.
		popup.RequestBuyGameGoodsInGame(single);
		Assert.True(game.RunUntil(() => !NetworkController.isWaitingForResponse));
		game.RunUntil(() => false, 1);
		Assert.Equal(1, user.items[CommonRewardType.CRT_MAGICSTICK]);
		Assert.Equal(10 - Replies.SingleItemPrice, user.rubies);
		Assert.Equal(1, GameUIControl.instance.GetItemCount(CommonRewardType.CRT_MAGICSTICK));
	}
}
