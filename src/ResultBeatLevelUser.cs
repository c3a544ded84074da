/*
 * One entry in the beat-level popup. It stores a user's id, nickname and photo URL, shows the name
 * centred with an offset shadow, and keeps a select flag that two buttons mirror. SetInfo or
 * EmptyUser fills the entry and marks it selected, InitValue clears the selection, and
 * SelectFriend toggles it. DownloadPhoto restores the default texture first and requests the photo
 * only when a URL is stored.
 */
using System;
using UnityEngine;

public class ResultBeatLevelUser : MonoBehaviour 
{
    #region member variables

    public UISysFontLabel		_name		= null;
	public UISysFontLabel		_nameShadow = null;
    public UITexture            _photo      = null;

	public GameObject			_selectBtn	= null;
	public GameObject			_deselctBtn = null;

	public Texture2D			_defaultTexture = null;

    private string              _photoUrl = string.Empty;
	private string				_mid = null;
	private string				_nick = null;
	private	bool				_bSelect = false;

    #endregion

	#region Get/Set

	public string mid
	{
		get { return _mid; }
	}

	public string nick
	{
		get { return _nick; }
	}

	#endregion Get/Set

	#region Unity lifecycle

	private void OnDestroy()
	{
		_name = null;
		_nameShadow = null;
		_photo = null;
		_selectBtn = null;
		_deselctBtn = null;
	}

	#endregion

	#region public functions

	public void SetInfo(LPUser user)
	{
        Logger.Log("ResultBeatLevelUser SetInfo");

		// The name is shortened with an ellipsis to width 130, then centred by moving x to minus
		// half its rendered width. For example, textWidth 100 gives x -50.
		LPCommon.EllipsisLabel(ref _name, user._nick.ToString(), 130);
		Vector3 vecNamePos = _name.transform.localPosition;
		vecNamePos.x = -_name.textWidth / 2.0f;
		_name.transform.localPosition = vecNamePos;

		_nameShadow.text = _name.text;

		// The shadow sits 2 units right of and 2 units below the name.
		vecNamePos.x += 2;
		vecNamePos.y -= 2;
		_nameShadow.transform.localPosition = vecNamePos;

		_photoUrl = user._photo;
		_mid = user._mid;
		_nick = user._nick;

		_bSelect = true;

		if (_selectBtn)
			_selectBtn.SetActive(true);

		if (_deselctBtn)
			_deselctBtn.SetActive(false);
	}

	/// <summary>
	/// Leaves the labels and photo as they were; the empty URL means DownloadPhoto only applies the
	/// default texture.
	/// </summary>
	public void EmptyUser(string mid)
	{
		_photoUrl = string.Empty;
		_mid = mid;
		_nick = string.Empty;

		_bSelect = true;

		if (_selectBtn)
			_selectBtn.SetActive(true);

		if (_deselctBtn)
			_deselctBtn.SetActive(false);
	}

	public void InitValue()
	{
		_bSelect = false;

		if (_selectBtn)
			_selectBtn.SetActive(false);

		if (_deselctBtn)
			_deselctBtn.SetActive(true);
	}

	public void DownloadPhoto()
	{
		SetDefaultTexture();

		if (_photoUrl != String.Empty)
			DownLoadUrl.instance.Download(_photo, _photoUrl, _mid);
	}

	private void SetDefaultTexture()
	{
		if (_photo)
		{
			Texture thisTexture = _photo.mainTexture;

			// Only a texture with an empty name is destroyed and replaced by the default; a named
			// texture stays in place.
			if (thisTexture && thisTexture.name.Length == 0)
			{
				UnityEngine.Object.Destroy(thisTexture);

				if (_defaultTexture)
				{
					_photo.mainTexture = _defaultTexture;
				}
			}
		}
	}

	public void SelectFriend()
	{
		Logger.Log("SelectFriend");

		Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);

		// Unlike SetInfo, this uses both buttons without checks, so both must be assigned.
		if (_bSelect)
		{
			_bSelect = false;

			_selectBtn.SetActive(false);
			_deselctBtn.SetActive(true);
		}
		else
		{
			_bSelect = true;

			_deselctBtn.SetActive(false);
			_selectBtn.SetActive(true);
		}
	}

	public bool IsSelect()
	{
		return _bSelect;
	}

	#endregion
}
