/*
 * A list row in a help-request popup that shows one friend record from RES_GetFriendListData.
 * SetData stores the record and two flags, clears the selection, resets the avatar and starts the
 * photo load, then shows or hides the asked, helped and checkbox marks. OnClicked either shows a
 * localized notice for an already-asked row, or toggles selection and reports the row to
 * clickedDelegate. OnEnable reloads the photo, and OnDisable resets the avatar and passes the icon
 * URL to the downloader's cancel call.
 */
using System;
using UnityEngine;
using XLua;

public class AskForHelpPopupListItem : LPUIListItem
{
	[SerializeField]
	private UISprite _avatar1;
	[SerializeField]
	private UITexture _avatar2;
	[SerializeField]
	private UILabel _name;
	[SerializeField]
	private GameObject _checkmark;
	[SerializeField]
	private GameObject _helpedmark;
	[SerializeField]
	private GameObject _askedmark;
	[SerializeField]
	private GameObject _checkmarkBg;
	/// <summary>
	/// _marked only drives _helpedmark, while _sended drives _askedmark, hides _checkmarkBg and
	/// blocks selection in OnClicked.
	/// </summary>
	private bool _marked;
	private bool _sended;

	private bool _selected;

	private RES_GetFriendListData _data;

	public Action<AskForHelpPopupListItem> clickedDelegate;

	/// <summary>
	/// Each static DelegateBridge is an XLua hotfix slot: when it is non-null, the matching member
	/// forwards its call there and skips the C# body below.
	/// </summary>
	private static DelegateBridge _c__Hotfix0_ctor;
	private static DelegateBridge __Hotfix0_get_selected;
	private static DelegateBridge __Hotfix0_set_selected;
	private static DelegateBridge __Hotfix0_get_data;
	private static DelegateBridge __Hotfix0_SetData;
	private static DelegateBridge __Hotfix0_OnDestroy;
	private static DelegateBridge __Hotfix0_OnClicked;
	private static DelegateBridge __Hotfix0_OnDisable;
	private static DelegateBridge __Hotfix0_OnEnable;
	private static DelegateBridge __Hotfix0_DownloadPhoto;
	private static DelegateBridge __Hotfix0_SetDefaultTexture;

	public AskForHelpPopupListItem()
	{
		DelegateBridge _gen_hotfix = _c__Hotfix0_ctor;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp7(this);
		}
	}

	public bool selected
	{
	    get
	    {
	        DelegateBridge _gen_hotfix = __Hotfix0_get_selected;
	        if(_gen_hotfix != null)
	        {
	            return _gen_hotfix.__Gen_Delegate_Imp6(this);
	        }

	        return _selected;
	    }
	    set
	    {
	        DelegateBridge _gen_hotfix = __Hotfix0_set_selected;
	        if(_gen_hotfix != null)
	        {
	            _gen_hotfix.__Gen_Delegate_Imp18(this, value);
	            return;
	        }

	        _selected = value;
		    // Going through this setter keeps _checkmark in step with the flag; writing _selected
		    // directly would leave the checkmark showing the old state.
		    _checkmark.SetActive(value);
	    }
	}

	public RES_GetFriendListData data
	{
	    get
	    {
	        DelegateBridge _gen_hotfix = __Hotfix0_get_data;
	        if(_gen_hotfix != null)
	        {
	            return (RES_GetFriendListData)_gen_hotfix.__Gen_Delegate_Imp43(this);
	        }

	        return this._data;
	    }
	}

	public void SetData(RES_GetFriendListData data, bool sended, bool marked)
	{
		DelegateBridge _gen_hotfix = __Hotfix0_SetData;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp44(this, data, sended, marked);
			return;
		}

		this._data = data;
		this._sended = sended;
		this._marked = marked;
		// Every SetData call starts the row unselected, and the old texture is cleared before
		// DownloadPhoto runs for the new URL.
		selected = false;
		SetDefaultTexture();
		DownloadPhoto();
		_name.text = SettingPopup.CutUotStr(data.name, 7);
		_askedmark.SetActive(this._sended);
		_helpedmark.SetActive(this._marked);
		// Rows already asked hide the checkbox background because OnClicked never lets them be
		// selected.
		_checkmarkBg.SetActive(!this._sended);
	}

	private void OnDestroy()
	{
		DelegateBridge _gen_hotfix = __Hotfix0_OnDestroy;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		_avatar1 = null;
		_avatar2 = null;
		_name = null;
		_checkmark = null;
		_data = null;
		clickedDelegate = null;
	}

	public void OnClicked()
	{
		DelegateBridge _gen_hotfix = __Hotfix0_OnClicked;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// For an asked row, the click only shows the notice, so selection stays false and
		// clickedDelegate is not called.
		if (_sended)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_ask_for_help_already_asked"));
			return;
		}

		selected = !selected;
		if (clickedDelegate != null)
			clickedDelegate(this);
	}

	private void OnDisable()
	{
		DelegateBridge _gen_hotfix = __Hotfix0_OnDisable;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Outside play mode the method does nothing.
		if (!Application.isPlaying)
			return;
		SetDefaultTexture();
		// A cancel is requested only when the row has a non-empty icon URL and a live DownLoadUrl
		// instance.
		if (_data == null || string.IsNullOrEmpty(_data.iconUrl))
			return;
		if (DownLoadUrl.instance)
			DownLoadUrl.instance.CancelDownload(_data.iconUrl, _avatar2);
	}

	private void OnEnable()
	{
		DelegateBridge _gen_hotfix = __Hotfix0_OnEnable;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		DownloadPhoto();
	}

	public void DownloadPhoto()
	{
		DelegateBridge _gen_hotfix = __Hotfix0_DownloadPhoto;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// With no data or an empty URL, the default avatar stays as set by SetDefaultTexture.
		if (_data == null || string.IsNullOrEmpty(_data.iconUrl))
			return;
		SettingPopup.DownloadPhoto(_avatar1, _avatar2, _data.iconUrl, _data.number);
	}

	public void SetDefaultTexture()
	{
		DelegateBridge _gen_hotfix = __Hotfix0_SetDefaultTexture;
		if(_gen_hotfix != null)
		{
			_gen_hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Any texture on _avatar2 is destroyed with DestroyImmediate, with assets allowed, and
		// then cleared. _avatar1 is then shown as the fallback picture.
		if (!MUtilUnity.IsNullOrDestroyed((object)_avatar2.mainTexture))
		{
			var tex = _avatar2.mainTexture;
			if (tex)
			{
				UnityEngine.Object.DestroyImmediate(tex, true);
				_avatar2.mainTexture = null;
			}
		}

		if (_avatar1)
			_avatar1.gameObject.SetActive(true);
	}
}
