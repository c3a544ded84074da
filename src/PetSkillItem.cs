/*
 * Fills a paged skill entry with its unlock level, description and an icon built from the skill
 * type and JSON arguments.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PetSkillItem : LPPageViewItem
{
	[SerializeField]
	private UILabel _level;

	[SerializeField]
	private UILabel _des;

	[SerializeField]
	private UISprite _icon;

	public void SetInfo(short level, PetSkillBean skillInfo)
	{
		// The level is followed by a localized suffix; for example level 3 renders as "3" plus
		// that text.
		_level.text = string.Format("{0}" + Localization.Get("lb_label_ji"), level);
		_des.text = skillInfo.skill_desc;
		int[] skillType = JsonConvert.DeserializeObject<int[]>(skillInfo.skill_args);
		PetUIController.SetPetSkillIcon(_icon, skillInfo.skill_type, skillType);
	}
}
