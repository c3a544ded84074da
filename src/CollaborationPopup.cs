/*
 * Shows a localized collaboration message and keeps the OK action in _okay. Init clears the base
 * delegate. OnOkay ignores taps while a network response is pending; otherwise it installs _okay
 * as the delegate just before closing, so the shown code only hands that action to the base popup
 * when OK closes it.
 */
using System;
using UnityEngine;
using XLua;
[Hotfix]
public class CollaborationPopup : LPCommonPopup
{
	public UILabel _descLabel;
	public UILabel _okLabel;
	public UIButton _cancelButton;
	public UnityEngine.GameObject _anchor;

	Action _okay;

	public override void OnDestroy ()
	{
		base.OnDestroy ();
		_okay = null;
		_descLabel = null;
		_okLabel = null;
		_cancelButton = null;
		_anchor = null;
	}

	public void OnOkay ()
	{
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_CLOSE);
		if (NetworkController.isWaitingForResponse)
			return;
		// The lambda reads _okay when the delegate runs, and it skips the call if _okay is null.
		SetDelegate (() => {
			if (_okay != null) _okay();
		});
		OnClosePopupButtonClicked ();
	}

	public void Init (Action next)
	{
		_descLabel.text = Localization.Get ("lb_msg_collaboration");
		_okLabel.text = Localization.Get ("lb_msg_gotolinepop");
		_okay = next;
		
		SetDelegate (null);
	}	
}
