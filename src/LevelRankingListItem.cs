/*
 * Fills one row of a friends' level-score ranking list. SetInfo shows either a built-in head
 * sprite or a photo downloaded under the user's number, and uses a different frame for the current
 * user. It then formats the score and shows a medal for ranks below 4 or a plain rank label
 * otherwise. EmptyUser shows only a rank, with a blank name and score and the default photo. Each
 * method runs its static XLua hotfix delegate instead of its body when one is set.
 */
using XLua;
public class LevelRankingListItem:LPUIListItem{
    public UITexture _photo;
    public UISprite _icon;
    public UnityEngine.Texture2D _defaultTexture;
    public UILabel _nick;
    public UnityEngine.GameObject _rankbg;
    public UILabel _rank;
    public UISprite _medal;
    public UILabel _score;
    public UISprite _frame;
    /// <summary>
    /// URL and key of the photo to fetch; both must be non-empty for DownloadPhoto to act.
    /// </summary>
    string _photoUrl;
    string _mid;
    uint score;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_OnDestroy;
    private static DelegateBridge __Hotfix0_SetInfo;
    private static DelegateBridge __Hotfix0_EmptyUser;
    private static DelegateBridge __Hotfix0_DownloadPhoto;
    private static DelegateBridge __Hotfix0_SetDefaultTexture;
    public LevelRankingListItem()
    {
        this._photoUrl = string.Empty;
        this._mid = string.Empty;
        DelegateBridge _c__Hotfix0_ctor_hotfix_ = LevelRankingListItem._c__Hotfix0_ctor;
        if (_c__Hotfix0_ctor_hotfix_ != null)
        {
            _c__Hotfix0_ctor_hotfix_.__Gen_Delegate_Imp7(this);
        }
    }

    private void OnDestroy()
    {
        DelegateBridge __Hotfix0_OnDestroy = LevelRankingListItem.__Hotfix0_OnDestroy;
        if (__Hotfix0_OnDestroy != null)
        {
            __Hotfix0_OnDestroy.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // References are cleared on destroy; with _mid null, a later DownloadPhoto returns
            // without downloading.
            this._nick = null;
            this._photo = null;
            this._mid = null;
            this._rankbg = null;
            this._rank = null;
            this._medal = null;
            this._score = null;
        }
    }

    public void SetInfo(FRIEND_LEVEL_SCORE_RANKINGINFO info)
    {
        DelegateBridge __Hotfix0_SetInfo = LevelRankingListItem.__Hotfix0_SetInfo;
        if (__Hotfix0_SetInfo != null)
        {
            __Hotfix0_SetInfo.__Gen_Delegate_Imp14(this, info);
            return;
        }

        // Both fields are cleared first, so a row reused for an icon-based user keeps no earlier
        // photo request data.
        this._photoUrl = string.Empty;
        this._mid = string.Empty;
        this._nick.text = SettingPopup.CutUotStr(info.name, 5);

        int urlNum = 1;
        // When Tools.isNumberic succeeds, its parsed value selects the head sprite and the photo
        // is hidden; otherwise the string is used as a photo URL downloaded under the user's
        // number.
        if (Tools.isNumberic(info.iconUrl, out urlNum))
        {
            this._icon.spriteName = LPCommon.GetHeadIDStr(urlNum);
            this._icon.enabled = true;
            this._photo.gameObject.SetActive(false);
        }
        else
        {
            this._icon.enabled = false;
            this._photo.gameObject.SetActive(true);
            this._photoUrl = info.iconUrl;
            this._mid = info.userNo.ToString();
            this.DownloadPhoto();
        }
        // The row for the logged-in user gets a different frame sprite.
        if (info.userNo == LPCommon.instance.user._number)
        {
            this._frame.spriteName = "touxiangkuang1";
        }
        else
        {
            this._frame.spriteName = "touxiangkuang";
        }

        this.score = info.nScore;
        // "N0" groups thousands with no decimals, e.g. 1234567 becomes "1,234,567" under an
        // English culture.
        this._score.text = info.nScore.ToString("N0");
        // Ranks below 4 show a medal sprite named from the rank, e.g. rank 2 gives "di2zi"; values
        // below 1 also take this branch.
        if (info.nRank < 4)
        {
            this._rankbg.SetActive(false);
            this._medal.gameObject.SetActive(true);
            this._medal.spriteName = "di" + info.nRank.ToString() + "zi";
        }
        else
        {
            this._rankbg.SetActive(true);
            this._rank.text = info.nRank.ToString();
            this._medal.gameObject.SetActive(false);
        }
    }

    public void EmptyUser(int rank)
    {
        DelegateBridge __Hotfix0_EmptyUser = LevelRankingListItem.__Hotfix0_EmptyUser;
        if (__Hotfix0_EmptyUser != null)
        {
            __Hotfix0_EmptyUser.__Gen_Delegate_Imp9(this, rank);
            return;
        }

        // Mirrors the rank-label branch of SetInfo but leaves _photoUrl and _mid unchanged.
        this._medal.gameObject.SetActive(false);
        this._rankbg.SetActive(true);
        this._rank.text = rank.ToString();
        this._score.text = string.Empty;
        this._nick.text = string.Empty;
        this._icon.enabled = false;
        this._photo.gameObject.SetActive(true);
        SetDefaultTexture();
    }

    public void DownloadPhoto()
    {
        DelegateBridge __Hotfix0_DownloadPhoto = LevelRankingListItem.__Hotfix0_DownloadPhoto;
        if (__Hotfix0_DownloadPhoto != null)
        {
            __Hotfix0_DownloadPhoto.__Gen_Delegate_Imp7(this);
            return;
        }
        // Rows that use a built-in head, or were never given info, have empty values and skip the
        // download.
        if (string.IsNullOrEmpty(_photoUrl) || string.IsNullOrEmpty(_mid))
        {
            return;
        }
        DownLoadUrl.instance.Download(this._photo, _photoUrl, _mid);
    }

    private void SetDefaultTexture()
    {
        DelegateBridge __Hotfix0_SetDefaultTexture = LevelRankingListItem.__Hotfix0_SetDefaultTexture;
        if (__Hotfix0_SetDefaultTexture != null)
        {
            __Hotfix0_SetDefaultTexture.__Gen_Delegate_Imp7(this);
            return;
        }

        // Unity's object test is false for a missing or destroyed component, so this also covers
        // the state after OnDestroy.
        if (_photo)
        {
            UnityEngine.Texture texture = _photo.mainTexture;
            // Only an unnamed texture is destroyed before being replaced; named textures are left
            // untouched.
            if (texture && texture.name.Length == 0)
            {
                Destroy(texture);
            }
            // Without a default texture assigned, the photo's texture is not reassigned.
            if (_defaultTexture)
            {
                _photo.mainTexture = _defaultTexture;
            }
        }
    }
}
