/*
 * Renders one leaderboard row. SetInfo fills the rank, medal value, name, own-row marker and photo
 * from a RankData, while showShengluehao replaces the row's content with the _shengluehao label.
 * Photo loading follows the row's lifetime: enabling starts a download, and disabling resets the
 * texture and cancels the pending download for the row's head URL.
 */
using UnityEngine;

public class GoldMedalRankItem : LPUIListItem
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
    /// Null until SetInfo runs, so DownloadPhoto and OnDisable skip photo work before then.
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
    /// Hides the name, play button, grade and description so that only the label shows.
    /// OnPlayerBtnClick ignores clicks while the label is active.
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
        // Restores a row previously switched by showShengluehao before new data is shown.
        HideShengluehao();
        _data = data;
        _descLabel.text = data.rankValue.ToString();
        _nameLabel.text = SettingPopup.CutUotStr(data.userName, 5);
        // The own-row marker appears when the row's userNum equals the current user's number.
        bool flag = LPCommon.instance.user._number.Equals(data.userNum);
        _isMineSprite.gameObject.SetActive(flag);
        int rank = _data.rank;
        _normalGrade.SetActive(true);
        _normalGrade.SetActive(true);
        // Ranks above 9999 are shown as ">9999".
        _normalGradeLabel.text = ((rank > 9999) ? ">9999" : rank.ToString());
        // Any earlier downloaded texture is destroyed before the new photo is requested.
        SetDefaultTexture();
        DownloadPhoto();
    }
	
    public void OnPlayerBtnClick()
    {
        if (_shengluehao.gameObject.activeSelf) return;
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (!NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            LPCommonFriendInfo.OnInfoShow(this._data.headUrl, this._data.userName, this._data.userNum);
        }
    }

    private void OnDisable()
    {
        // Runs only in play mode.
        if (Application.isPlaying)
        {
            SetDefaultTexture();
            if (_data != null && _data.headUrl != string.Empty)
            {
                if (DownLoadUrl.instance)
                {
                    DownLoadUrl.instance.CancelDownload(_data.headUrl, _photoURL);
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
        if (_data == null) return;
        SettingPopup.DownloadPhoto(_photo, _photoURL, this._data.headUrl, this._data.userNum);
    }
	
    public void SetDefaultTexture()
    {
        // Destroys the downloaded texture, including asset destruction, clears the reference, and
        // then shows the _photo sprite again.
        if (!MUtilUnity.IsNullOrDestroyed(_photoURL.mainTexture))
        {
            Texture mainTexture = _photoURL.mainTexture;
            if (mainTexture)
            {
                DestroyImmediate(mainTexture, true);
                _photoURL.mainTexture = null;
            }
        }
        if (_photo)
        {
            _photo.gameObject.SetActive(true);
        }
    }
}
