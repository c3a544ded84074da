/*
 * Bonus button record whose SetInfo copies level and medal count from a play-info entry, ignoring
 * null.
 */
using UnityEngine;
using System.Xml.Serialization;

public class BonusData : ButtonData
{
	public int level = 1;
	public int medal = 0;

	public UISprite.Flip flip = UISprite.Flip.Nothing;
	public HorizontalBonus.RoadDirection direction;

	public void SetInfo(LEVEL_PLAYINFO info)
	{
		if(info == null)
			return;

		this.level = info.nLevel;
		this.medal = info.nMedals;
	}
}
