// Stand-in for the SysFont plugin's UISysFontLabel (an NGUI widget drawing text with the device's system
// font), written from its callers in src/. Nothing renders: without a font renderer each character counts
// as fontSize wide, as the NGUI label stand-in measures.
using UnityEngine;

public class UISysFontLabel : UIWidget
{
	public int fontSize = 20;
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public int textWidth
	{
		get { return mText.Length * fontSize; }
	}
}
