// A level's items (boosters) on the server stand-in: one used from the HUD is spent from the account's inventory and does
// its work on the board; with none left the level's item shop sells one for rubies or refuses.
using System.Linq;
using Xunit;

[Collection("Engine")]
public class ItemTests
{
	const string Popups = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/";

	/// <summary>The account the sign-in stand-in logs into, made on the server before the first start, holding these items.</summary>
	static Replies.User Account(Game game, params (CommonRewardType type, int count)[] items)
	{
		game.server.replies.Answer(new REQ_V120_UserVerify { strMid = "1|t" }, 0);
		Replies.User user = game.server.replies.GetUser(100001);
		foreach (var item in items)
			user.items[item.type] = item.count;
		return user;
	}

	/// <summary>The sign-in's account with these rubies in level 2, started as its level start popup starts it.</summary>
	static StageControl Level2(Game game, int rubies, out Replies.User user)
	{
		user = Account(game);
		user.rubies = rubies;
		return MissionTests.StartLevel(game, 2);
	}

	[Fact]
	public void A_hammer_used_from_the_HUD_breaks_its_cell_and_is_spent_on_the_server()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_HAMMER, 2));
		StageControl control = MissionTests.StartLevel(game, 2);
		Assert.Equal(2, GameUIControl.instance.GetItemCount(CommonRewardType.CRT_HAMMER));

		// The button arms the hammer and its hint shows (leaving the board in play); the tap on a blue jewel's cell (InputForUsingItem)
		// asks the server, which spends one.
		Assert.True(Game.Click("Game/GameUI/_itemHammerButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingHammerPopup>()));
		control._stage.GetBaseHold(0, 3).jewel.category = Category.Blue;
		Program.Drag(Cell(0, 3), Cell(0, 3));

		Assert.True(game.RunUntil(() => control._stage.selectedItem == Stage.ItemTypeInGame.None && !control._stage.isBusy));
		Assert.Equal(1, user.items[CommonRewardType.CRT_HAMMER]);
		Assert.Equal(1, GameUIControl.instance.GetItemCount(CommonRewardType.CRT_HAMMER));
		// The hammered blue counts; the refill that follows may line up more blues.
		Assert.InRange(Scoreboard.instance.mission.objectives[0].count, 0, 14);
	}

	static string Cell(int x, int y)
	{
		return "Game/_stage/_anchor/line[" + x + "]/Base[" + x + "][" + y + "]";
	}

	[Fact]
	public void A_magic_wand_tapped_on_a_cell_makes_its_jewel_a_rainbow()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_MAGICSTICK, 1));
		StageControl control = MissionTests.StartLevel(game, 2);

		Assert.True(Game.Click("Game/GameUI/_itemRainbowButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingMagicWandPopup>()));
		Program.Drag(Cell(4, 4), Cell(4, 4));

		Assert.True(game.RunUntil(() => control._stage.selectedItem == Stage.ItemTypeInGame.None));
		Assert.Equal(HyperCategory.I, control._stage.GetBaseHold(4, 4).jewel.hyperCategory);
		Assert.Equal(0, user.items[CommonRewardType.CRT_MAGICSTICK]);
		Assert.Equal(0, GameUIControl.instance.GetItemCount(CommonRewardType.CRT_MAGICSTICK));
	}

	[Fact]
	public void A_magic_swap_dragged_between_neighbours_swaps_them_without_a_match()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_MAGIC_HAND, 1));
		StageControl control = MissionTests.StartLevel(game, 2);
		int turn = control.turn;
		// Two colours the board has none of, so the swap makes no line: a plain swap would roll back.
		Jewel a = control._stage.GetBaseHold(4, 7).jewel, b = control._stage.GetBaseHold(4, 8).jewel;
		a.category = Category.Pink;
		b.category = Category.Red;

		Assert.True(Game.Click("Game/GameUI/_itemMagicSwapButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingMagicSwapPopup>()));
		Program.Drag(Cell(4, 7), Cell(4, 8));

		Assert.True(game.RunUntil(() => control._stage.selectedItem == Stage.ItemTypeInGame.None && !control._stage.isBusy));
		Assert.Equal(Category.Red, control._stage.GetBaseHold(4, 7).jewel.category);
		Assert.Equal(Category.Pink, control._stage.GetBaseHold(4, 8).jewel.category);
		Assert.Equal(0, user.items[CommonRewardType.CRT_MAGIC_HAND]);
		Assert.Equal(turn, control.turn);
	}

	const string StartPopup = "UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/LevelStartPopup/";

	// Items chosen on the level start popup: Play charges them (REQ_V1_PlayChargeHeartAndItem) and the board starts with them,
	// three more moves and a rainbow. Below level 17 the slots are disabled and a tap reaches nothing.
	[Fact]
	public void Items_chosen_on_the_level_start_popup_are_charged_and_placed_when_the_board_starts()
	{
		using Game game = new Game();
		game.StartToLobby(u => { LobbyTests.Gold10(u); u.items[CommonRewardType.CRT_ADDMOVE_THREE] = 1; u.items[CommonRewardType.CRT_RAINBOW_BALL] = 2; });
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		Assert.True(Game.Click(LobbyTests.LevelButton(2)));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelStartPopup>()));
		Assert.False(Game.Click(StartPopup + "Popup/prot/items/item_slot_01"));
		Assert.False(UnityEngine.GameObject.Find(StartPopup + "Popup/prot/items/item_slot_01").GetComponent<UIToggle>().value);
		Assert.True(Game.Click(StartPopup + "ClosePopupButton"));
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<LevelStartPopup>()));

		LobbyTests.OpenParksFirstLevel(game);
		Assert.True(Game.Click(StartPopup + "Popup/prot/items/item_slot_01"));
		Assert.True(Game.Click(StartPopup + "Popup/prot/items/item_slot_02"));
		Assert.True(Game.Click(StartPopup + "PlayButton"));

		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged && !StageControl.instance._stage.preView
			&& StageControl.instance._stage.CollectJewels().Any(j => j.hyperCategory == HyperCategory.I)));
		StageControl control = StageControl.instance;
		Assert.True(game.RunUntil(() => control.turn == control.turnInitializer + 3));
		Assert.Equal(0, user.items[CommonRewardType.CRT_ADDMOVE_THREE]);
		Assert.Equal(1, user.items[CommonRewardType.CRT_RAINBOW_BALL]);
	}

	// A start slot with none held asks for the level start's goods (REQ_ShopItemsList, show type 3); ShopItemBuyPopup buys one
	// with rubies, the slot counts it, and chosen, Play charges it.
	[Fact]
	public void A_start_slot_with_none_held_is_bought_with_rubies_and_charged_at_Play()
	{
		using Game game = new Game();
		game.StartToLobby(LobbyTests.Gold10);
		Replies.User user = game.server.replies.GetUser(LPCommon.instance.user._number);
		LobbyTests.OpenParksFirstLevel(game);
		const string Slot = StartPopup + "Popup/prot/items/item_slot_02";
		Assert.True(Game.Click(Slot));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ShopItemBuyPopup>()));
		ShopItemBuyPopup buy = PopupManager.instance.GetPopup<ShopItemBuyPopup>();
		Assert.Equal(ItemUtils.GetItemName(CommonRewardType.CRT_RAINBOW_BALL), buy._itemName[0].text);
		Program.Click(buy.transform.Find("_bgBlack/BuyButton").gameObject);
		LevelStartPopup popup = PopupManager.instance.GetPopup<LevelStartPopup>();
		Assert.True(game.RunUntil(() => popup._InventoryCnt[1].text == "1" && !PopupManager.instance.IsPopupShown<ShopItemBuyPopup>()));
		Assert.Equal(0, user.rubies);
		Assert.Equal(1, user.items[CommonRewardType.CRT_RAINBOW_BALL]);

		Assert.True(Game.Click(Slot));
		Assert.True(Game.Click(StartPopup + "PlayButton"));
		Assert.True(game.RunUntil(() => StageControl.instance != null && StageControl.instance._isCharged
			&& StageControl.instance._stage.CollectJewels().Any(j => j.hyperCategory == HyperCategory.I)));
		Assert.Equal(0, user.items[CommonRewardType.CRT_RAINBOW_BALL]);
	}

	[Fact]
	public void With_none_left_the_level_shop_sells_one_for_rubies()
	{
		using Game game = new Game();
		Replies.User user = Account(game);
		StageControl control = MissionTests.StartLevel(game, 2);

		// None left: the stage asks for the item's goods and the purchase popup shows them.
		control._stage.RequestUsingItem(CommonRewardType.CRT_MAGICSTICK, null, true);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<PurchaseItemPopup>()));
		Assert.True(Game.Click(Popups + "PurchaseItemPopup/_buttonSingle"));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay")));
		Assert.True(game.RunUntil(() => GameUIControl.instance.GetItemCount(CommonRewardType.CRT_MAGICSTICK) == 1));
		Assert.Equal(10 - Replies.SingleItemPrice, user.rubies);
		Assert.Equal(user.rubies, LPCommon.instance.ruby);
	}

	[Fact]
	public void The_HUD_hammer_with_none_left_is_bought_from_the_level_goods_with_rubies_and_then_used()
	{
		using Game game = new Game();
		StageControl control = Level2(game, 30, out Replies.User user);

		// None left: the button asks for the level's goods (REQ_ShopItemsList, show type 4) and the purchase popup shows
		// the hammer's, in its level (blue) set.
		Assert.True(Game.Click("Game/GameUI/_itemHammerButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ShopItemBuyPopup>()));
		ShopItemBuyPopup buy = PopupManager.instance.GetPopup<ShopItemBuyPopup>();
		Assert.Equal(ItemUtils.GetItemName(CommonRewardType.CRT_HAMMER), buy._itemName[1].text);
		Assert.Equal("20", buy._curPrice[1].text);
		Program.Click(buy.transform.Find("_bgBlue/BuyButton").gameObject);
		Assert.True(game.RunUntil(() => user.rubies == 10 && LPCommon.instance.ruby == 10 && !PopupManager.instance.IsPopupShown<ShopItemBuyPopup>()));
		Assert.Equal(1, user.items[CommonRewardType.CRT_HAMMER]);
		Assert.True(game.RunUntil(() => GameUIControl.instance.GetItemCount(CommonRewardType.CRT_HAMMER) == 1 && !control._stage.preView && !control._stage.isBusy));

		// The bought hammer is used as any other.
		Assert.True(Game.Click("Game/GameUI/_itemHammerButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingHammerPopup>()));
		Program.Drag(Cell(0, 3), Cell(0, 3));
		Assert.True(game.RunUntil(() => user.items[CommonRewardType.CRT_HAMMER] == 0 && GameUIControl.instance.GetItemCount(CommonRewardType.CRT_HAMMER) == 0));
	}
	// The refresh's hint goes once the board is refreshed, so a popup opened and closed after it (the hammer's goods, none
	// held) leaves none open: play goes on and a swap takes a move.
	[Fact]
	public void After_a_refresh_and_a_popup_opened_and_closed_a_swap_takes_a_move()
	{
		using Game game = new Game();
		Account(game, (CommonRewardType.CRT_REFRESH, 1));
		Stage stage = LevelTests.StartLevel(game);
		Assert.True(Game.Click("Game/GameUI/_itemRefreshButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingRefreshPopup>()));
		Program.Drag(Cell(4, 4), Cell(4, 4));
		Assert.True(game.RunUntil(() => GameUIControl.instance.GetItemCount(CommonRewardType.CRT_REFRESH) == 0 && stage.selectedItem == Stage.ItemTypeInGame.None && !stage.isBusy));

		Assert.True(Game.Click("Game/GameUI/_itemHammerButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ShopItemBuyPopup>()));
		Assert.True(Game.Click("UI_Popup/Camera_UI/UIControl/Anchor/popupTrs/ShopItemBuyPopup/_blueCloseBtn"));
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<ShopItemBuyPopup>()));
		int turn = StageControl.instance.turn;
		var (a, b) = LevelTests.FindSwap(stage, run => run == 3);
		Program.Drag(LevelTests.PathOf(a), LevelTests.PathOf(b));
		Assert.True(game.RunUntil(() => StageControl.instance.turn == turn - 1));
	}

	// One start for the three that need no target: +5 moves and refresh are armed by their button and used by a tap on the
	// board, the bomb trigger by its curtain's button; each is spent on the server.
	[Fact]
	public void Plus_five_moves_refresh_and_bomb_trigger_from_the_HUD_do_their_work_and_are_spent_on_the_server()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_ADDMOVE_FIVE, 1), (CommonRewardType.CRT_REFRESH, 1), (CommonRewardType.CRT_BOMB_TRIGGER, 1));
		StageControl control = MissionTests.StartLevel(game, 2);
		Stage stage = control._stage;
		Assert.True(game.RunUntil(() => !stage.isBusy));
		SpriteText turn = UnityEngine.GameObject.Find("Game/GameUI/Background/_turn").GetComponent<SpriteText>();
		int moves = control.turn;

		Assert.True(Game.Click("Game/GameUI/_itemMovePlusButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingShoesPopup>()));
		Program.Drag(Cell(4, 4), Cell(4, 4));
		Assert.True(game.RunUntil(() => control.turn == moves + 5 && turn.Text == (moves + 5).ToString() && !stage.isBusy));
		Assert.Equal(0, user.items[CommonRewardType.CRT_ADDMOVE_FIVE]);

		Category[] before = stage.CollectJewels().Select(j => j.category).ToArray();
		Assert.True(Game.Click("Game/GameUI/_itemRefreshButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingRefreshPopup>()));
		Program.Drag(Cell(4, 4), Cell(4, 4));
		Assert.True(game.RunUntil(() => user.items[CommonRewardType.CRT_REFRESH] == 0 && GameUIControl.instance.GetItemCount(CommonRewardType.CRT_REFRESH) == 0 && stage.selectedItem == Stage.ItemTypeInGame.None && !stage.isBusy));
		Assert.NotEqual(before, stage.CollectJewels().Select(j => j.category).ToArray());

		Jewel bomb = stage.GetBaseHold(4, 4).jewel;
		bomb.EquipBomb(9);
		Assert.True(Game.Click("Game/GameUI/_itemBombTriggerButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<UsingBombTriggerPopup>()));
		Assert.True(Game.Click("Game/GameUI/_bombTriggerCurtain/_triggerButton"));
		Assert.True(game.RunUntil(() => user.items[CommonRewardType.CRT_BOMB_TRIGGER] == 0 && !stage.isBusy
			&& !stage.CollectJewels().Any(j => j.equipment == Equipment.Bomb)));
		Assert.Equal(moves + 5, control.turn);
	}

	// Too few rubies for the hammer's goods in a level open LackRubyPopup, whose button (a host row) closes it and opens the
	// shop on its ruby tab.
	[Fact]
	public void Too_few_rubies_for_the_hammer_open_LackRuby_whose_button_opens_the_ruby_tab()
	{
		using Game game = new Game();
		LevelTests.StartLevel(game);
		Assert.True(Game.Click("Game/GameUI/_itemHammerButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ShopItemBuyPopup>()));
		Assert.True(Game.Click(Popups + "ShopItemBuyPopup/_bgBlue/BuyButton"));
		Assert.True(PopupManager.instance.IsPopupShown<LackRubyPopup>());
		Assert.True(Game.Click(Popups + "LackRubyPopup/LackRubyButton"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<ShopPopup>() && !PopupManager.instance.IsPopupShown<LackRubyPopup>()));
		Assert.Equal(3, PopupManager.instance.GetPopup<ShopPopup>().viewState);
		Assert.NotNull(Program.Shown(Popups + "ShopPopup/_rubyContainer"));
	}

	// With none left, PurchaseItemPopup's bundle (_buttonBundle, a host row) buys five for the bundle's price and the HUD
	// counts them.
	[Fact]
	public void With_none_left_the_bundle_buys_five()
	{
		using Game game = new Game();
		StageControl control = Level2(game, 30, out Replies.User user);
		control._stage.RequestUsingItem(CommonRewardType.CRT_MAGICSTICK, null, true);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<PurchaseItemPopup>()));
		Assert.True(Game.Click(Popups + "PurchaseItemPopup/_buttonBundle"));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "LPCommonDialog/_yesnoStyle/Okay")));
		Assert.True(game.RunUntil(() => Game.Click(Popups + "LPCommonDialog/_okStyle/Okay")));
		Assert.True(game.RunUntil(() => !PopupManager.instance.IsPopupShown<PurchaseItemPopup>()));
		Assert.Equal(30 - Replies.BundleItemPrice, user.rubies);
		Assert.Equal(Replies.BundleItemCount, user.items[CommonRewardType.CRT_MAGICSTICK]);
		Assert.Equal("5", GameUIControl.instance._itemRainbowCountText.Text);
	}

	const string FailurePopup = Popups + "FailureUseItemPopup/";

	// Out of moves with five moves in the bag, FailureUseItemPopup offers them before any purchase, with the bag's count; its
	// continue spends one on the server (REQ_UseGameInven), the level gets five moves and play goes on.
	[Fact]
	public void Out_of_moves_the_failure_popups_continue_spends_five_moves_from_the_bag_and_play_goes_on()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_ADDMOVE_FIVE, 1));
		Stage stage = LevelTests.StartLevel(game);
		LevelTests.PlayLastTurn(stage);
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<FailureUseItemPopup>()));
		Assert.Equal("1", ShopTests.Text(FailurePopup + "_itemCount"));
		Assert.True(Game.Click(FailurePopup + "_buttonContinue"));
		SpriteText turn = UnityEngine.GameObject.Find("Game/GameUI/Background/_turn").GetComponent<SpriteText>();
		Assert.True(game.RunUntil(() => turn.Text == "5" && !stage.isBusy && !PopupManager.instance.IsPopupShown<FailureUseItemPopup>()));
		Assert.Equal(0, user.items[CommonRewardType.CRT_ADDMOVE_FIVE]);
		Assert.Equal("0", GameUIControl.instance._itemMovePlusCountText.Text);
		var (a, b) = LevelTests.FindSwap(stage, run => run == 3);
		Program.Drag(LevelTests.PathOf(a), LevelTests.PathOf(b));
		Assert.True(game.RunUntil(() => turn.Text == "4"));
	}

	// Its stop takes the failure: the result without a medal, back to the lobby, and the bag keeps its item.
	[Fact]
	public void Out_of_moves_the_failure_popups_stop_fails_the_level_and_the_bag_keeps_its_item()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_ADDMOVE_FIVE, 1));
		LevelTests.PlayLastTurn(LevelTests.StartLevel(game));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<FailureUseItemPopup>()));
		Assert.True(Game.Click(FailurePopup + "_buttonStop"));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<LevelResultPopup>() && PopupManager.instance.GetPopup<LevelResultPopup>()._closeButton.enabled && !NetworkController.isWaitingForResponse));
		Assert.False(user.medals.ContainsKey(1));
		Assert.True(Game.Click(Popups + "LevelResultPopup/_closeButton"));
		Assert.True(game.RunUntil(() => StageControl.instance == null && NewLobbyControl.instance != null && NewLobbyControl.instance.isAllReady));
		Assert.Equal(1, user.items[CommonRewardType.CRT_ADDMOVE_FIVE]);
		Assert.Equal(1u, LPCommon.instance._dicInventory[CommonRewardType.CRT_ADDMOVE_FIVE].nRemainCount);
	}

	// A bomb gone off on the bomb level (level 6) with a bomb trigger in the bag: the popup offers it, and its continue spends
	// it on the server and sets off the board's bombs; play goes on, no move taken.
	[Fact]
	public void A_bomb_gone_off_the_failure_popup_offers_the_bomb_trigger_whose_continue_sets_off_the_bombs()
	{
		using Game game = new Game();
		Replies.User user = Account(game, (CommonRewardType.CRT_BOMB_TRIGGER, 1));
		StageControl control = MissionTests.StartLevel(game, 6);
		Stage stage = control._stage;
		// The goal out of reach, and a bomb at the foot of column 8 whose last turn is the next move, made in column 0.
		Scoreboard.instance.mission.objectives[0].count = 999;
		stage.CollectJewels().Where(j => j.basehold.posX == 8 && j.equipment == Equipment.None).OrderBy(j => j.basehold.posY).First().EquipBomb(1);
		Assert.True(MissionTests.Match(stage, 0, 6, Category.Green));
		Assert.True(game.RunUntil(() => PopupManager.instance.IsPopupShown<FailureUseItemPopup>()));
		Assert.Equal("bombtrigger", UnityEngine.GameObject.Find(FailurePopup + "_itemIcon").GetComponent<UISprite>().spriteName);
		int turn = control.turn;
		Assert.True(Game.Click(FailurePopup + "_buttonContinue"));
		Assert.True(game.RunUntil(() => user.items[CommonRewardType.CRT_BOMB_TRIGGER] == 0 && !stage.isBusy && !PopupManager.instance.IsPopupShown<FailureUseItemPopup>()
			&& !stage.CollectJewels().Any(j => j.equipment == Equipment.Bomb)));
		Assert.False(stage.isFinished);
		Assert.Equal(turn, control.turn);
	}
}
