/*
 * A popup whose label is set to localized text on Start.
 */
using UnityEngine;

public class RewardChapterDescPopup : LPCommonPopup
{
	public UILabel label;

	private void Start()
	{
		label.text = Localization.Get("lb_rewardchapter_desc");
	}
}
