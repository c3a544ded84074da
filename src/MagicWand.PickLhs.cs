/*
 * Routes a board pick made while an item is selected to that item's action. With no item selected,
 * it falls back to normal PickLhs input. For a selected base hold, it clears input, requests the
 * item and runs the item's effect in the request callback. Magic swap instead hands off to
 * PickMagicSwapRhs for a second pick. Item types without a case end item use.
 */
using UnityEngine;

public partial class Stage {
	public class InputForUsingItem : IInput {
		ItemTypeInGame _itemType;

		bool _isLocalUse;

		public InputForUsingItem(ItemTypeInGame type, bool isLocaluse) {
			_itemType = type;
			_isLocalUse = isLocaluse;
		}

		public void Process(Stage s) {
			var baseHold = s.GetSelectedBaseHoldForUsingItem(_itemType);
			// The selected item is checked before the base hold, so a cleared selection returns to
			// normal picking even when the pick hit a hold.
			if (s._selectedItem == ItemTypeInGame.None) {
				s.NewInput(new PickLhs());
			} else if (baseHold) {
				switch (_itemType) {
					case ItemTypeInGame.Hammer:
						{
							// Hammer use is blocked only when the tutorial click check passes, a
							// tutorial is running and the picked hold is not the tutorial's hold.
							var tutorial = true;

							if (StageControl.instance._stage.CanClick(TutorialManager.TutorialStep.Outside_4, 2)) {
								if (TutorialManager.instance.isOnGoing) {
									tutorial = false;
									var pos = TutorialManager.Tutorial_805_BaseHold;
									if (StageControl.instance._stage.GetBaseHold((int)pos.x, (int)pos.y) == baseHold) {
										tutorial = true;

										// The tutorial advances only when the scripted hold is
										// hammered.
										TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_4, false);
									}
								} else {
									tutorial = true;
								}
							}

							if (tutorial) {
								s.NewInput(null);

								s.RequestUsingItem(CommonRewardType.CRT_HAMMER, () => {
											s.UseHammer(baseHold);
									},_isLocalUse);
									LPCommon.instance.startGameInfo.AddItemUseLog(ItemTypeInGame.Hammer, 1);
							}
						}
						break;
					case ItemTypeInGame.MagicWand:
						s.NewInput(null);

						s.RequestUsingItem(CommonRewardType.CRT_MAGICSTICK, () => {
							s.UseMagic(baseHold);
						},_isLocalUse);
							LPCommon.instance.startGameInfo.AddItemUseLog(ItemTypeInGame.MagicWand, 1);
						break;
					case ItemTypeInGame.MagicSwap:
						// Magic swap defers the request: the picked jewel becomes lhs for
						// PickMagicSwapRhs, which requests the item only after a neighbor is
						// chosen.
						var input = new PickMagicSwapRhs(baseHold.jewel, _isLocalUse);

						s.NewInput(input);

						s.ShowMagicGloveArround(baseHold.jewel);
						break;
					case ItemTypeInGame.PlusTurn:
						s.NewInput(null);

						s.RequestUsingItem(CommonRewardType.CRT_ADDMOVE_FIVE, () => {
							s.UseShoes();
						},_isLocalUse);

						GameUIControl.instance.HideUsingItemPopup<UsingShoesPopup>();
							LPCommon.instance.startGameInfo.AddItemUseLog(ItemTypeInGame.PlusTurn, 1);
						break;
					case ItemTypeInGame.Refresh:
						s.NewInput(null);

						s.RequestUsingItem(CommonRewardType.CRT_REFRESH, () => {
							s.UseRefesh();
						},_isLocalUse);
							LPCommon.instance.startGameInfo.AddItemUseLog(ItemTypeInGame.Refresh, 1);
						break;
					default:
						s.FinishUsingItem();
						break;
				}
			}
		}
	}
}
