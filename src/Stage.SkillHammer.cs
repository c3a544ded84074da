/*
 * One-shot passive that plays the equip sound, switches input to hammer item use, highlights for
 * it and removes itself.
 */
using UnityEngine;

public partial class Stage {
	public class SkillHammer : IPassive {
		bool _isLocalUse;
		public SkillHammer(bool isLocalUse) {
			_isLocalUse = isLocalUse;
		}
		
		public void Process(Stage s) {
			Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
			s.NewInput(new InputForUsingItem(ItemTypeInGame.Hammer, _isLocalUse));
			s.HIghlightForUsingHammer();
			s.Remove(this);
		}
	}


}
