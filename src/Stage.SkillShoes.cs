/*
 * One-shot passive that plays the equip sound, switches input to extra-turn item use, highlights
 * for it and removes itself.
 */
using UnityEngine;

public partial class Stage {
	public class SkillShoes : IPassive {
		bool _isLocalUse;
		public SkillShoes(bool isLocalUse) {
			_isLocalUse = isLocalUse;
		}
		
		public void Process(Stage s) {
			Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
			s.NewInput(new InputForUsingItem(ItemTypeInGame.PlusTurn, _isLocalUse));
			s.HIghlightForUsingShoes();
			s.Remove(this);
		}
	}


}
