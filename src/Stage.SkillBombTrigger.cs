/*
 * One-shot passive that plays the equip sound, highlights for the bomb trigger item, then removes
 * itself.
 */
using UnityEngine;

public partial class Stage {
	
	public class SkillBombTrigger : IPassive {
		bool _isLocalUse;
		public SkillBombTrigger(bool isLocalUse) {
			_isLocalUse = isLocalUse;
		}
		
		public void Process(Stage s) {
			Speaker.instance.Play(SoundTags.LB_FX_ITEM_EQUIP);
			s.HIghlightForUsingBombTrigger(_isLocalUse);
			s.Remove(this);
		}
	}
}
