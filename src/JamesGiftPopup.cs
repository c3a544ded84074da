/*
 * Confirm plays the close sound, then closes the popup unless a network response is still pending.
 */
using XLua;
using UnityEngine;

public class JamesGiftPopup : LPCommonPopup
{
	public void OnOkay(){
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_CLOSE);
		if (NetworkController.isWaitingForResponse) 
			return;
		
		OnClosePopupButtonClicked ();
	}
}
