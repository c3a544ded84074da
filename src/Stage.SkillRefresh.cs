/*
 * One-shot passive that plays the equip sound, switches input to refresh item use, highlights for
 * it and removes itself.
 */
using UnityEngine;

public partial class Stage {
	public class SkillRefresh : IPassive {
		bool _isLocalUse;
		public SkillRefresh(bool isLocalUse) {
			_isLocalUse = isLocalUse;
		}
		
		public void Process(Stage s) {
			Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
			s.NewInput(new InputForUsingItem(ItemTypeInGame.Refresh, _isLocalUse));
			s.HIghlightForUsingRefresh();
			s.Remove(this);
		}
	}


}
