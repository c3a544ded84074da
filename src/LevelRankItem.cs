/*
 * Displays one leaderboard row: name, rank value, rank number, a marker for the current player and
 * a downloaded avatar. A row can also switch to a placeholder look that hides the name, button,
 * grade and description. SetInfo fills the row. The enable and disable handlers start the avatar
 * download or cancel it and free the texture, because rows are reused as the list scrolls.
 */
using System;
using UnityEngine;

public class LevelRankItem : LPUIListItem
{
	[SerializeField]
	private UILabel _nameLabel; 	// 昵称	
	
	[SerializeField]
	private UILabel _levelLabel;    //等级
	
	[SerializeField]
	private UISprite _photo;	// 头像
	
	[SerializeField]
	private UITexture _photoURL;	// URL头像
	
	[SerializeField]
	private UISprite _isMineSprite;	// 自己的排名
	
	[SerializeField]
	private GameObject _normalGrade;
	
	[SerializeField]
	private UILabel _normalGradeLabel;
	
	[SerializeField]
	private UILabel _shengluehao;

	private RankData _data;


	[SerializeField]
	private GameObject _playBtn;

	[SerializeField]
	private GameObject _Desc;
	
	
	private void OnDestroy ()
	{
		_nameLabel = null;
		_levelLabel = null;
		_photo = null;
		_photoURL = null;
		_isMineSprite = null;
		_normalGrade = null;
		_normalGradeLabel = null;
		_data = null;
	}
	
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

	public void SetInfo (RankData data)
	{
		// Reused rows may still be in the placeholder look, so the normal parts are restored
		// first.
		HideShengluehao();
		_data = data;
		_levelLabel.text = data.rankValue.ToString();
		_nameLabel.text = SettingPopup.CutUotStr(data.userName,5);
		// The current-player marker is shown when the row's userNum equals the logged-in user's
		// number.
		var ismine = LPCommon.instance.user._number.Equals (data.userNum);
		_isMineSprite.gameObject.SetActive (ismine);
		int rank = _data.rank;
		
		_normalGrade.SetActive (true);
		_normalGrade.SetActive (true);
		// Ranks above 9999 show as ">9999".
		_normalGradeLabel.text = rank > 9999 ?">9999" : rank.ToString ();
		SetDefaultTexture ();
		DownloadPhoto ();
	}
	
	//全球排行点击头像弹出玩家信息
	public void OnPlayerBtnClick ()
	{
        // Placeholder rows ignore clicks.
        if (_shengluehao.gameObject.activeSelf)
        {
            return;
        }

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        LPCommonFriendInfo.OnInfoShow (_data.headUrl,_data.userName, _data.userNum);
	}
	
	private void OnDisable ()
	{
		if (Application.isPlaying) {
			SetDefaultTexture ();
			// The texture is always cleared. A download is cancelled only if the row has data with
			// a non-empty avatar URL.
			if(_data==null||_data.headUrl==string.Empty)
				return;
			if(DownLoadUrl.instance)
            DownLoadUrl.instance.CancelDownload (_data.headUrl,  _photoURL);
		}
	}
	
	private void OnEnable ()
	{
		DownloadPhoto ();
	}
	
	public void DownloadPhoto ()
	{
		if (_data == null)
			return;		
				SettingPopup.DownloadPhoto(_photo,_photoURL,_data.headUrl,_data.userNum);
	} 	
	
	public void SetDefaultTexture ()
	{
		// Destroys the previously downloaded texture, including as an asset, and shows the sprite
		// avatar in its place until a new download arrives.
		if (!MUtilUnity.IsNullOrDestroyed (_photoURL.mainTexture)) {
			Texture t = _photoURL.mainTexture;
			if (null != t) {
				GameObject.DestroyImmediate (t, true);
				_photoURL.mainTexture = null;
			}
		}
		if (_photo)
			_photo.gameObject.SetActive (true);
	}
}
