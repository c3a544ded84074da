/*
 * Fills a list row with a skill's description and an icon built from its type and JSON integer
 * arguments.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PetSkillInfoAllItem : LPUIListItem
{
	[SerializeField]
	private UILabel _des;

	[SerializeField]
	private UISprite _icon;

	public void SetInfo(PetSkillBean skillInfo)
	{
		_des.text = skillInfo.skill_desc;
		int[] skillType = JsonConvert.DeserializeObject<int[]>(skillInfo.skill_args);
		PetUIController.SetPetSkillIcon(_icon, skillInfo.skill_type, skillType);
	}
}
