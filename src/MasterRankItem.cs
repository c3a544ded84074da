/*
 * A ranking list row that shows one RankData entry. SetInfo fills in the name (cut by
 * SettingPopup.CutUotStr with 5), the rank value, the rank number and a marker when the entry's
 * userNum equals the local user's number, then starts the head photo download into _photoURL.
 * Before a new entry replaces the old one, SetInfo cancels the old entry's download for the same
 * texture. OnDisable clears the photo and cancels. OnEnable starts the download again for the
 * entry it still holds.
 */
using UnityEngine;

public class MasterRankItem : LPUIListItem
{
	[SerializeField]
	private UILabel _nameLabel;
	[SerializeField]
	private UILabel _descLabel;
	[SerializeField]
	private UISprite _photo;
	[SerializeField]
	private UITexture _photoURL;
	[SerializeField]
	private UISprite _isMineSprite;
	[SerializeField]
	private GameObject _normalGrade;
	[SerializeField]
	private UILabel _normalGradeLabel;
	/// <summary>
	/// The entry currently shown. It is null until the first SetInfo, and DownloadPhoto and
	/// OnDisable do nothing with it while it is null.
	/// </summary>
	private RankData _data;
	[SerializeField]
	private UILabel _shengluehao;
	[SerializeField]
	private GameObject _playBtn;
	[SerializeField]
	private GameObject _Desc;

	private void OnDestroy()
	{
		_nameLabel = null;
		_descLabel = null;
		_photo = null;
		_photoURL = null;
		_isMineSprite = null;
		_normalGrade = null;
		_normalGradeLabel = null;
		_data = null;
	}

	/// <summary>
	/// Hides the name, play button, grade and _Desc, and shows only the _shengluehao label.
	/// HideShengluehao undoes exactly these five changes.
	/// </summary>
	public void showShengluehao()
	{
		_nameLabel.gameObject.SetActive(false);
		_playBtn.gameObject.SetActive(false);
		_normalGrade.gameObject.SetActive(false);
		_Desc.gameObject.SetActive(false);
		_shengluehao.gameObject.SetActive(true);
	}

	public void HideShengluehao()
	{
		_nameLabel.gameObject.SetActive(true);
		_playBtn.gameObject.SetActive(true);
		_normalGrade.gameObject.SetActive(true);
		_Desc.gameObject.SetActive(true);
		_shengluehao.gameObject.SetActive(false);
	}

	public void SetInfo(RankData data)
	{
		// This resets the _shengluehao layout first, so an entry placed on a row that showed it
		// gets the normal layout back.
		HideShengluehao();
		// The cancel uses the previous entry's headUrl, so it must run before _data is
		// overwritten. The bool cast on DownLoadUrl.instance uses Unity's destroyed-object check.
		if (_data != null && !(_data.headUrl == string.Empty) && (bool)DownLoadUrl.instance)
		{
			DownLoadUrl.instance.CancelDownload(_data.headUrl, _photoURL);
		}
		_data = data;
		_descLabel.text = data.rankValue.ToString();
		_nameLabel.text = SettingPopup.CutUotStr(data.userName, 5);
		bool flag = LPCommon.instance.user._number.Equals(data.userNum);
		_isMineSprite.gameObject.SetActive(flag);
		int rank = _data.rank;
		_normalGrade.SetActive(true);
		_normalGradeLabel.text = rank.ToString();
		// Clearing the old texture before DownloadPhoto makes the row show _photo again until the
		// new entry's photo is handled.
		SetDefaultTexture();
		DownloadPhoto();
	}

	public void OnPlayerBtnClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (!NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			// Opens the friend info for this row's entry, but only when NetworkProxy reports the
			// device is not offline.
			LPCommonFriendInfo.OnInfoShow(_data.headUrl, _data.userName, _data.userNum);
		}
	}

	private void OnDisable()
	{
		// The texture is destroyed and the download cancelled only while the application is
		// playing.
		if (Application.isPlaying)
		{
			SetDefaultTexture();
			if (_data != null && !(_data.headUrl == string.Empty) && (bool)DownLoadUrl.instance)
			{
				DownLoadUrl.instance.CancelDownload(_data.headUrl, _photoURL);
			}
		}
	}

	private void OnEnable()
	{
		DownloadPhoto();
	}

	public void DownloadPhoto()
	{
		if (_data != null)
		{
			SettingPopup.DownloadPhoto(_photo, _photoURL, _data.headUrl, _data.userNum);
		}
	}

	public void SetDefaultTexture()
	{
		// Destroys the texture held by _photoURL with DestroyImmediate, allowing assets, and drops
		// the reference. This way a downloaded photo is not kept after the row changes entry or is
		// disabled. _photo is then made active again.
		if (!MUtilUnity.IsNullOrDestroyed(_photoURL.mainTexture))
		{
			Texture mainTexture = _photoURL.mainTexture;
			if (mainTexture != null && (bool)mainTexture)
			{
				Object.DestroyImmediate(mainTexture, true);
				_photoURL.mainTexture = null;
			}
		}
		if ((bool)_photo)
		{
			_photo.gameObject.SetActive(true);
		}
	}
}
