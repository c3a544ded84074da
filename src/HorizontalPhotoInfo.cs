/*
 * One friend's entry in the photo panel: SetInfo stores the head icon url and user number, resets
 * the texture and starts the download, then fills the medal, score and name. Awake saves the
 * serialized widget references so destryValue can restore them. Disabling clears the downloaded
 * texture and cancels a pending download, while enabling starts the download again, so a pooled
 * entry fetches its photo each time it is shown.
 */
using UnityEngine;

/// <summary>
/// PhotoPanel面板显示头像的单元 ===
/// </summary>
public class HorizontalPhotoInfo : MonoBehaviour
{
	public UITexture _photoURL = null;
	public UISprite _frame = null;
	public UISprite _photo = null;
	public UISprite _medal = null;

	public UILabel _score = null;
	public UILabel _name = null;

	//default value of component
	private UISprite _defaulFrame = null;
	private UISprite _defaultPhoto = null;
	private UISprite _defaultMedal = null;

	private UILabel _defaultScore = null;
	private UILabel _defaultName = null;
	private string _headUrl;

	private long _userNum;

	private void OnDestroy()
	{
		_photoURL = null;
		_frame = null;
		_photo = null;
		_medal = null;

		_score = null;
		_name = null;

		//default value of component
		_defaulFrame = null;
		_defaultPhoto = null;
		_defaultMedal = null;

		_defaultScore = null;
		_defaultName = null;
	}

	/// <summary>
	/// Captured once, before any code can reassign the widget fields.
	/// </summary>
	private void Awake()
	{
		_defaulFrame = _frame;
		_defaultPhoto = _photo;
		_defaultMedal = _medal;

		_defaultScore = _score;
		_defaultName = _name;
	}

	// 设置信息
	public void SetInfo(RES_GetLevelRankListData data)
	{
		_headUrl = data.friendIcon;
		_userNum = data.number;
		SetDefaultTexture();
		DownloadPhoto();
		// The sprite name is "medal_icon_" followed by friendRewards, e.g. 2 gives "medal_icon_2".
		_medal.spriteName = string.Format("medal_icon_{0}", data.friendRewards);
		_score.text = data.levelScore.ToString();
		_name.text = SettingPopup.CutUotStr(data.name, 5);
	}

	/// <summary>
	/// Only restores the widget references saved in Awake; it does not reset their content.
	/// </summary>
	public void destryValue()
	{
		//default value of component
		_frame = _defaulFrame;
		_photo = _defaultPhoto;
		_medal = _defaultMedal;

		_score = _defaultScore;
		_name = _defaultName;

	}

	private void OnDisable()
	{
		// Skipped outside play mode, where this cleanup does not run.
		if (Application.isPlaying)
		{
			SetDefaultTexture();
			if (string.IsNullOrEmpty(_headUrl))
			{
				return;
			}

			if (DownLoadUrl.instance)
			{
				DownLoadUrl.instance.CancelDownload(_headUrl, _photoURL);
			}
		}
	}

	/// <summary>
	/// Does nothing until SetInfo has stored a url.
	/// </summary>
	private void OnEnable()
	{
		DownloadPhoto();
	}

	//下载头像显示小层上 ===
	public void DownloadPhoto()
	{
		if (string.IsNullOrEmpty(_headUrl))
		{
			return;
		}
		SettingPopup.DownloadPhoto(_photo, _photoURL, _headUrl, _userNum);
	}

	/// <summary>
	/// 头像大头像 小头像变成默认图片 ===
	/// </summary>
	public void SetDefaultTexture()
	{
		Texture tex = _photoURL.mainTexture;
		if (tex)
		{
			// The texture is destroyed with asset destruction allowed, then cleared, so the old
			// photo cannot show on reuse.
			DestroyImmediate(tex, true);
			_photoURL.mainTexture = null;
		}

		// The placeholder sprite is shown again while no photo texture is present.
		if (_photo)
		{
			_photo.gameObject.SetActive(true);
		}
	}
}
