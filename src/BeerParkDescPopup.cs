/*
 * Popup whose label shows the localized park description text on start.
 */
using UnityEngine;

public class BeerParkDescPopup : LPCommonPopup
{
	public UILabel label;

	private void Start()
	{
		label.text = Localization.Get("lb_beerpark_desc");
	}
}
