/*
 * Shows a centered popup and hands InitPopup's callback to SetDelegate; OnOkay plays a close
 * sound, then closes through the base popup.
 */
using System;
using UnityEngine;

using XLua;
[Hotfix]
public class BeerOpenLevelPopup : LPCommonPopup
{
	public void InitPopup (Action next)
	{
		if (LobbyUIControl.instance) {
			gameObject.SetActive (true);
		}

		gameObject.transform.localPosition = Vector3.zero;
		SetDelegate (next);
	}

	public void OnOkay ()
	{
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_CLOSE);
		OnClosePopupButtonClicked ();
	}
}
