/*
 * Plays a finger-swipe clip chosen by direction and calls an optional callback a fixed 1.5 seconds
 * later, regardless of clip length.
 */
using UnityEngine;
using System;
using System.Collections;

public class FingerBase : MonoBehaviour
{
	#region Unity Inspector
	[SerializeField] private Animation _fingerAnimation;
	#endregion

	#region Interface
	public void PlayFingerAnimation(LPDirection dir, Action callBack = null)
	{
		switch(dir)
		{
		case LPDirection.North:
			_fingerAnimation.Play("DownToUp");
			break;
		case LPDirection.NorthEast:
			_fingerAnimation.Play("RightUp");
			break;
		case LPDirection.NorthWest:
			_fingerAnimation.Play("LeftUp");
			break;
		case LPDirection.South:
			_fingerAnimation.Play("UptoDown");
			break;
		case LPDirection.SouthEast:
			_fingerAnimation.Play("RightDown");
			break;
		case LPDirection.SouthWest:
			_fingerAnimation.Play("LeftDown");
			break;
		}
		// A direction without a case plays nothing but still schedules the callback; a new call
		// before 1.5 s replaces the stored callback, which then fires on the earlier timer.
		_callback = callBack;
		StartCoroutine(_aniPlayEnd());
	}
	#endregion
	#region Inner Method
	IEnumerator _aniPlayEnd()
	{
		yield return new WaitForSeconds(1.5f);
		if(_callback != null)
		{
			_callback();
			_callback = null;
		}
	}
	#endregion

	#region Private Field
	private Action _callback;
	#endregion
}
