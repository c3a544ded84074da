// Stand-in for the SysFont plugin's UISysFontLabel (an NGUI label drawn with the device's system font),
// written from its callers in src/: they use it as a UILabel (LPCommon.EllipsisLabel takes it) and read its
// text and textWidth. Nothing renders: textWidth is the printed width as the NGUI label stand-in measures it.
using UnityEngine;

public class UISysFontLabel : UILabel
{
	public int textWidth
	{
		get { return Mathf.RoundToInt(printedSize.x); }
	}
}
