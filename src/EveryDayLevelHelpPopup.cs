using UnityEngine;

public class EveryDayLevelHelpPopup : LPCommonPopup
{
    public UILabel labelContent;
	// Use this for initialization
	void Start ()
    {
        // The help text is read from localization once, at Start.
        labelContent.text = Localization.Get("lb_everyday_help");
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
