/*
 * Shows a popup with another player's profile: name, ID, level, gold, avatar and achievement list,
 * with buttons to send or ask for hearts and to remove the friend. OnReqPlayerInfo, also reached
 * through the static OnInfoShow, sends REQ_ShowUserInfo. SetInfo takes a RES_ShowUserInfo, keeps
 * it in _dataInfo and calls UpdateUserInfo, which shows the popup and draws the profile. The heart
 * and delete actions each send their own request, and the OnReceive methods then update _dataInfo
 * and the button states. The avatar is downloaded on enable and its texture is destroyed and its
 * download cancelled on disable.
 */
using System;
using UnityEngine;
using XLua;

public class LPCommonFriendInfo : LPCommonPopup {
    private static LPCommonFriendInfo _instance;
    public GameObject _closeBtn;

    public UILabel _nameLabel;
    public UILabel _idLabel;

    [SerializeField]
    private UILabel _levelLabel;
    public UISprite _friendImage;
    [SerializeField]
    private UILabel _goldCount;
    [SerializeField]
    private UIButton _sendBtn;
    [SerializeField]
    private UIButton _inivateBtn;
    [SerializeField]
    private UISprite _sendIcon;
    [SerializeField]
    private UISprite _inivateIcon;
    public UIDraggablePanel2 _dragPanel;
    /// <summary>
    /// Indices 0 and 1 are the send button's enabled and disabled titles; 2 and 3 are the same pair
    /// for the invite button. At least four entries are needed.
    /// </summary>
    [SerializeField]
    private GameObject[] _buttonTitles;
    /// <summary>
    /// Scroll position captured in Awake and restored on every refresh, so a list scrolled for one
    /// player does not open scrolled for the next.
    /// </summary>
    private Vector3 _dragPanelPos;

    public UISprite btnBg1;
    public UISprite btnBg2;

    [SerializeField]
    private GameObject _buttonContainer;
    [SerializeField]
    private UITexture _iconUrl;

    private RES_ShowUserInfo _dataInfo;
    private Action _deny = null;

    public LPCommonFriendInfo() :
        base() {
    }


