/*
 * One row of the leaderboard list. SetInfo fills the name, value, rank and own-row marker and
 * starts loading the head photo, while showShengluehao replaces the row's content with the
 * _shengluehao label. When the row is disabled, its photo texture is destroyed and any pending
 * download cancelled; when it is enabled again, the photo is reloaded from the stored data.
 */
using UnityEngine;

public class ConsumeCoinRankItem : LPUIListItem
{
    [SerializeField]
    private UILabel _nameLabel;
    [SerializeField]
    private UILabel _descLabel;
    [SerializeField]
    private UISprite _photo;
    [SerializeField]
    private UISprite _isMineSprite;
    [SerializeField]
    private GameObject _normalGrade;
    [SerializeField]
    private UILabel _normalGradeLabel;
    [SerializeField]
    private UITexture _photoURL;

    private RankData _data;

    [SerializeField]
    private UILabel _shengluehao;

    [SerializeField]
    private GameObject _playBtn;
    [SerializeField]
    private GameObject _Desc;

    private void OnDestroy()
    {
        this._nameLabel = null;
        this._descLabel = null;
        this._photo = null;
        this._photoURL = null;
        this._isMineSprite = null;
        this._normalGrade = null;
        this._normalGradeLabel = null;
        this._data = null;
    }

    public void showShengluehao()
    {
        this._nameLabel.gameObject.SetActive(false);
        this._playBtn.gameObject.SetActive(false);
        this._normalGrade.gameObject.SetActive(false);
        this._Desc.gameObject.SetActive(false);
        this._shengluehao.gameObject.SetActive(true);
    }

    public void HideShengluehao()
    {
        this._nameLabel.gameObject.SetActive(true);
        this._playBtn.gameObject.SetActive(true);
        this._normalGrade.gameObject.SetActive(true);
        this._Desc.gameObject.SetActive(true);
        this._shengluehao.gameObject.SetActive(false);
    }

    public void SetInfo(RankData data)
    {
        // Normal content is restored first, since a row object may be reused after
        // showShengluehao.
        HideShengluehao();
        this._data = data;
        this._descLabel.text = data.rankValue.ToString();
        this._nameLabel.text = SettingPopup.CutUotStr(data.userName, 5);
        // A row is marked as the player's own when its userNum equals the current user's number.
        var num = LPCommon.instance.user._number.Equals(data.userNum);
        this._isMineSprite.gameObject.SetActive(num);
        var rank = this._data.rank;
        this._normalGrade.SetActive(true);
        // Ranks above 9999 are displayed as ">9999".
        this._normalGradeLabel.text = rank >9999 ?">9999": rank.ToString();
        // The previous texture is destroyed before the new download starts.
        this.SetDefaultTexture();
        this.DownloadPhoto();
    }

    public void OnPlayerBtnClick()
    {
        // Clicks on a _shengluehao row are ignored. When offline, a hint is shown after the click
        // sound and no info opens.
        if (this._shengluehao.gameObject.activeSelf)
        {
            return;
        }
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        LPCommonFriendInfo.OnInfoShow(this._data.headUrl, this._data.userName, this._data.userNum);
    }

    private void OnDisable()
    {
        if (Application.isPlaying)
        {
            this.SetDefaultTexture();
            if (this._data == null || this._data.headUrl == string.Empty)
            {
                return;
            }
            if (DownLoadUrl.instance)
            {
                DownLoadUrl.instance.CancelDownload(this._data.headUrl, this._photoURL);
            }
        }
    }

    private void OnEnable()
    {
        this.DownloadPhoto();
    }

    public void DownloadPhoto()
    {
        if (this._data == null)
        {
            return;
        }
        SettingPopup.DownloadPhoto(this._photo, this._photoURL, this._data.headUrl, _data.userNum);
    }

    public void SetDefaultTexture()
    {
        // The downloaded texture is destroyed immediately, with asset destruction allowed, and the
        // reference cleared. The _photo sprite is then shown in its place.
        if (MUtilUnity.IsNullOrDestroyed(this._photoURL.mainTexture) == false)
        {
            var mainTexture = this._photoURL.mainTexture;
            if (mainTexture)
            {
                Object.DestroyImmediate(mainTexture, true);
                this._photoURL.mainTexture = null;
            }
        }
        if (this._photo)
        {
            this._photo.gameObject.SetActive(true);
        }
    }
}
