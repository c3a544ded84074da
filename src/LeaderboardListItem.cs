/*
 * Displays one leaderboard row: the rank as a medal sprite or a number label, the stage level, the
 * player name, a marker on the current user's own row, and an avatar downloaded from the row's
 * icon URL. SetInfo stores the row data and caches icon, name and number for OnFriendBtnClick.
 * DownloadPhoto, OnEnable and OnDisable read the same stored data, so the photo download is
 * restarted when the item is enabled and cancelled when it is disabled.
 */
using System;
using UnityEngine;

public class LeaderboardListItem : LPUIListItem
{
	public const int MadelGrade = 3;

	public GameObject medalGrade;

	public GameObject nomalGrade;

	public UILabel nameLabel;

	public UILabel levelLabel;

	private RES_LevelRankListData _data;

	private GameObject currBtn;

	public GameObject reqBtnLabel;

	public GameObject reqUnBtnLabel;

	public UISprite photo;

	[SerializeField]
	private UITexture _photoURL;

	public UISprite isMineSprite;

	public string friendSprite
	{
		get;
		private set;
	}

	public string friendName
	{
		get;
		private set;
	}

	public long friendID
	{
		get;
		private set;
	}

	public string friend_MID
	{
		private get;
		set;
	}

	public void OnClickHandler()
	{
	}

	private void OnDestroy()
	{
		this.medalGrade = null;
		this.nomalGrade = null;
		this.nameLabel = null;
		this.levelLabel = null;
		this._data = null;
		this.currBtn = null;
		this.reqBtnLabel = null;
		this.reqUnBtnLabel = null;
		this.photo = null;
		this._photoURL = null;
		this.isMineSprite = null;
	}

	public void SetInfo(RES_LevelRankListData data)
	{
		this._data = data;
		this.currBtn = null;
		int rank = data.rank;
		// Any rank up to 3, including zero or negative values, takes the medal branch. For
		// example, rank 2 shows sprite "medal_2" and rank 4 shows the label "4".
		bool flag = rank <= 3;
		this.medalGrade.gameObject.SetActive(flag);
		this.nomalGrade.gameObject.SetActive(!flag);
		if (flag)
		{
			this.medalGrade.GetComponent<UISprite>().spriteName = "medal_" + rank;
		}
		else
		{
			this.nomalGrade.GetComponent<UILabel>().text = rank.ToString();
		}
		int maxLevel = data.maxLevel;
		this.levelLabel.text = string.Format(Localization.Get("lb_stage_number"), maxLevel);
		string name = data.name;
		// A null name falls back to the localized default; an empty string is shown as it is.
		if (name == null)
		{
			this.nameLabel.text = Localization.Get("lb_default_name");
		}
		else
		{
			this.nameLabel.text = name;
		}
		// The marker is shown only when the row's number equals the logged-in user's number.
		bool flag2 = LPCommon.instance.user._number.Equals(data.number);
		this.isMineSprite.gameObject.SetActive(flag2);
		// Destroys an unnamed texture left on the photo and re-shows the sprite before the new
		// download is requested.
		this.SetDefaultTexture();
		this.DownloadPhoto();
		this.friendSprite = data.iconUrl;
		this.friendName = data.name;
		this.friendID = data.number;
		if (this.currBtn == null)
		{
			return;
		}
		this.showBtnLable();
	}

	public void SetBtnState(bool value)
	{
		if (this.currBtn == null)
		{
			return;
		}
		this.currBtn.GetComponent<UIButton>().isEnabled = value;
		this.showBtnLable();
	}

	public void OnFriendBtnClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// Passes the icon, name and number cached by the last SetInfo call.
		LPCommonFriendInfo.OnInfoShow(this.friendSprite, this.friendName, this.friendID);
	}

	private void showBtnLable()
	{
	}

	private void OnDisable()
	{
		if (Application.isPlaying)
		{
			this.SetDefaultTexture();
			// Cancels only under the same condition DownloadPhoto uses to start a request: stored
			// data with a non-empty icon URL.
			if (this._data != null && !string.IsNullOrEmpty(this._data.iconUrl))
			{
				if (DownLoadUrl.instance)
				{
					DownLoadUrl.instance.CancelDownload(this._data.iconUrl, this._photoURL);
				}
			}
		}
	}

	private void OnEnable()
	{
		this.DownloadPhoto();
	}

	public void DownloadPhoto()
	{
		if (this._data == null || string.IsNullOrEmpty(this._data.iconUrl))
		{
			return;
		}
		SettingPopup.DownloadPhoto(this.photo, this._photoURL, this._data.iconUrl, this._data.number);
	}

	public void SetDefaultTexture()
	{
		if (this._photoURL)
		{
			Texture mainTexture = this._photoURL.mainTexture;
			// Only a texture whose name is empty is destroyed; a named texture is left in place.
			if (mainTexture && mainTexture.name.Length == 0)
			{
				UnityEngine.Object.Destroy(mainTexture);
			}
		}
		if (this.photo)
		{
			this.photo.gameObject.SetActive(true);
		}
	}
}
