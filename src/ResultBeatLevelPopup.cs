/*
 * Shows the result popup after a level is beaten: it animates the player's entry and a set number
 * of friend entries, then lets the player share with the friends still selected. ShowBeatLevelAni
 * starts a coroutine that reveals _me and the rotate effect, then reveals the first othersCnt
 * friend slots 0.2 seconds apart, and calls the completion callback once _me's clip length has
 * passed. ShareBeatLevel collects the selected slots. If there are any, it asks for confirmation,
 * then sends a share request and calls close; otherwise it shows a prompt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResultBeatLevelPopup : MonoBehaviour
{
	#region member variables

	public ResultBeatLevelUser _me = null;
	public ResultBeatLevelUser[] _others = null;
	public GameObject _rotateEff = null;

	private float[] _othersPos = { 184.0f, 45.0f, 308.0f, -7.0f, 184.0f, 374.0f };
	private int _othersCnt = 0;

	private string _curLevel = string.Empty;

	#endregion

	#region Get, Set

	/// <summary>
	/// Number of leading slots in _others that the animation reveals; set it before
	/// ShowBeatLevelAni, since slots at or past it are left untouched.
	/// </summary>
	public int othersCnt
	{
		get { return _othersCnt; }
		set { _othersCnt = value; }
	}

	#endregion Get,Set

	#region Unity lifecycle

	void OnDestroy()
	{
		_me = null;
		_rotateEff = null;

		// Requires _others to be assigned, as the loop reads its length.
		for (int i = 0; i < _others.Length; ++i)
		{
			_others[i] = null;
		}
	}

	#endregion

	#region public functions

	public void SetInfo(RES_V200_PlayLevelResult result)
	{
	}

	#endregion

	public List<ResultBeatLevelUser> GetSelectFriends()
	{
		List<ResultBeatLevelUser> lstResult = new List<ResultBeatLevelUser>();

		// Checks every slot, not just the first othersCnt, and keeps array order in the result.
		for (int i = 0; i < _others.Length; ++i )
		{
			if (_others[i].IsSelect())
			{
				Logger.Log("GetSelectFriends mid = " + _others[i].mid);
				lstResult.Add(_others[i]);
			}
		}

		return lstResult;
	}

	public void ShareBeatLevel(string curLevel, Action close = null, Action deny = null)
	{		
		_curLevel = curLevel;

		var lstSelect = GetSelectFriends();

		// With nothing selected, both buttons of the prompt run deny, so close is not called on
		// this path.
		if (lstSelect.Count > 0)
		{			
			var strTxt = Localization.Get("game_result_level_reward");
			// The request is sent only from the dialog's OK callback, which captures this
			// selection list.
			LPCommonDialog.ShowOkay(strTxt, () => SendLineMessage(lstSelect, close), deny);
		}
		else
		{
			LPCommonDialog.ShowOkay(Localization.Get("game_result_choose_friend"), deny, deny);
		}
	}

	private void SendLineMessage(List<ResultBeatLevelUser> lstSelect, Action close)
	{
		REQ_ShareRankingReward req            = new REQ_ShareRankingReward();
		req.userNo                            = LPCommon.instance.user._number;
		req.shareMsgType                      = (int)MessageBoxSharingType.RANK_REWARD;

		// close runs as soon as HttpAsyncCall returns; no response is handled here.
		NetworkController.instance.HttpAsyncCall(req);

		if (close != null)
		{
			close();
		}
	}

	public void ShowBeatLevelAni(Action _complete)
	{
		// The coroutine belongs to this MonoBehaviour, so disabling or destroying the popup stops
		// it and _complete never runs.
		StartCoroutine(_animationLevel(_complete));
	}

	private IEnumerator _animationLevel(Action _complete)
	{
		Speaker.instance.Play(SoundTags.IG_FX_LEVELOVER);

		Logger.Log("_animationLevel");
		yield return new WaitForSeconds(0.2f);

		_me.gameObject.SetActive(true);
		_me.GetComponent<Animation>().Play();
		_me.DownloadPhoto();

		_rotateEff.gameObject.SetActive(true);
		_rotateEff.GetComponent<Animation>().Play();

		// Example: othersCnt 2 with three slots reveals slots 0 and 1, waiting 0.2 seconds after
		// each, and leaves slot 2 as it was.
		for (int i = 0; i < _others.Length; ++i)
		{
			if (i < _othersCnt)
			{
				_others[i].gameObject.SetActive(true);
				_others[i].GetComponent<Animation>().Play();
				_others[i].DownloadPhoto();

				yield return new WaitForSeconds(0.2f);
			}
		}


		// This wait starts after the last friend delay and needs _me to have an Animation with a
		// clip.
		yield return new WaitForSeconds(_me.GetComponent<Animation>().clip.length);

		if(_complete != null)
		{
			_complete();
		}
	}
}
