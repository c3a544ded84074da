/*
 * Fills the popup's title and three content labels with localized strings, looked up by fixed
 * keys, when Unity starts the component.
 */
using UnityEngine;

public class LevelStartHelpPopup : LPCommonPopup
{
	public UILabel labeltitle;

	public UILabel labelContent1;

	public UILabel labelContent2;

	public UILabel labelContent3;

	/// <summary>
	/// Unity calls Start once, before the component's first frame update.
	/// </summary>
	private void Start()
	{
		labeltitle.text = Localization.Get("lb_starthelp_title");
		labelContent1.text = Localization.Get("lb_starthelp_content_1");
		labelContent2.text = Localization.Get("lb_starthelp_content_2");
		labelContent3.text = Localization.Get("lb_starthelp_content_3");
	}
}
