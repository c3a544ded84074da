/*
 * Sets a tip cell's text, slides it left, then slides it back right four seconds later.
 */
using XLua;
using UnityEngine;

public class LPAchievementTipItem : LPUIListItem {

	[SerializeField]
	private UILabel _message;

	public void SetInfo(string msg){
		gameObject.SetActive (true);
		_message.text = msg;
		float x = 1.19f;
		if (UITools.isIphoneX) {
			// On iPhone X the 1.19 world-unit offset is scaled by 1136 divided by the NGUI root's
			// manual height.
			var ratio = 1136f / UITools.GetNGUIRootManualHeight ();
			x *= ratio;
		}
		iTween.MoveBy(gameObject,iTween.Hash("x",-x,"easeType","easeInOutExpo","loopType",
			"none","delay",0.1,"time",1));//后移，单位根据世界坐标
		iTween.MoveBy(gameObject,iTween.Hash("x",x,"easeType","easeInOutExpo","loopType",
			"none","delay",4,"time",1));//后移，单位根据世界坐标
	}
}
