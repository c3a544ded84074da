/*
 * Shows a login or attendance event message popup and, when confirmed, closes it and hands control
 * to a continuation. InitPopup places the popup at the local origin, shows the attendance title,
 * sets the message text and stores the continuation through SetDelegate. OnOkay picks one of two
 * paths based on LPCommon.instance.attendEvent. With an event, it guards with the inherited close
 * flag, may animate, then deactivates, unregisters from PopupManager and runs the delegate.
 * Without one, it replaces the stored delegate and uses the base close handler.
 */
using System;
using UnityEngine;

public class LoginEventPopup : LPCommonPopup
{
	public UILabel _message;

	public GameObject _loginEvtTitle;

	public GameObject _attentEvtTitle;

	public override void OnDestroy()
	{
		base.OnDestroy();
		_message = null;
		_loginEvtTitle = null;
		_attentEvtTitle = null;
	}

	/// <summary>
	/// The attendance title is always shown and the login title hidden. The stored action runs when
	/// OnOkay closes the popup.
	/// </summary>
	public void InitPopup(string msg, Action next, LOGIN_EVT type)
	{
		base.gameObject.SetActive(value: true);
		base.gameObject.transform.localPosition = Vector3.zero;
		_loginEvtTitle.SetActive(value: false);
		_attentEvtTitle.SetActive(value: true);
		SetDelegate(next, doOnlyDelegate: false);
		_message.text = msg;
	}

	public void OnOkay()
	{
		if (LPCommon.instance.attendEvent != null)
		{
			// Since close is set before any animation starts, repeated taps during the closing
			// animation return here.
			if (!base.gameObject.activeSelf || close)
			{
				return;
			}
			Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
			close = true;
			// With _scaleEff off, the popup is hidden, removed and handed on without the scale
			// animation.
			if (_scaleEff)
			{
				// A 0.1 s settle to 0.98 scale is followed by a 0.35 s shrink to zero. Only the
				// second callback hides, unregisters and runs the delegate, so the continuation
				// waits for the full animation.
				AnimateScale.Do(_popup, EZAnimation.ANIM_MODE.To, Vector3.one, new Vector3(0.98f, 0.98f, 0.98f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutVibration), 0.1f, 0f, null, delegate(EZAnimation anim)
				{
					AnimateScale.Do(_popup, EZAnimation.ANIM_MODE.To, _popup.transform.localScale, Vector3.zero, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Start), 0.35f, 0f, null, delegate(EZAnimation anim2)
					{
						base.gameObject.SetActive(value: false);
						PopupManager.instance.RemoveEnablePopup(this);
						DoDelegate();
					});
				});
			}
			else
			{
				base.gameObject.SetActive(value: false);
				PopupManager.instance.RemoveEnablePopup(this);
				DoDelegate();
			}
		}
		else
		{
			// This overwrites whatever InitPopup stored, so the next startup popup check runs
			// instead.
			Action next = delegate
			{
				LPCommon.instance.CheckNextPopupOnStart();
			};
			SetDelegate(next, doOnlyDelegate: false);
			OnClosePopupButtonClicked();
		}
	}
}
