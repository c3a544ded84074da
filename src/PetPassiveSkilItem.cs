/*
 * Shows one passive-skill slot for the current pet. SetItemInfo caches the pet, the unlock level
 * and the skill, then InitUI shows either the skill description or a locked panel that gives the
 * required level. OnResetClick asks for confirmation and then sends a skill reset request through
 * the skill view.
 */
using System;
using UnityEngine;

public class PetPassiveSkilItem : MonoBehaviour
{
	[SerializeField]
	private GameObject _skillGo;

	[SerializeField]
	private GameObject _noSkillGo;

	[SerializeField]
	private UILabel _itemDes;

	[SerializeField]
	private UISprite _icon;

	[SerializeField]
	private GameObject _newMark;

	[SerializeField]
	private UILabel _tipesLable;

	public UserPetClientBean _currentPetData;

	private short _lockLevel;

	private PetSkillBean _skillInfo;

	public void SetItemInfo(short level, PetSkillBean skillInfo)
	{
		_currentPetData = PetUIController.instance.GetCurrentPetData();
		_lockLevel = level;
		_skillInfo = skillInfo;
		InitUI();
	}

	public void InitUI()
	{
		// With no current pet the UI is left in its previous state.
		if (_currentPetData == null)
		{
			return;
		}
		// Reaching the lock level unlocks the slot; for example a level 5 pet with lock level 5
		// shows the skill.
		if (_currentPetData.pet_level >= _lockLevel && _skillInfo != null)
		{
			_noSkillGo.SetActive(false);
			_skillGo.SetActive(true);
			_itemDes.text = _skillInfo.skill_desc;
		}
		else
		{
			_noSkillGo.SetActive(true);
			_skillGo.SetActive(false);
			_tipesLable.text = string.Format(Localization.Get("lb_pet_to_upLevel"), _lockLevel);
		}
	}

	public void OnResetClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// When offline, the hint is shown and no dialog appears.
		if (!NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			string content = string.Format(Localization.Get("lb_pet_skill_reset_cost"), PetUIController.instance.PetData.pet_skill_reset_cost);
			LPCommonDialog.ShowYesNo(content, delegate
			{
				PetUIController.instance.skillView.REQResetPetSkill(_currentPetData.pet_id, _skillInfo.skill_id);
			}, (Action)null);
		}
	}
}
