/*
 * Shows one row of the daily-level king ranking: name, number of king wins, a "mine" marker, a
 * medal for ranks 1 to 3 or the rank number, and an avatar. SetInfo stores the DailyLevelKingRank,
 * replaces name and avatar with the local player's values for the player's own row, then clears
 * the old photo and starts the download. OnEnable restarts the download and OnDisable resets the
 * texture and cancels the pending one, so a reused row shows no stale picture. OnPlayerBtnClick
 * opens the info card from the stored data.
 */
using System;
using UnityEngine;



public class RankYesterdayKingItem : LPUIListItem
{
    #region 成员变量

    [SerializeField]
    UILabel _nameLabel;

    [SerializeField]
    UILabel _descLabel;

    [SerializeField]
    UISprite _photo;

    [SerializeField]
    UITexture _photoURL;

    [SerializeField]
    UISprite _isMineSprite;

    [SerializeField]
    GameObject _medalGrade1;
    [SerializeField]
    GameObject _medalGrade2;
    [SerializeField]
    GameObject _medalGrade3;

    [SerializeField]
    GameObject _normalGrade;

    [SerializeField]
    UILabel _normalGradeLabel;

    DailyLevelKingRank _data;

    #endregion
    #region 成员方法




    void OnDestroy()
    {
        _nameLabel = null;

        _descLabel = null;

        _photo = null;

        _photoURL = null;

        _isMineSprite = null;

        _medalGrade1 = null;

        _medalGrade2 = null;

        _medalGrade3 = null;

        _normalGrade = null;

        _normalGradeLabel = null;

        _data = null;
    }
    /// <summary>
    /// isRank 是否是排行榜显示 false 表示是点击玩家头像信息时的回调
    /// </summary>
    public void SetInfo(DailyLevelKingRank data,bool isRank=true)
    {
        _data = data;
        // The number shown is kingTimes, not a score.
        _descLabel.text = data.kingTimes.ToString();

        bool isMine = LPCommon.instance.user._number.Equals(data.userNum);
        _isMineSprite.gameObject.SetActive(isMine);
        if (isMine)
        {
            // This writes into the data object itself, so later clicks and downloads also use the
            // local nick and avatar; an empty headUrl falls back to HeadID as a string.
            _data.name = LPCommon.Nick;
            if (string.IsNullOrEmpty(LPCommon.headUrl)) _data.avatarUrl = LPCommon.HeadID.ToString();
            else _data.avatarUrl = LPCommon.headUrl;
        }
        _nameLabel.text = SettingPopup.CutUotStr(data.name, 5);



        int rank = _data.rank;

        // All badges start hidden so a reused row keeps none from its previous rank; ranks 1 to 3
        // show a medal and any other value, including 0 or below, shows the number.
        _medalGrade1.SetActive(false);
        _medalGrade2.SetActive(false);
        _medalGrade3.SetActive(false);
        _normalGrade.SetActive(false);
        if (rank == 1)
        {
            _medalGrade1.SetActive(true);
        }
        else if (rank == 2)
        {
            _medalGrade2.SetActive(true);
        }
        else if (rank == 3)
        {
            _medalGrade3.SetActive(true);
        }
        else
        {
            _normalGrade.SetActive(true);
            _normalGradeLabel.text = rank.ToString();
        }
        if (!isRank && isMine)
        {
            // For the player's own row in the info-card case, rank 0 or below replaces the number
            // with the "lb_not_serverlist" text.
            if(rank<=0)
                _normalGradeLabel.text = Localization.Get("lb_not_serverlist");
            else if(rank>3)
            {
                _normalGrade.SetActive(true);
                _normalGradeLabel.text = rank.ToString();
            }
        }
        SetDefaultTexture();
        DownloadPhoto();
    }
    public void OnPlayerBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) { return; }

        // Relies on SetInfo having stored _data before the click.
        LPCommonFriendInfo.OnInfoShow(_data.avatarUrl, _data.name, _data.userNum);
    }
    private void OnDisable()
    {
      if (Application.isPlaying)
      {
        SetDefaultTexture();
        // Nothing was requested when there is no data or the avatarUrl is empty.
        if (_data == null || _data.avatarUrl == string.Empty) return;
		if(DownLoadUrl.instance)
		{
			DownLoadUrl.instance.CancelDownload(_data.avatarUrl, _photoURL);
		}
      }
    }
    private void OnEnable()
    {
        DownloadPhoto();
    }
    public void DownloadPhoto()
    {
        if (null == _data) return;

        SettingPopup.DownloadPhoto(_photo, _photoURL, _data.avatarUrl, _data.userNum);
    }
    public void SetDefaultTexture()
    {
        // Only a live texture is destroyed; DestroyImmediate with true also allows destroying
        // assets, and the reference is cleared afterwards.
        if (!_photoURL.mainTexture.IsNullOrDestroyed())
        {
            var tmpTexture = _photoURL.mainTexture;
            if (tmpTexture)
            {
                GameObject.DestroyImmediate(tmpTexture, true);
                _photoURL.mainTexture = null;
            }
        }
        if (_photo)
        {
            _photo.gameObject.SetActive(true);
        }
    }

    #endregion
}