    public static LPCommonFriendInfo instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = PopupManager.instance.GetPopup<LPCommonFriendInfo>();
            }
            return _instance;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        _buttonContainer = null;
        _closeBtn = null;
        _nameLabel = null;
        _idLabel = null;
        _levelLabel = null;
        _friendImage = null;
        _goldCount = null;
        _sendBtn = null;
        _inivateIcon = null;
        _sendIcon = null;
        _inivateIcon = null;
        _dragPanel = null;
        _buttonTitles = null;
        _iconUrl = null;
        _dataInfo = null;
    }

    public override void Awake() {
        // Reads _dragPanel before base.Awake, so _dragPanel must already be assigned in the
        // inspector.
        _dragPanelPos = _dragPanel.transform.localPosition;
        base.Awake();
    }

    void Start ()
    {

    }

    public void OnReqPlayerInfo(long playerID) {
        // The sound plays before the offline check, so it plays even when the request is not sent.
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        REQ_ShowUserInfo req = new REQ_ShowUserInfo();
        req.userNo = LPCommon.instance.user._number;
        req.playerNo = playerID;
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
    }

    public void SetInfo(RES_ShowUserInfo msg) {
        _dataInfo = msg;

        UpdateUserInfo();
    }

    private void UpdateUserInfo() {

        // The popup is shown before the fields are filled. The previous avatar texture is
        // destroyed before the new download starts, so the last player's picture does not appear.
        PopupManager.instance.ShowPopup(this);
        SetDefaultTexture();
        DownloadPhoto();

        _nameLabel.text = SettingPopup.CutUotStr(_dataInfo.playerName, 5);
        _idLabel.text = Tools.XorUserNo(_dataInfo.playerNo);

        _levelLabel.text = _dataInfo.maxLevel.ToString();

        // Buttons appear only for friends and are then hidden again for the viewer's own profile.
        // For example, isFriend true with playerNo equal to the user's number leaves them hidden.
        if (_dataInfo.isFriend)
        {
            _buttonContainer.SetActive(true);
        }
        else
        {
            _buttonContainer.SetActive(false);
        }

        bool isUser = LPCommon.instance.user._number.Equals(_dataInfo.playerNo);
        if (isUser) {
            _buttonContainer.SetActive(false);
        }

        _goldCount.text = _dataInfo.goldCount.ToString();

        gameObject.transform.localPosition = Vector3.zero;

        // Each button is enabled while its action is still open. For example, isSendHeart true
        // gives a disabled send button with grey background and the "_d" icon.
        SetSendBtnState(!_dataInfo.isSendHeart);
        SetIniviteBtnState(!_dataInfo.isReqHeart);
        // The list panel is drawn one depth above the popup. Its clip offset and position are
        // reset so it starts at the top.
        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = _dragPanelPos;
        _dragPanel.panel.clipOffset = new Vector2(0, 0);
        // The fill callback casts each pooled item to FriendAchievementItem and fills it from
        // achievementList[index], so achievementList must not be null.
        _dragPanel.Init(
            _dataInfo.achievementList.Count,
            (item, index) => {
                var listItem = (FriendAchievementItem)item;
                listItem.SetInfo(_dataInfo.achievementList[index]);
            },
            null,
            true);

        _dragPanel.ResetPosition();
    }

    /// <summary>
    /// Swaps icon, title and background sprite together. SetDimensions after the sprite change
    /// keeps the background at 152 by 60.
    /// </summary>
    private void SetSendBtnState(bool value) {
        _sendBtn.isEnabled = value;
        if (value == true)   {
            _sendIcon.spriteName = "icon_send_heart";
            _buttonTitles[0].SetActive(true);
            _buttonTitles[1].SetActive(false);
            btnBg1.spriteName = "anniuhuangse";
        } else {
            _sendIcon.spriteName = "icon_send_heart_d";
            _buttonTitles[0].SetActive(false);
            _buttonTitles[1].SetActive(true);
            btnBg1.spriteName = "anniuhuise";
        }
        btnBg1.SetDimensions(152, 60);
    }

    private void SetIniviteBtnState(bool value) {
        _inivateBtn.isEnabled = value;
        if (value == true)   {
            _inivateIcon.spriteName = "icon_inivate_heart";
            _buttonTitles[2].SetActive(true);
            _buttonTitles[3].SetActive(false);
            btnBg2.spriteName = "anniuhuangse";
        } else {
            _inivateIcon.spriteName = "icon_inivate_heart_d";
            _buttonTitles[2].SetActive(false);
            _buttonTitles[3].SetActive(true);
            btnBg2.spriteName = "anniuhuise";
        }
        btnBg2.SetDimensions(152, 60);
    }

    public bool IsShow() {
        return PopupManager.instance.IsPopupShown(this);
    }

    public void OnReceiveSendMsg(RES_GiveHeart msg) {
        // Updating _dataInfo keeps the button disabled if the popup is redrawn from the same data
        // without a new request.
        _dataInfo.isSendHeart = true;
        SetSendBtnState(false);
    }

    public void OnReceiveInivateMsg(RES_AskForHeart msg) {
        _dataInfo.isReqHeart = true;
        SetIniviteBtnState(false);
    }

    public void OnReceiveDeleteMsg() {
        OnDeny();
    }

    /// <summary>
    /// Only ID reaches the request; all displayed data comes later through SetInfo.
    /// </summary>
    public static void OnInfoShow(string spriteName, string Name, long ID) {
        instance.ShowInfo(spriteName,Name,ID);
    }

    private void ShowInfo(string spriteName,string Name, long ID) {
        OnReqPlayerInfo(ID);
    }

    public void OnDeny() {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        PopupManager.instance.HidePopup(this);
        if (_deny != null)
            _deny();
    }

    /// <summary>
    /// Asks for confirmation through the shared dialog, using the shortened name already on the
    /// label. Only the yes callback sends the delete request.
    /// </summary>
    public void DeleteFriend() {
        if (_dataInfo.isFriend == false)
            return;

        string tips = string.Format(Localization.Get("lb_removebuddy"), _nameLabel.text);
        LPCommonDialog.ShowYesNo(tips, () => {
            ReqDeleteFriend();
        });
    }

    public void ReqDeleteFriend() {
        Logger.Log("ReqDeleteFriend");
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        REQ_V220_AddFriend req = new REQ_V220_AddFriend();
        req.friendNo = _dataInfo.playerNo;
        req.userNo = LPCommon.instance.user._number;
        req.operateType = 4; //4 = REQ_DELETE_FRIEND
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
    }

    /// <summary>
    /// Ignored for non-friends and when offline. No sound plays here, unlike the other button
    /// handlers.
    /// </summary>
    public void SendHeart() {
        if (_dataInfo.isFriend == false)
            return;

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        REQ_GiveHeart req = new REQ_GiveHeart();
        req.friendNo = _dataInfo.playerNo;
        req.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
    }

    public void OnAskForLoveClick() {
        if (_dataInfo.isFriend == false)
            return;

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        REQ_AskForHeart req = new REQ_AskForHeart();
        req.userNo = LPCommon.instance.user._number;
        req.friendNo = _dataInfo.playerNo;
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
    }

    void OnDisable()
    {
        // Runs only in play mode, because SetDefaultTexture destroys the texture with asset
        // destruction allowed.
        if (Application.isPlaying)
        {
            SetDefaultTexture();
            // With no data or an empty URL there is no download to cancel, but the texture has
            // already been cleared above.
            if (_dataInfo == null || _dataInfo.headIconUrl == string.Empty)
                return;


            if (DownLoadUrl.instance != null)
            {
                DownLoadUrl.instance.CancelDownload(_dataInfo.headIconUrl, _iconUrl);
            }
        }
    }

    void  OnEnable()
    {
        // On the first enable _dataInfo is still null, so this does nothing until SetInfo has run
        // once.
        DownloadPhoto();
    }


    public void DownloadPhoto() {
        if (_dataInfo == null) {
            return;
        }
        SettingPopup.DownloadPhoto(_friendImage, _iconUrl, _dataInfo.headIconUrl, _dataInfo.playerNo);
    }

    /// <summary>
    /// Destroys the downloaded avatar texture immediately, allowing asset destruction, and clears
    /// the reference. It then turns _friendImage back on so the sprite shows while a new download
    /// runs.
    /// </summary>
    public void SetDefaultTexture() {
        if (MUtilUnity.IsNullOrDestroyed(_iconUrl.mainTexture) == false)
        {
            var tex = _iconUrl.mainTexture;
            if (tex != null)
            {
                UnityEngine.Object.DestroyImmediate(tex, true);
                _iconUrl.mainTexture = null;
            }
        }

        if (_friendImage)
        {
            _friendImage.gameObject.SetActive(true);
        }
    }
}
