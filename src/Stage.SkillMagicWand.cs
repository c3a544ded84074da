/*
 * One-shot passive that plays the equip sound, switches input to magic wand item use, highlights
 * for it and removes itself.
 */
using UnityEngine;

public partial class Stage {
	public class SkillMagicWand : IPassive {
		bool _isLocalUse;
		public SkillMagicWand(bool isLocalUse) {
			_isLocalUse = isLocalUse;
		}
		
		public void Process(Stage s) {
			Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
			s.NewInput(new InputForUsingItem(ItemTypeInGame.MagicWand, _isLocalUse));
			s.HIghlightForUsingMagicWand();
			s.Remove(this);
		}
	}


}
