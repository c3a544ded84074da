/*
 * Shows one row of the recommended-partner list. SetInfo copies a RES_RecommonedFriendData into
 * the labels, starts the avatar download and sets the add button state. The add handler sends
 * REQ_SendAddFriend for friendNo and logs the event with friend_MID, and the friend button opens
 * the info view from the stored data. The avatar texture follows the row's enabled state: OnEnable
 * restarts the download, and OnDisable destroys the loaded texture and cancels a pending download.
 */
using UnityEngine;
using DG.Tweening;

public class PartnerRecoListItem : LPUIListItem
{
    [SerializeField]
    private UITexture _photoURL;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UIButton addBtn;

    /// <summary>
    /// Only settable from outside. SetInfo fills friendNo and friend_MID, and OnAddPartnerHandler
    /// reads them.
    /// </summary>
    public long friendNo { private get; set; }
    public string friend_MID { private get; set; }
    public UILabel _btnLabel;
    public GameObject _btnImageLabel;
    public UISprite _btnBg;


    private RES_RecommonedFriendData _data;
    public UISprite photo;

    public string friendSprite { get; private set; }
    public string friendName { get; private set; }
    public long friendID { get; private set; }
    private void OnDestroy()
    {
        _photoURL = null;
        nameLabel = null;
        levelLabel = null;
        addBtn = null;
        friend_MID = null;
        _btnLabel = null;
        _btnImageLabel = null;
        _data = null;
        photo = null;
        friendSprite = null;
        friendName = null;
        _btnBg = null;
    }
    /// <summary>
    /// The sound plays before the offline check, so it plays even when offline. The button is not
    /// disabled here; PartnerRecoPopup.OnReceiveSendAddFriend does that when the reply arrives.
    /// </summary>
    public void OnAddPartnerHandler()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        //networking
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;

        REQ_SendAddFriend msg = new REQ_SendAddFriend();
        msg.userNo = LPCommon.instance.user._number;
        msg.friendNo = friendNo;

        NetworkController.instance.HttpAsyncCall(msg, true, false, -1, "rest/");
        string toMID = friend_MID;
        Logger.Log("PartnerRecoListItem Friend_MTD : " + toMID);
        GrowthyController.RequestAddFriend(toMID);
    }

    public void SetInfo(RES_RecommonedFriendData data)
    {
        _data = data;
        friendNo = data.number;
        friend_MID = data.mid;

        int stageID = data.maxLevel;
        // The level label shows the entry's maxLevel through the localized stage format.
        levelLabel.text =  string.Format(Localization.Get("lb_stage_number"), stageID);

        nameLabel.text = SettingPopup.CutUotStr(data.name, 5);

        // Any texture left from earlier data is destroyed before the new download starts.
        SetDefaultTexture();
        DownloadPhoto();

        // The add button is enabled only while no add request has been sent for this entry.
        SetBtnState(!data.isSendAddReq);
    }

    /// <summary>
    /// true enables the button, shows the image label and hides the text label. false does the
    /// reverse and switches the background sprite. Both branches read addBtn.isEnabled after it is
    /// set.
    /// </summary>
    public void SetBtnState(bool value)
    {
        addBtn.isEnabled = value;
        _btnImageLabel.SetActive(addBtn.isEnabled);
        _btnLabel.gameObject.SetActive(!addBtn.isEnabled);
        if (!addBtn.isEnabled)
        {
            _btnBg.spriteName = "anniuhuisexiao";
        }
        else
        {
            _btnBg.spriteName = "huangsexiao";
        }
    }
    public void OnFriendBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        //networking
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        friendName = _data.name;
        friendID = _data.number;
        friendSprite = _data.iconUrl;
        LPCommonFriendInfo.OnInfoShow(friendSprite, friendName, friendID);
    }

    /// <summary>
    /// Runs only in play mode. It releases the texture, then cancels the download for this URL and
    /// texture when a download service exists.
    /// </summary>
    void OnDisable()
    {
        if (Application.isPlaying)
        {
            SetDefaultTexture();

            if (_data == null || string.IsNullOrEmpty(_data.iconUrl))
                return;

            if (DownLoadUrl.instance)
                DownLoadUrl.instance.CancelDownload(_data.iconUrl, _photoURL);
        }
    }

    void OnEnable()
    {
        DownloadPhoto();
    }

    public void DownloadPhoto()
    {
        if (_data == null || string.IsNullOrEmpty(_data.iconUrl)) return;

        SettingPopup.DownloadPhoto(photo, _photoURL, _data.iconUrl, friendNo);
    }

    /// <summary>
    /// 释放图片资源
    /// </summary>
    public void SetDefaultTexture()
    {
        // The texture is destroyed with asset destruction allowed and the reference cleared, then
        // the photo sprite object is reactivated.
        if (!MUtilUnity.IsNullOrDestroyed(_photoURL.mainTexture))
        {
            var t = _photoURL.mainTexture;
            if (t)
            {
                GameObject.DestroyImmediate(t, true);
                _photoURL.mainTexture = null;
            }
        }

        if (photo)
            photo.gameObject.SetActive(true);
    }
}
