/*
 * Drives the add-friend popup. ShowPopup resets it to show the ID input and search button.
 * OnSearchHandler sends a search request, and OnReceiveSearchFriend fills the player card from the
 * result and hides the input. OnAddPatnerHandler sends the add request and reports it through
 * GrowthyController, and OnReceiveSendAddFriend closes the popup. _headurl holds the avatar URL
 * across these calls. OnEnable restarts its download, and OnDisable cancels it and restores the
 * default sprite.
 */
using System;
using UnityEngine;
using RENVIVIA;

public class PartnerAddPopup : LPCommonPopup
{
	public UITexture _photoURL;

	public GameObject playerContainer;

	public UIInput inputTxt;

	public UILabel myIDLabel;

	public UIButton searchBtn;

	private long _friendNo;

	private string _friend_MID;

	private string _headurl = string.Empty;

	public long friendNo
	{
		get
		{
			return _friendNo;
		}
		private set
		{
			_friendNo = value;
		}
	}

	/// <summary>
	/// The getter is private, so other classes can set this ID but only this popup reads it.
	/// </summary>
	public string friend_MID
	{
		private get
		{
			return _friend_MID;
		}
		set
		{
			_friend_MID = value;
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		_photoURL = null;
		playerContainer = null;
		inputTxt = null;
		myIDLabel = null;
		searchBtn = null;
		friend_MID = null;
		_headurl = null;
	}

	public override void Awake()
	{
		base.Awake();
		// The ID shown to the player is the result of Tools.XorUserNo on their user number.
		myIDLabel.text = Tools.XorUserNo(LPCommon.instance.user._number);
	}

	public override void ShowPopup(Action completed = null, float completedDelay = 0f, bool needDayRefresh = false, bool ignoreAnim = false)
	{
		base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);
		inputTxt.gameObject.SetActive(true);
		searchBtn.gameObject.SetActive(true);
		Clear();
	}

	public void Clear()
	{
		playerContainer.SetActive(false);
		inputTxt.value = string.Empty;
	}

	public void OnSearchHandler()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		string value = inputTxt.value;
		if (string.IsNullOrEmpty(value))
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_shuruhaoyouid"));
			return;
		}
		REQ_SearchFriend rEQ_SearchFriend = new REQ_SearchFriend();
		rEQ_SearchFriend.userNo = LPCommon.instance.user._number;
		// The typed ID goes through long.Parse, then Tools.XorUserNo, then long.Parse again to get
		// friendNo. Non-numeric or out-of-range input makes long.Parse throw.
		rEQ_SearchFriend.friendNo = long.Parse(Tools.XorUserNo(long.Parse(value)));
		NetworkController.instance.HttpAsyncCall(rEQ_SearchFriend);
	}

	public void OnChangeInputID()
	{
	}

	public void OnAddPatnerHandler()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// Players at lastLevel 1 or below are stopped here with a hint, and no request is sent.
		if (LPCommon.instance.lastLevel <= 1)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_level_enough"));
			return;
		}
		REQ_SendAddFriend rEQ_SendAddFriend = new REQ_SendAddFriend();
		rEQ_SendAddFriend.userNo = LPCommon.instance.user._number;
		rEQ_SendAddFriend.friendNo = friendNo;
		NetworkController.instance.HttpAsyncCall(rEQ_SendAddFriend);
		string friend_MID = this.friend_MID;
		Logger.Log("PartnerAddPopup Friend_MTD : " + friend_MID);
		GrowthyController.RequestAddFriend(friend_MID);
	}

	public void OnShareIDHandler()
	{
		if ((bool)LobbyUIControl.instance)
		{
			PopupManager.instance.ShowPopup<SharedPopup>();
		}
	}

	public void OnReceiveSearchFriend(RES_SearchFriend msg)
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		playerContainer.SetActive(true);
		friendNo = msg.friendNo;
		friend_MID = msg.mid;
		inputTxt.gameObject.SetActive(false);
		searchBtn.gameObject.SetActive(false);
		playerContainer.transform.Find("name").GetComponent<UILabel>().text = SettingPopup.CutUotStr(msg.name, 4);
		playerContainer.transform.Find("level").GetComponent<UILabel>().text = string.Format(Localization.Get("lb_stage_number"), msg.friendCurrLevel);
		_headurl = msg.iconUrl;
		SetDefaultTexture();
		DownloadPhoto();
		// Searching your own number hides both the description and the add button.
		if (friendNo == LPCommon.instance.user._number)
		{
			playerContainer.transform.Find("desc").gameObject.SetActive(false);
			playerContainer.transform.Find("add_button").gameObject.SetActive(false);
		}
		else if (msg.isFriend || msg.isSendAddFriendReq)
		{
			playerContainer.transform.Find("desc").gameObject.SetActive(true);
			playerContainer.transform.Find("add_button").gameObject.SetActive(false);
			// The description reads "lb_yishihaoyou" for an existing friend, and
			// "lb_yifasonghaoyouqingqiu" when only a request is pending.
			playerContainer.transform.Find("desc").GetComponent<UILabel>().text = Localization.Get((!msg.isFriend) ? "lb_yifasonghaoyouqingqiu" : "lb_yishihaoyou");
		}
		else
		{
			playerContainer.transform.Find("desc").gameObject.SetActive(false);
			playerContainer.transform.Find("add_button").gameObject.SetActive(true);
		}
	}

	public void OnReceiveSendAddFriend(RES_SendAddFriend msg)
	{
		OnClosePopupButtonClicked();
	}

	private void OnDisable()
	{
		if (Application.isPlaying)
		{
			SetDefaultTexture();
			// A pending download is cancelled only when a URL was stored and DownLoadUrl.instance
			// exists.
			if (!string.IsNullOrEmpty(_headurl))
			{
				if ((bool)DownLoadUrl.instance)
				{
					DownLoadUrl.instance.CancelDownload(_headurl, _photoURL);
				}
			}
		}
	}

	private void OnEnable()
	{
		DownloadPhoto();
	}

	public void DownloadPhoto()
	{
		if (!string.IsNullOrEmpty(_headurl))
		{
			UISprite component = playerContainer.transform.Find("photo").GetComponent<UISprite>();
			SettingPopup.DownloadPhoto(component, _photoURL, _headurl, friendNo);
		}
	}

	public void SetDefaultTexture()
	{
		// The current texture is destroyed with asset destruction allowed and then cleared. After
		// that the default photo sprite is shown again.
		if (!MUtilUnity.IsNullOrDestroyed((object)_photoURL.mainTexture))
		{
			UnityEngine.Object mainTexture = _photoURL.mainTexture;
			if ((bool)mainTexture)
			{
				UnityEngine.Object.DestroyImmediate(mainTexture, true);
				_photoURL.mainTexture = null;
			}
		}
		UISprite component = playerContainer.transform.Find("photo").GetComponent<UISprite>();
		if ((bool)component)
		{
			component.gameObject.SetActive(true);
		}
	}
}
