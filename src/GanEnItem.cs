/*
 * Shows one reward: setInfo picks the icon sprite for the reward type and prints the count.
 */
using UnityEngine;

public class GanEnItem : MonoBehaviour
{
	public UISprite icon;
	public UILabel count;
	void Start ()
	{
		
	}

	public void setInfo(CommonRewardType type, uint iCount)
	{
		icon.spriteName = ItemUtils.GetSpriteNameByRewardType (type);
		count.text = iCount.ToString ();
	}
}
