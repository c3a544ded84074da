/*
 * One-shot passive that plays the equip sound, switches input to magic swap item use, highlights
 * for it and removes itself.
 */
using UnityEngine;

public partial class Stage {
	public class SkillMagicSwap : IPassive {
		bool _isLocalUse;
		public SkillMagicSwap(bool isLocalUse) {
			_isLocalUse = isLocalUse;
		}
		
		public void Process(Stage s) {
			Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
			s.NewInput(new InputForUsingItem(ItemTypeInGame.MagicSwap, _isLocalUse));
			s.HIghlightForUsingMagicSwap();
			s.Remove(this);
		}
	}

}
