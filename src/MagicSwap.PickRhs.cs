/*
 * Handles the second pick of the magic swap item. If the selected hold's jewel is a neighbor of
 * the first jewel, the item is requested and the swap is spawned in its callback. Otherwise the
 * new jewel becomes the first pick.
 */
using UnityEngine;

public partial class Stage {
	public class PickMagicSwapRhs : IInput {
		bool _isLocalUse;
		public PickMagicSwapRhs(Jewel lhs, bool isLocalUse) {
			this.lhs = lhs;
			_isLocalUse = isLocalUse;
		}
		
		public Jewel lhs { get; private set; }
		
		public void Process(Stage s) {
			var baseHold = s.GetSelectedBaseHoldForUsingItem(ItemTypeInGame.MagicSwap);
			if (!baseHold || !baseHold.jewel || lhs.basehold.hasWall(baseHold))
				return;

			var rhs = baseHold.jewel;
			if (!rhs ||
			    lhs == rhs) {
				return;
			}
			
			
			if (lhs.IsNeighbor(rhs)){
				s.NewInput(null);
				
				Logger.Log("(" + lhs.x + ", " + lhs.y + ") swap (" + rhs.x + ", " + rhs.y + ")");
				
				s.RequestUsingItem(CommonRewardType.CRT_MAGIC_HAND, () => {
					NewbieDotController.Send("scene", "stamp", "use", ItemUtils.GetItemName(CommonRewardType.CRT_MAGIC_HAND));
					s.StartCoroutine(s._spawnAfterSwap(lhs, rhs));
				},_isLocalUse);
				LPCommon.instance.startGameInfo.AddItemUseLog(ItemTypeInGame.MagicSwap, 1);
			}
			else{
				// A pick that is not a neighbor replaces lhs, so the next Process call measures
				// adjacency from this jewel.
				lhs = rhs;
				s.ShowMagicGloveArround(lhs);
			}
		}
	}
}
