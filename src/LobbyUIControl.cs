/*
 * Drives the lobby's NGUI overlay. One instance, reachable through the static instance property,
 * shows the heart, ruby, mail, friend, task and oven counters and the event tags, and turns the
 * top and bottom panels on or off from a UIState flag set. Button handlers play a sound and check
 * for an offline state, then either open a popup through PopupManager or send an HTTP request
 * through NetworkController. The Show and Complete methods take response messages and fill or show
 * the matching popups. Heart display reads LPCommon.instance on every call: SetHeart picks the
 * layout and UpdateHeart refreshes the countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects to sit under an NGUI UIRoot. Awake registers this object as the static instance and
/// OnDestroy clears it again.
/// </summary>
public class LobbyUIControl : MonoBehaviour
{
    /// <summary>
    /// Written by Awake and cleared by OnDestroy. The instance property falls back to a scene
    /// search while it is null.
    /// </summary>
    public static LobbyUIControl _instance;
    public RES_ShopPackages res_ShopPackages;
    /// <summary>
    /// UI 觀察點
    /// </summary>
    public UICamera _uicamera;
    /// <summary>
    /// 觀察點子物件
    /// </summary>
    public Transform _anchor;
    /// <summary>
    /// 愛心數量
    /// </summary>
    public UILabel _heartCnt;
    /// <summary>
    /// 無限愛心
    /// </summary>
    public UILabel _heartTime;
    /// <summary>
    /// 數量為滿
    /// </summary>
    public UILabel _heartFull;
    public UISprite _heartIcon;
    /// <summary>
    /// Shown only in SetHeart's infinite-heart branch and hidden in its other two branches.
    /// </summary>
    public GameObject _infiniteIcon;
    /// <summary>
    /// 寶石數量
    /// </summary>
    public Counter _ruby;
    /// <summary>
    /// 郵件數量
    /// </summary>
    public UILabel[] _mailCnt;
    /// <summary>
    /// 郵件物件
    /// </summary>
    public GameObject[] _mail;
    /// <summary>
    /// 系統訊息數量
    /// </summary>
    public UILabel _systemCnt;
    /// <summary>
    /// 系統訊息物件
    /// </summary>
    public GameObject _system;
    /// <summary>
    /// 友情幣圖示
    /// </summary>
    public Transform _friendCoinIcon;
    /// <summary>
    /// 寶石圖示
    /// </summary>
    public Transform _rubyIcon;
    /// <summary>
    /// 友情幣數量
    /// </summary>
    public Counter _friendCoin;
    /// <summary>
    /// The parent of this label is the badge object. SetFriendCount hides that parent at zero
    /// instead of showing "0".
    /// </summary>
    public UILabel _friendCount;
    public UILabel _activityCount;
    /// <summary>
    /// Used like _friendCount: SetTaskCount toggles the label's parent and writes the capped number
    /// into it.
    /// </summary>
    public UILabel _taskCount;
    /// <summary>
    /// 愛心發光特效
    /// </summary>
    public GameObject _heartEff;
    /// <summary>
    /// Start shows this marker once for each new day. Start and ShowWeeklyMissionPopup hide it only
    /// when LPCommon reports no day tasks left.
    /// </summary>
    public GameObject _newMission;
    /// <summary>
    /// Debug帶出 Panel
    /// </summary>
    public UIPanel _bottomPanel;
    /// <summary>
    /// The uiState setter toggles this together with _bottomPanel. SetLeftBottomVisible can also
    /// change it on its own.
    /// </summary>
    public UIPanel _leftBottomPanel;
    /// <summary>
    /// 主畫面背景底
    /// </summary>
    public UITexture _bgCurtain;

    /// <summary>
    /// 顯示上方 UI
    /// </summary>
    public LobbyTopUI _topUI;

    /// <summary>
    /// Cash-back tag next to the ruby counter, driven only by SetRubyEvent.
    /// </summary>
    [SerializeField]
    private UISprite _rubyEventImage;
    [SerializeField]
    private UISprite _imageOvenEvent;
    /// <summary>
    /// Oven count group. SetOvenEvent hides it whenever an oven event tag is visible, so the tag
    /// and the count are never shown together.
    /// </summary>
    [SerializeField]
    private GameObject _goOvenCnt;
    /// <summary>
    /// Visible only while the value last given to ovenCnt is above zero.
    /// </summary>
    [SerializeField]
    private GameObject _imageOvenCnt;
    /// <summary>
    /// Holds the two-digit oven count. The ovenCnt getter parses this text back, so the label is
    /// the only place the count is kept.
    /// </summary>
    [SerializeField]
    private UILabel _labelOvenCnt;
    /// <summary>
    /// Heart event tag, set by SetHeartEvent from the event flags and from LPCommon's
    /// infinite-heart state.
    /// </summary>
    [SerializeField]
    private UISprite _heartEventImage;
    /// <summary>
    /// 主介面 UIState
    /// </summary>
    private UIState _uiState;

    /// <summary>
    /// 擷取 NGUI 寬高
    /// </summary>
    private UIRoot _uiRoot;

    /// <summary>
    /// 鎖定 UI 操作
    /// </summary>
    private bool mIsInputBlockedByAnimation = false;

    /// <summary>
    /// 愛心數字出來之前可能會超過上限
    /// </summary>
    public bool isLockHeartShow = false;

    /// <summary>
    /// The last value passed to SetMailCount, negative or above 99 included, stored before any
    /// capping.
    /// </summary>
    public int mailCount;

    /// <summary>
    /// OnRankingButtonClicked sets this to true right after sending the rank request. This class
    /// never sets it back to false.
    /// </summary>
    public bool isPressRankBtn = false;

    /// <summary>
    /// Returns the cached static if there is one. Before Awake or after OnDestroy it falls back to
    /// FindObjectOfType, which finds only active objects and yields null when there is none.
    /// </summary>
    public static LobbyUIControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LobbyUIControl>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// With the event on, the tag is switched on and given the vip sprite; with it off, the tag is
    /// hidden. The activeSelf checks call SetActive only when the state actually changes.
    /// </summary>
    public void SetRubyEvent(bool isEnableCashBackEvent)
    {
        if (isEnableCashBackEvent)
        {
            if (!_rubyEventImage.gameObject.activeSelf)
                _rubyEventImage.gameObject.SetActive(true);

            _rubyEventImage.spriteName = "icon_top_panel_vip";
        }
        else if (_rubyEventImage.gameObject.activeSelf)
        {
            _rubyEventImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The chance event wins when both flags are true, giving "event_tag". With only the discount
    /// flag set, the sprite is "sale_tag". For example, (false, true) shows sale_tag and hides the
    /// count group, while (false, false) hides the tag and shows the count group again.
    /// </summary>
    public void SetOvenEvent(bool isEnableOvenChanceEvent, bool isEnableOvenDiscountEvent)
    {
        if (isEnableOvenChanceEvent)
        {
            if (!_imageOvenEvent.gameObject.activeSelf)
                _imageOvenEvent.gameObject.SetActive(true);

            _imageOvenEvent.spriteName = "event_tag";
        }
        else if (isEnableOvenDiscountEvent)
        {
            if (!_imageOvenEvent.gameObject.activeSelf)
                _imageOvenEvent.gameObject.SetActive(true);

            _imageOvenEvent.spriteName = "sale_tag";
        }
        else if (_imageOvenEvent.gameObject.activeSelf)
        {
            _imageOvenEvent.gameObject.SetActive(false);
        }

        if (isEnableOvenChanceEvent || isEnableOvenDiscountEvent)
        {
            if(_goOvenCnt.activeSelf)
                _goOvenCnt.SetActive(false);
        }
        else if(!_goOvenCnt.activeSelf)
        {
            _goOvenCnt.SetActive(true);
        }
    }

    /// <summary>
    /// Reading parses the label and writing formats it, so callers can do read-modify-write, such
    /// as ovenCnt = ovenCnt - 1.
    /// </summary>
    public int ovenCnt
    {
        get
        {
            return Convert.ToInt32(_labelOvenCnt.text);
        }

        set
        {
            // Values below 10 get a leading zero: 7 becomes "07" and 12 stays "12". Setting 0
            // writes "00" and hides the count indicator.
            _labelOvenCnt.text = value >= 10 ? value.ToString() : "0" + value.ToString();

            if (value > 0)
            {
                if(!_imageOvenCnt.activeSelf)
                    _imageOvenCnt.SetActive(true);
            }
            else
            {
                if(_imageOvenCnt.activeSelf)
                    _imageOvenCnt.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The time-goods event and LPCommon's infinite hearts both give "event_tag", and either one
    /// overrides the discount flag. The discount flag alone gives "sale_tag". With none of them
    /// set, the tag is hidden.
    /// </summary>
    public void SetHeartEvent(bool isEnableHeartTimeGoodsEvent, bool isEnableHeartDiscountEvent)
    {
        if (isEnableHeartTimeGoodsEvent || LPCommon.instance.isInfiniteHeartEnabled)
        {
            if (!_heartEventImage.gameObject.activeSelf)
            {
                _heartEventImage.gameObject.SetActive(true);
            }

            _heartEventImage.spriteName = "event_tag";
        }
        else if (isEnableHeartDiscountEvent)
        {
            if (!_heartEventImage.gameObject.activeSelf)
            {
                _heartEventImage.gameObject.SetActive(true);
            }

            _heartEventImage.spriteName = "sale_tag";
        }
        else if (_heartEventImage.gameObject.activeSelf)
        {
            _heartEventImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies one event-status message to all three lobby tags. If the level-start popup is open,
    /// it then asks that popup to refresh its own event display so both screens match.
    /// </summary>
    public void SetLobbyEvent(RES_V160_EventStatus msg)
    {
        SetRubyEvent(msg.isEnableCashBackEvent);
        SetOvenEvent(msg.isEnableOvenChanceEvent, msg.isEnableOvenDiscountEvent);
        SetHeartEvent(msg.isEnableHeartTimeGoodsEvent, msg.isEnableHeartDiscountEvent);

        if (PopupManager.instance.IsPopupShown<LevelStartPopup>())
        {
            PopupManager.instance.GetPopup<LevelStartPopup>().UpdateEvent();
        }
    }

    /// <summary>
    /// Passes straight through to the UIRoot that Awake found. If Awake found no UIRoot, _uiRoot
    /// stays null and both accessors fail.
    /// </summary>
    public int manualHeight
    {
        get
        {
            return _uiRoot.manualHeight;
        }
        set
        {
            _uiRoot.manualHeight = value;
        }
    }

    /// <summary>
    /// Reports the activeSelf that SetLeftBottomVisible and the uiState setter change, and nothing
    /// more.
    /// </summary>
    public bool PreLeftBottomVisible()
    {
        return _leftBottomPanel.gameObject.activeSelf;
    }

    public void SetLeftBottomVisible(bool isShow)
    {
        _leftBottomPanel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Reports the activeSelf of the top UI, which SetTopUiVisible and the uiState setter change.
    /// </summary>
    public bool PreTopVisible()
    {
        return _topUI.gameObject.activeSelf;
    }

    public void SetTopUiVisible(bool isShow)
    {
        _topUI.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// The setter returns at once when the value is unchanged. Assigning the same state again
    /// therefore does not undo a direct SetTopUiVisible or SetLeftBottomVisible call.
    /// </summary>
    public UIState uiState
    {
        get
        {
            return _uiState;
        }
        set
        {
            if (_uiState == value)
                return;

            _uiState = value;

            // Top UI visibility depends only on the TopUI bit; the bottom bits play no part.
            if ((_uiState & UIState.TopUI) == UIState.TopUI)
                SetTopUiVisible(true);
            else
                SetTopUiVisible(false);

            // Both bottom panels are hidden first, so every state other than BottomUI leaves them
            // off.
            _leftBottomPanel.gameObject.SetActive(false);

            _bottomPanel.gameObject.SetActive(false);

            // The masked value has to equal BottomUI exactly. With TopUI|BottomUI and no advance
            // panel open, all three parts show. With TopUI|EventUI, only the top shows. With
            // BottomUI while LPCommon._advancePanelIsShow is true, the bottom panels stay hidden.
            switch (_uiState & UIState.BottomFilter)
            {
                case UIState.BottomUI:
                    if (!LPCommon._advancePanelIsShow)
                    {
                        _bottomPanel.gameObject.SetActive(true);
                        _leftBottomPanel.gameObject.SetActive(true);
                    }
                    break;
                case UIState.EventUI:
                    break;
            }
        }
    }

    private void Awake()
    {
        // The instance is registered before the UIRoot lookup, so it is available even when that
        // lookup fails.
        _instance = this;

        _uiRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        // Without a UIRoot among the parents, Awake logs a warning and returns before setting
        // manualHeight.
        if (_uiRoot == null)
        {
            Logger.LogWarning("UICameraResizer - can't find UIRoot Component.");
            return;
        }

        manualHeight = UITools.GetNGUIRootManualHeight();
    }

    private void Start()
    {
        // The key's default of -1 never matches a real day, so the first launch always shows the
        // new-mission marker.
        int newestWeeklyMissionDay = PlayerPrefs.GetInt("WeeklyMission.New", -1);

        // The current day is UTC now shifted by TimeUtils.gzHour hours. Only the day of the month
        // is stored and compared.
        DateTime jpTime = DateTime.UtcNow;
        DateTime gzTime = jpTime.AddHours(TimeUtils.gzHour);
        int day = gzTime.Day;

        // If the stored day is 14 and today is 15, the marker is shown and 15 is stored. On a
        // later start that same day, the marker is hidden only if no day tasks remain; otherwise
        // it keeps its scene state.
        if (newestWeeklyMissionDay != day)
        {
            _newMission.SetActive(true);
            PlayerPrefs.SetInt("WeeklyMission.New", day);
        }
        else if (LPCommon.instance.dayTaskCount <= 0)
        {
            _newMission.SetActive(false);
        }

        _topUI.SetDepth(3);

        // When the UITools device flag is set, the top UI and both bottom panels are passed to the
        // UITools restrict helpers, top and bottom respectively.
        if (UITools.isIphoneX)
        {
            UITools.RestrictForIphoneXTop(_topUI.transform);
            UITools.RestrictForIphoneXBottom(_leftBottomPanel.transform);
            UITools.RestrictForIphoneXBottom(_bottomPanel.transform);
        }
    }

    /// <summary>
    /// Drops the serialized references, clearing array entries before the arrays, and then clears
    /// the static. After that, the instance property searches the scene again instead of handing
    /// back this destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        _uiRoot = null;

        _uicamera = null;
        _anchor = null;
        _heartCnt = null;
        _heartTime = null;
        _heartFull = null;
        _topUI = null;
        _bottomPanel = null;

        _bgCurtain = null;
        _topUI = null;
        _ruby = null;
        _friendCoin = null;
        _friendCount = null;
        _taskCount = null;

        _imageOvenEvent = null;
        _goOvenCnt = null;
        _imageOvenCnt = null;
        _labelOvenCnt = null;

        _heartEff = null;
        _newMission = null;

        _heartIcon = null;
        _infiniteIcon = null;

        _rubyEventImage = null;
        _heartEventImage = null;

        if(_mailCnt != null && _mailCnt.Length > 0)
        {
            for (int i = 0; i < _mailCnt.Length; i++)
            {
                _mailCnt[i] = null;
            }
        }
        _mailCnt = null;
        _systemCnt = null;
        _system = null;
        if (_mail != null && _mail.Length > 0)
        {
            for (int i = 0; i < _mail.Length; i++)
            {
                _mail[i] = null;
            }
        }
        _mail = null;

        _instance = null;
    }

    /// <summary>
    /// 設定 UI 操作接受
    /// </summary>
    public void SetInputEnabled(bool value, bool byAnim = false)
    {
        // An animation block can only be lifted by an animation call. After SetInputEnabled(false,
        // true), a plain SetInputEnabled(true) is ignored while the camera is off.
        // SetInputEnabled(true, true) re-enables input and clears the flag. A plain call that
        // disables input still goes through.
        if (byAnim == false && _uicamera.enabled == false && mIsInputBlockedByAnimation == true)
            return;

        _uicamera.enabled = value;


        // Only animation calls update the flag, recording whether they left input blocked.
        if (byAnim == true)
            mIsInputBlockedByAnimation = !value;

    }

    /// <summary>
    /// Mirrors the UICamera's enabled state, whichever kind of call last set it.
    /// </summary>
    public bool GetInputEnabled()
    {
        return _uicamera.enabled;
    }

    private void Update()
    {
    }

    /// <summary>
    /// 設定愛心
    /// </summary>
    public void SetHeart()
    {
        // Picks one of three layouts in fixed order: infinite hearts, then time-based hearts, then
        // the normal count. Infinite mode shows only its icon and the glow.
        if (LPCommon.instance.isInfiniteHeartEnabled)
        {
            _infiniteIcon.SetActive(true);
            _heartFull.gameObject.SetActive(false);
            _heartTime.gameObject.SetActive(false);
            _heartCnt.gameObject.SetActive(false);
            _heartEff.SetActive(true);
        }
        else if (LPCommon.instance.isTimeBaseHeartEnabled)
        {
            // Time-based mode replaces the count with a countdown at font size 25 and keeps the
            // glow on.
            _infiniteIcon.SetActive(false);
            _heartFull.gameObject.SetActive(false);
            _heartTime.gameObject.SetActive(true);
            _heartTime.fontSize = 25;
            _heartCnt.gameObject.SetActive(false);
            _heartEff.SetActive(true);
        }
        else
        {
            // Normal mode shows the "full" label at 5 or more hearts. Below 5 it shows the refill
            // countdown at font size 28, and the count label stays visible in both cases.
            _infiniteIcon.SetActive(false);
            _heartEff.SetActive(false);

            if (LPCommon.instance.heartCount >= 5)
            {
                _heartFull.gameObject.SetActive(true);
                _heartTime.gameObject.SetActive(false);
            }
            else
            {
                _heartFull.gameObject.SetActive(false);
                _heartTime.gameObject.SetActive(true);
                _heartTime.fontSize = 28;
            }
            _heartCnt.gameObject.SetActive(true);

            // Above 99 hearts, "99+" is written even when the display is locked. At or below 99, a
            // locked display keeps its old text. For example, 120 hearts shows "99+" and 40 hearts
            // while locked keeps whatever was shown.
            if (LPCommon.instance.heartCount > 99)
            {
                _heartCnt.text = "99+";
            }
            else if (!isLockHeartShow)
            {
                _heartCnt.text = LPCommon.instance.heartCount.ToString();
            }
        }

        // With a timer still running, UpdateHeart fills in the countdown text and sets the glow
        // and count visibility again.
        if (LPCommon.instance.remainingForHeart > 0)
        {
            UpdateHeart();
        }
    }

    /// <summary>
    /// 更新愛心
    /// </summary>
    public void UpdateHeart()
    {
        // 愛心時間
        if (LPCommon.instance.remainingForHeart <= 0)
        {
            // When a time-based period runs out, the flag is cleared and SetHeart redraws the
            // normal layout. SetHeart does not call back here because the remaining time is
            // already zero or less.
            if (LPCommon.instance.isTimeBaseHeartEnabled)
            {
                LPCommon.instance.isTimeBaseHeartEnabled = false;
                SetHeart();
            }

            // Uses the same 5-heart threshold as SetHeart to choose between the "full" label and
            // the countdown label.
            if (LPCommon.instance.heartCount >= 5)
            {
                _heartFull.gameObject.SetActive(true);
                _heartTime.gameObject.SetActive(false);
            }
            else
            {
                _heartFull.gameObject.SetActive(false);
                _heartTime.gameObject.SetActive(true);
            }
        }
        else
        {
            // Builds the countdown from the remaining seconds held in LPCommon.
            var time = TimeSpan.FromSeconds(LPCommon.instance.remainingForHeart);
            var strTime = string.Empty;
            // For 3725 seconds, time-based mode shows "1:02:05". Normal mode shows "02:05" because
            // it drops the hours part.
            if (LPCommon.instance.isTimeBaseHeartEnabled)
            {
                strTime = string.Format("{0:D1}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
            }
            else
            {
                strTime = string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
            }
            _heartTime.text = strTime;
        }

        // Here glow and count visibility follow only the time-based flag.
        if (LPCommon.instance.isTimeBaseHeartEnabled)
        {
            _heartEff.SetActive(true);
            _heartCnt.gameObject.SetActive(false);
        }
        else
        {
            _heartEff.SetActive(false);
            _heartCnt.gameObject.SetActive(true);
        }

        // The count text is refreshed only while its label is visible, using SetHeart's 99+ cap
        // and lock rules.
        if (_heartCnt.gameObject.activeSelf)
        {
            if (LPCommon.instance.heartCount > 99)
            {
                _heartCnt.text = "99+";
            }
            else if (!isLockHeartShow)
            {
                _heartCnt.text = LPCommon.instance.heartCount.ToString();
            }
        }
    }

    /// <summary>
    /// 設定系統通知
    /// </summary>
    /// <param name="isSystem"></param>
    public void SetSystemCount(bool isSystem)
    {
        // 系統右上角通知小旗子
        _systemCnt.text = "1";
        // The label is always written as "1"; only the visibility of the system object follows
        // isSystem.
        _system.SetActive(isSystem);
    }

    /// <summary>
    /// 設定信件數量
    /// </summary>
    /// <param name="_mailCount"></param>
    public void SetMailCount(int _mailCount)
    {
        // The raw value is stored first. Each badge is then switched on and set by the count: 1 to
        // 99 shows the number at size 20, 0 or below hides the badge, and above 99 shows "99+" at
        // size 17.
        mailCount = _mailCount;
        foreach (UILabel cnt in _mailCnt)
        {
            cnt.transform.parent.gameObject.SetActive(true);
            if (mailCount <= 99 && mailCount > 0)
            {
                cnt.text = mailCount.ToString();
                cnt.fontSize = 20;
            }
            else if (mailCount <= 0)
            {
                cnt.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                cnt.text = "99+";
                cnt.fontSize = 17;
            }
        }

        // Mail objects are shown for any non-zero count. At 150, the badges read "99+" and the
        // mail objects are on. At 0, both are off. At -1, the badges are hidden but the mail
        // objects show.
        foreach (GameObject m in _mail)
        {
            m.SetActive((mailCount == 0 ? false : true));
        }
    }

    /// <summary>
    /// 設定好友數量
    /// </summary>
    /// <param name="friendCount"></param>
    public void SetFriendCount(int friendCount)
    {
        // Zero or less hides the badge. Values of 1 to 99 show the number at size 20, and larger
        // values show "99+" at size 17.
        if (friendCount <= 0)
        {
            _friendCount.parent.gameObject.SetActive(false);
        }
        else
        {
            _friendCount.parent.gameObject.SetActive(true);
            if (friendCount <= 99)
            {
                _friendCount.text = friendCount.ToString();
                _friendCount.fontSize = 20;
            }
            else
            {
                _friendCount.text = "99+";
                _friendCount.fontSize = 17;
            }
        }
    }

    public void SetActivityCount(int activityCount)
    {
    }

    /// <summary>
    /// Same capping as SetFriendCount. For example, 250 shows "99+" at size 17 and 0 hides the
    /// badge.
    /// </summary>
    public void SetTaskCount(int count)
    {
        if (count <= 0)
        {
            _taskCount.parent.gameObject.SetActive(false);
        }
        else
        {
            _taskCount.parent.gameObject.SetActive(true);
            if (count <= 99)
            {
                _taskCount.text = count.ToString();
                _taskCount.fontSize = 20;
            }
            else
            {
                _taskCount.text = "99+";
                _taskCount.fontSize = 17;
            }
        }
    }

    /// <summary>
    /// 設定按鈕按下
    /// </summary>
    public void OnSettingButtonClicked()
    {
        // While LPCommon blocks the lower-left controls, the press is dropped silently, with no
        // report and no sound. This handler has no offline check.
        if (LPCommon.instance.block_leftBottom)
        {
            return;
        }

        NewbieDotController.Send("scene", "touch", "lobby", "setting");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        PopupManager.instance.ShowPopup<SettingPopup>().InitPopup();
    }


    /// <summary>
    /// The coroutine is started by its name string, so it must keep matching the _ShowSettingButton
    /// method on this component.
    /// </summary>
    public void OtherUIShowSettingView()
    {
        StartCoroutine("_ShowSettingButton");
    }

    /// <summary>
    /// If the shop is open, it is closed first and the settings popup opens after a 0.5 second wait
    /// in scaled time. Otherwise the settings popup opens in the same frame. The block check in
    /// OnSettingButtonClicked still applies.
    /// </summary>
    IEnumerator _ShowSettingButton()
    {
        if (PopupManager.instance.IsPopupShown<ShopPopup>())
        {
            PopupManager.instance.HidePopup<ShopPopup>(false);
            yield return new WaitForSeconds(0.5f);
        }

        OnSettingButtonClicked();
    }

    /// <summary>
    /// 活動資訊
    /// </summary>
    public void OnInfoButtonClicked()
    {
        // The sound plays before the guards, so every press is heard. An already open activity
        // popup or an offline state ends the handler, and nothing is opened directly here.
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (PopupManager.instance.IsPopupShown<ActivityPopup>())
            return;

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        REQ_V236_ActivityInfo msg = new REQ_V236_ActivityInfo();
        msg.nUserNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg, true);
    }

    /// <summary>
    /// 活動關卡 UP!
    /// </summary>
    public void ShowEventStageInfoPopup()
    {
    }

    /// <summary>
    /// 愛心商店
    /// </summary>
    public void OnHeartShopButtonClicked()
    {
        // The tutorial step is advanced only after the offline check passes, just before the shop
        // opens.
        if (LPCommon.instance.block_leftBottom)
        {
            return;
        }

        NewbieDotController.Send("scene", "touch", "lobby", "heart");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_11);

        ShopPopup.Show(2);
    }

    /// <summary>
    /// 寶石商店
    /// </summary>
    public void OnRubyShopButtonClicked()
    {
        // Also the Yes action of the not-enough-ruby dialog in CompleteBuyItem, so this handler's
        // block and offline checks apply there too.
        if (LPCommon.instance.block_leftBottom)
        {
            return;
        }

        Logger.Log("OnRubyShopButtonClicked");
        NewbieDotController.Send("scene", "touch", "lobby", "ruby");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        ShopPopup.Show(3);
    }
    /// <summary>
    /// 好友
    /// </summary>
    public void OnFriendButtonClicked()
    {
        // This handler has no block_leftBottom check. The report and sound happen even when the
        // partner popup is already open.
        NewbieDotController.Send("scene", "touch", "lobby", "friend");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (PopupManager.instance.IsPopupShown<PartnerPopup>())
        {
            return;
        }

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        PopupManager.instance.ShowPopup<PartnerPopup>().InitPopup(true);
    }

    /// <summary>
    /// The offline hint uses its own key. The request's response type,
    /// RES_V120_TreasureBoxOpenEnableInfo, is what ShowFriendPointPopup accepts.
    /// </summary>
    public void OnFriendPointButtonClicked()
    {
        if (LPCommon.instance.block_leftBottom)
        {
            return;
        }

        NewbieDotController.Send("scene", "touch", "lobby", "friendcoin");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (PopupManager.instance.IsPopupShown<FriendPointPopup>())
        {
            return;
        }

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_for_box"))
            return;

        REQ_V120_TreasureBoxOpenEnableInfo msg = new REQ_V120_TreasureBoxOpenEnableInfo();
        msg.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg);
    }

    /// <summary>
    /// Tutorial step Outside_12 advances before the network check and Outside_7 after it. The sound
    /// plays only once the check passes.
    /// </summary>
    public void OnMessageButtonClicked()
    {
        NewbieDotController.Send("scene", "touch", "lobby", "message");

        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_12);
        if (MessageOfflineHandler())
            return;

        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_7);

        Logger.Log("OnMessageButtonClicked");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        PopupManager.instance.ShowPopup<MessagePopup>().InitPopup(false);
    }

    /// <summary>
    /// Returns true when offline, after the hint is shown, and ends any running tutorial so it
    /// cannot wait on a popup that will not open. Returns false when online.
    /// </summary>
    public bool MessageOfflineHandler()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            if (TutorialManager.instance.isOnGoing)
                TutorialManager.instance.control.GameTutorialEnd(false, true);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 任務
    /// </summary>
    public void OnMissionButtonClicked()
    {
        // No popup is shown here. The DayTaskPop instance is fetched and asked to request its own
        // data.
        NewbieDotController.Send("scene", "touch", "lobby", "task");
        Logger.Log("OnMissionButtonClicked");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        var dayTaskPopup = PopupManager.instance.GetPopup<DayTaskPop>();
        dayTaskPopup.ReqDayData();
    }

    /// <summary>
    /// 簽到
    /// </summary>
    public void OnSignButtonClicked()
    {
        // Guarded like the other lower-left buttons; the request goes out only when online.
        if (LPCommon.instance.block_leftBottom)
        {
            return;
        }
        NewbieDotController.Send("scene", "touch", "lobby", "signin");
        Logger.Log("OnSignButtonClicked");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        REQ_SignInfo msg = new REQ_SignInfo();
        msg.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg);
    }

    /// <summary>
    /// 道具商店
    /// </summary>
    /// <param name="msg"></param>
    public void ShowPurchaseItemPopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        // Shows the purchase popup and passes it the goods list in the same call chain.
        PopupManager.instance.ShowPopup<PurchaseItemPopup>().SetInfo(msg);
    }

    public void ShowOpenStagePopup(RES_StageOpenEnableInfo msg)
    {
    }

    public void ShowOpenStage(int curLevel)
    {
    }

    /// <summary>
    /// Closes the welcome-stamp and level-result popups and removes the current stage event if a
    /// stage exists. The popup is then set up with level and items before it is shown, and
    /// ChangeDepth runs in the show callback.
    /// </summary>
    private void ShowLeveStartPopup(int level, Dictionary<CommonRewardType, USER_ITEM> lstUserItem, List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking = null, List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking = null)
    {
        PopupManager.instance.HidePopup<WelcomeStampPopup>(false);
        PopupManager.instance.HidePopup<LevelResultPopup>(false);
        if (StageControl.instance != null)
            StageControl.instance._stage.RemoveEvent();

        Speaker.instance.Play(SoundTags.LB_FX_OPEN_LEVELPOPUP);
        var levelStartPopup = PopupManager.instance.GetPopup<LevelStartPopup>();
        levelStartPopup.InitPopup(level);
        levelStartPopup.SetInfo(level, lstUserItem);
        PopupManager.instance.ShowPopup(levelStartPopup, () =>
        {
            levelStartPopup.ChangeDepth();
        });

        // Rankings are shown when at least one list is non-null, so the other list may still be
        // null when passed on.
        if(lstFriendLevelScoreRanking != null || lstServerLevelScoreRanking != null)
        {
            Logger.Log("lstFriendLevelScoreRanking  lstServerLevelScoreRanking is not null");
            levelStartPopup.ShowLevelRanking(lstFriendLevelScoreRanking, lstServerLevelScoreRanking);
        }
        else
        {
            Logger.Log("lstFriendLevelScoreRanking  lstServerLevelScoreRanking  null");
        }
    }

    public void ShowLevelMainPopup(RES_PlayLevelMain msg)
    {
        // The main, daily and bonus variants use the item dictionary from ItemDataManage and
        // forward both ranking lists from the message.
        ShowLeveStartPopup(msg.nPlayLevel, ItemDataManage.instance.GetDicItemConversionUSERITEM(), msg.lstFriendLevelScoreRanking, msg.lstServerLevelScoreRanking);
    }

    public void ShowEveryDayLevelMainPopup(RES_PlayDailyLevelLevelMain msg)
    {
        ShowLeveStartPopup(msg.nLevel, ItemDataManage.instance.GetDicItemConversionUSERITEM(), msg.lstFriendLevelScoreRanking, msg.levelScoreRanking);
    }

    public void ShowAdvanceLevelMainPopup(RES_PlayAdvanceLevelMain msg)
    {
        // The advance variant casts levelID to int and passes no rankings, so it always takes the
        // log-only branch.
        ShowLeveStartPopup((int)msg.levelID, ItemDataManage.instance.GetDicItemConversionUSERITEM());
    }

    public void ShowBonusLevelMainPopup(RES_V120_PlayBonusLevelMain msg)
    {
        ShowLeveStartPopup(msg.nPlayBonusLevel, ItemDataManage.instance.GetDicItemConversionUSERITEM(), msg.lstFriendLevelScoreRanking, msg.lstServerLevelScoreRanking);
    }

    public void ShowEventLevelMainPopup(RES_V140_EventPlayLevelMain msg)
    {
        // The event variant uses the message's own item dictionary instead of ItemDataManage, and
        // passes no rankings.
        ShowLeveStartPopup(msg.nPlayLevel, msg.lstUserItem);
    }

    public void ShowBonusLevelRewardPopup(RES_V120_PlayBonusLevelReward msg)
    {
        PopupManager.instance.ShowPopup<BonusLevelPopup>().InitPopup((int)msg.nClearRewardAmount, null);
    }

    /// <summary>
    /// Does nothing unless the level-start popup is currently shown.
    /// </summary>
    public void UpdateLevelMainInventory()
    {
        if (PopupManager.instance.IsPopupShown<LevelStartPopup>())
        {
            PopupManager.instance.GetPopup<LevelStartPopup>().UpdateInventory();
        }
    }

    /// <summary>
    /// 購買道具接收
    /// </summary>
    /// <param name="msg"></param>
    public void CompleteBuyItem(RES_V130_BuyGameItemGoods msg)
    {
        Logger.Log("CompleteBuyItem msg.nItemType = " + msg.nItemType + " nRemainCount = " + msg.nItemCount);

        // An error maps to one dialog. Not enough ruby offers Yes to open the ruby shop, an
        // invalid event key closes the purchase popup after OK, and unknown codes get the generic
        // failure text. The purchase button is then re-enabled, and the method returns before ruby
        // or inventory change.
        if (msg.nErrCode != 0)
        {
            switch ((LINEPOP2_ERROR_CODE)msg.nErrCode)
            {
                case LINEPOP2_ERROR_CODE.ERR_INVALID_GOODSNO:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"));
                    break;
                case LINEPOP2_ERROR_CODE.ERR_INVALID_EVENT_KEY:
                    LPCommonDialog.ShowOkay(Localization.Get("lb_event_invalid"),()=> { PopupManager.instance.HidePopup<PurchaseItemPopup>(false); });
                    break;
                case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_ITEM:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_exceed_max_item"));
                    break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:
                    LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), OnRubyShopButtonClicked);
                    break;
                default:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"));
                    break;
            }
            PopupManager.instance.GetPopup<PurchaseItemPopup>().SetButtonEnable(true);
            return;
        }

        // Taken before LPCommon.ruby is overwritten: new balance minus old. For example, 120
        // rubies before and 100 from the server gives -20.
        var spendRuby = (int)msg.nRuby - LPCommon.instance.ruby;
        // A playingLevel of -1 means no level is being played, so curLevel is reported instead.
        int addLevel = LPCommon.instance.playingLevel != -1 ? LPCommon.instance.playingLevel : LPCommon.instance.curLevel;
        GrowthyController.BuyItems(spendRuby.ToString(), msg.nRuby.ToString(), msg.nItemType, (int)msg.nBuyItemCount);
        GrowthyController.ItemEventGet(addLevel, msg.nItemType, (int)msg.nBuyItemCount);
        LPCommon.instance.ruby = (int)msg.nRuby;

        var buymsg = string.Empty;

        // A level skip shows no dialog. It marks the selected level completed and sends an open
        // result popup back to the lobby.
        if (msg.nItemType == CommonRewardType.IT_LEVEL_SKIP)
        {
            LPCommon.instance.isSelectedLevelCompleted = true;

            if (PopupManager.instance.IsPopupShown<LevelResultPopup>())
            {
                PopupManager.instance.GetPopup<LevelResultPopup>().GoToLobby(true);
            }
        }
        else
        {
            // Item types outside these cases leave the name empty, and the message is formatted
            // with an empty name.
            var strtype = string.Empty;
            switch (msg.nItemType)
            {
                case CommonRewardType.CRT_RAINBOW_BALL:
                    strtype = Localization.Get("lobby_item_rainbow_ball");
                    break;
                case CommonRewardType.CRT_MIX_BALL:
                    strtype = Localization.Get("lobby_item_mix_ball");
                    break;
                case CommonRewardType.CRT_ADDMOVE_FIVE:
                    strtype = Localization.Get("lobby_item_add5_string");
                    break;
                case CommonRewardType.CRT_HAMMER:
                    strtype = Localization.Get("lobby_item_hammer_string");
                    break;
                case CommonRewardType.CRT_REFRESH:
                    strtype = Localization.Get("lobby_item_refresh_string");
                    break;
                case CommonRewardType.CRT_MAGICSTICK:
                    strtype = Localization.Get("lobby_item_magicwand_string");
                    break;
                case CommonRewardType.CRT_MAGIC_HAND:
                    strtype = Localization.Get("lobby_item_magicglove_string");
                    break;
                case CommonRewardType.CRT_BOMB_TRIGGER:
                    strtype = Localization.Get("lobby_item_bombtrigger_string");
                    break;
                case CommonRewardType.CRT_MAP_KEY:
                    strtype = Localization.Get("lobby_item_mapkey_string");
                    break;
            }
            buymsg = string.Format(Localization.Get("lobby_fill_up_item"), strtype, msg.nBuyItemCount.ToString());

            // Only types already in the inventory dictionary are updated. The server's nItemCount
            // replaces the stored count rather than being added to it.
            if (LPCommon.instance._dicInventory.ContainsKey(msg.nItemType))
                LPCommon.instance._dicInventory[msg.nItemType].nRemainCount = msg.nItemCount;

            // After OK, balls refresh an open level-start popup and in-game items refresh the
            // stage's counts. Both groups close the purchase popup. Map keys and other types take
            // no action, so the purchase popup stays open.
            LPCommonDialog.ShowOkay(buymsg,()=> {
                switch (msg.nItemType)
                {
                    case CommonRewardType.CRT_MIX_BALL:
                    case CommonRewardType.CRT_RAINBOW_BALL:
                        if (PopupManager.instance.IsPopupShown<LevelStartPopup>())
                        {
                            PopupManager.instance.GetPopup<LevelStartPopup>().CompleteBuyItem(msg);
                        }

                        PopupManager.instance.HidePopup<PurchaseItemPopup>(false);
                        break;

                    case CommonRewardType.CRT_ADDMOVE_FIVE:
                    case CommonRewardType.CRT_HAMMER:
                    case CommonRewardType.CRT_MAGICSTICK:
                    case CommonRewardType.CRT_REFRESH:
                    case CommonRewardType.CRT_MAGIC_HAND:
                    case CommonRewardType.CRT_BOMB_TRIGGER:
                        if (StageControl.instance)
                        {
                            StageControl.instance._stage.UpdateItemCount();
                        }

                        PopupManager.instance.HidePopup<PurchaseItemPopup>(false);
                        break;
                }
            });
        }

    }

    public void ShowFriendCoinOven()
    {
        // The tutorial step runs as the show callback. SetFriendCoinOven is applied to the
        // returned popup right away.
        PopupManager.instance.ShowPopup<PurchaseItemPopup>(() =>
        {
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6, false);
        }).SetFriendCoinOven();
    }

    public void ShowFriendPointPopup(RES_V120_TreasureBoxOpenEnableInfo msg)
    {
        // The spine animation is prepared before showing. SetInfo is deferred into the action
        // handed to the popup's own ShowPopup with 0.1f.
        var popup = PopupManager.instance.GetPopup<FriendPointPopup>();
        popup.InitSpineAni();
        Action show = () =>
        {
            PopupManager.instance.GetPopup<FriendPointPopup>().SetInfo(msg);
        };
        popup.ShowPopup(show, 0.1f);
    }

    public void ShowTurnTableAwardControl(RES_ExecuteTurnTable msg)
    {
        // The escape flag is set before the gacha popup is shown and filled.
        NetworkController.instance.isEnableInGameEscape = true;
        PopupManager.instance.ShowPopup<FriendPointGachaPopup>().SetTurnTableInfo(msg);
    }

    public void ShowExchangeAwardInfo(RES_AcceptMaterialReward msg)
    {
        PopupManager.instance.ShowPopup<FriendPointGachaPopup>().SetExchangeItemInfo(msg);
    }

    public void ShowNoticePopup(RES_NoticeList msg)
    {
        // Only hands the list to the notice popup; no ShowPopup call is made here. The ruby shop,
        // integral exchange, record, heart shop and purchase info handlers work the same way.
        PopupManager.instance.GetPopup<NoticePopup>().SetInfo(msg);
    }

    public void ShowRubyShopPopup(RES_GetRubyGoodsList info)
    {
        PopupManager.instance.GetPopup<ShopPopup>().SetRubyInfo(info);
    }

    public void ShowTurntableActivityPopup(RES_GetTurnTableInfo msg)
    {
        // Unlike the SetInfo-only handlers, this one fills the popup and then shows it itself.
        TurntableActivityPopup popup = PopupManager.instance.GetPopup<TurntableActivityPopup>();
        popup.SetInfo(msg);
        PopupManager.instance.ShowPopup(popup);
    }

    public void ShowIntegralExchangePopup(RES_GetAcceptedMaterialRewards msg)
    {
        PopupManager.instance.GetPopup<IntegralExchangePopup>().SetInfo(msg);
    }

    public void ShowTurntableIntroducedPopup(RES_GetTurnTableNotice msg)
    {
        PopupManager.instance.ShowPopup<TurntableIntroducedPopup>().UpdataIntroduced(msg);
    }

    public void UpdateTurntableRecodePopup(RES_GetTurnTableMaterialRewardRecords msg)
    {
        PopupManager.instance.GetPopup<TurntableRecodePopup>().SetRecodeInfo(msg);
    }

    public void ShowAchievementPopup(RES_AchievementList info)
    {
        // The data goes in first. The DayTaskPop delegate is attached only if that popup exists.
        var achievementPopup = PopupManager.instance.GetPopup<AchievementPopup>();
        achievementPopup.OnReceiveAchievementDataList(info);

        if (PopupManager.instance.IsPopupCreated<DayTaskPop>())
        {
            var dayTaskPop = PopupManager.instance.GetPopup<DayTaskPop>();
            achievementPopup.SetDelegate(dayTaskPop.DestroyItem);
        }

        // When the popup is not yet shown, the delegate is overwritten with its own DestroyItem
        // before showing. The DayTaskPop delegate therefore survives only when the popup was
        // already open. Tutorial step Outside_19 starts after showing.
        if (!PopupManager.instance.IsPopupShown(achievementPopup))
        {
            achievementPopup.SetDelegate(achievementPopup.DestroyItem);
            PopupManager.instance.ShowPopup(achievementPopup, () =>
            {
                TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_19, true, TutorialControl.TutorialType.None);
            });
        }
    }

    public void ShowDayTaskResultPopup(RES_DayTaskList msg)
    {
        // The list and delegate are applied on every call. Showing happens only once, and
        // Outside_20 starts only if a reward can be received when the show completes.
        var dayTaskPop = PopupManager.instance.GetPopup<DayTaskPop>();
        dayTaskPop.OnReceiveDayTaskList(msg);
        dayTaskPop.SetDelegate(() => { dayTaskPop.DestroyItem(); });

        if (!PopupManager.instance.IsPopupShown(dayTaskPop))
        {
            PopupManager.instance.ShowPopup(dayTaskPop, () =>
            {
                if (dayTaskPop.IsRewardCanReceive())
                {
                    TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_20, true, TutorialControl.TutorialType.None);
                }
            });
        }
    }

    public void ShowPlayRankingPopup()
    {
    }

    public void OnRankingButtonClicked()
    {
        NewbieDotController.Send("scene", "touch", "lobby", "rank");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        // rankType is fixed at 1, and the flag is set after the request is sent.
        REQ_GetInitRankList msg = new REQ_GetInitRankList();
        msg.rankType = 1;
        NetworkController.instance.HttpAsyncCall(msg);

        isPressRankBtn = true;
    }

    public void ShowRankPopupByBtn(RES_GetInitRankList msg)
    {
        // The day task popup is closed before the leaderboard is filled and shown.
        PopupManager.instance.HidePopup<DayTaskPop>(false);

        PopupManager.instance.GetPopup<LeaderboardPopup>().InitPopup(msg);
        PopupManager.instance.ShowPopup<LeaderboardPopup>();
    }

    public void ShowPurchaseInfoPopup(RES_GetCoinBalance info)
    {
        PopupManager.instance.GetPopup<SettingPopup>().ShowPurchaseInfoPopup(info);
    }

    public void UpdateEventAchiveInfo(COMMON_PROMOTION_ACHIVEMENT info)
    {
    }

    public void UpdateEventAchiveInfo(RES_V170_SendWakeUpMsgToFriend info)
    {
    }

    public void ShowHeartShopPopup(RES_V190_HeartGoodsList info)
    {
        PopupManager.instance.GetPopup<ShopPopup>().SetHeartView(info);
    }

    /// <summary>
    /// Debug
    /// </summary>
    public void LinePop2TestButton()
    {
    }

    public void ShowLanguageChangePopup(LPLanguage selectLang, Action okay, Action deny)
    {
        // Shows first, then passes the language and both callbacks to the returned popup.
        var langPopup = PopupManager.instance.ShowPopup<LanguageChangePopup>();
        langPopup.InitPopup(selectLang, okay, deny);
    }
    public void ShowHeartPresentPopup()
    {
        // Initialised before showing; the burst animation waits for the show callback.
        HeartPresentPopup popup = PopupManager.instance.GetPopup<HeartPresentPopup>();
        popup.InitPopup();
        PopupManager.instance.ShowPopup(popup, () =>
        {
            // 顯示完後在進行爆開的動畫
            popup.ShowBrownAni();
        });
    }
    public void ShowRubySalePopup(RES_RubyPromotionPopup msg)
    {
        // Unlike most handlers here, the message data is applied in the show callback, after the
        // popup appears.
        RubySalePopup popup = PopupManager.instance.GetPopup<RubySalePopup>();
        popup.InitPopup();
        PopupManager.instance.ShowPopup(popup, () =>
        {
            popup.SetInfo(msg);
        });
    }

    public void ShowWelcomeStampPopup(RES_V170_NewbieStamp msg)
    {
        // Nothing is shown now. The closure, with msg captured, is stored in LPCommon, and a later
        // call replaces any earlier one.
        Action showFunc = () =>
        {
            PopupManager.instance.ShowPopup<WelcomeStampPopup>().InitPopup(msg);
        };

        LPCommon.instance.WelcomeStampEvent = showFunc;
    }

    public void ShowWelcomeGiftPopup(RES_V170_NotifyWakeUpReward msg)
    {
        PopupManager.instance.ShowPopup<WelcomeGiftPopup>().SetInfo(msg.rewards);
    }

    public void ShowEventRewardPopup(RES_V170_EventStageRewardNotify msg, Action next)
    {
        // The next action becomes the popup's delegate after its reward is set.
        var popup = PopupManager.instance.ShowPopup<EventRewardPopup>();
        popup.SetInfo(msg.reward);
        popup.SetDelegate(next);
    }

    public void ShowWeeklyMissionPopup(RES_V200_WeeklyMissionStatus msg)
    {
        // Hides the new-mission marker once the day tasks are used up, matching the rule in Start.
        if (_newMission.activeSelf && LPCommon.instance.dayTaskCount <= 0)
        {
            _newMission.SetActive(false);
        }

        var dayTaskPopup = PopupManager.instance.GetPopup<DayTaskPop>();
        // If the day task popup is already open, only its weekly part gets the new status.
        // Otherwise the whole popup is set up and shown.
        if (PopupManager.instance.IsPopupShown(dayTaskPopup))
        {
            dayTaskPopup.weeklyMissionPopup.SetInfo(msg);
        }
        else
        {
            dayTaskPopup.InitPopup(msg);
            dayTaskPopup.SetDelegate(dayTaskPopup.DestroyItem);
            PopupManager.instance.ShowPopup(dayTaskPopup, null, 0, true);
        }
    }
    public void RequestWeeklyMission(Action next)
    { }
    public void ShowWeeklyRewardNotify(RES_V200_WeeklyMissionRewardNotify msg)
    {
        CommonRewardType rewardType = (CommonRewardType)msg.rewardType;
        int count = (int)msg.rewardAmount;

        // Ruby and friend-coin rewards go through the same money report call with an empty string.
        // Every other type is reported as an item at curLevel.
        if (rewardType == CommonRewardType.CRT_RUBY)
        {
            GrowthyController.MoneyWeeklyMissionReward(rewardType, count, string.Empty);
        }
        else if (rewardType == CommonRewardType.CRT_FRIEND_COIN)
        {
            GrowthyController.MoneyWeeklyMissionReward(rewardType, count, string.Empty);
        }
        else
        {
            GrowthyController.ItemEventWeeklyMissionGet(LPCommon.instance.curLevel, rewardType, count);
        }

        // Used only in the finished-stage branch below.
        Action showItems = () =>
        {
            LPRefreshController.instance.SetRefreshState(RefreshStateDef.State_Show);
            PopupManager.instance.GetPopup<LevelResultPopup>().CheckNextAction();
        };

        string alert = null;

        // Currency rewards use the "_no_bag" texts and the final-clear flag picks the "final"
        // texts. For example, rubies with every mission done give
        // "lb_weekly_mission_clear_final_no_bag".
        if (rewardType == CommonRewardType.CRT_FRIEND_COIN || rewardType == CommonRewardType.CRT_RUBY)
        {
            if (msg.isAllComplete)
            {
                alert = Localization.Get("lb_weekly_mission_clear_final_no_bag");
            }
            else
            {
                alert = Localization.Get("lb_weekly_mission_clear_no_bag");
            }
        }
        else
        {
            if (msg.isAllComplete)
            {
                alert = Localization.Get("lb_weekly_mission_clear_final");
            }
            else
            {
                alert = Localization.Get("lb_weekly_mission_clear");
            }
        }

        // After a finished stage, the dialog is queued on the result popup, and OK runs showItems.
        // Otherwise a handler that takes a continuation is stored in LPCommon, replacing any
        // earlier one. Its next argument must not be null, since Invoke on null throws.
        if (StageControl.instance && StageControl.instance._stage.isFinished)
        {
            PopupManager.instance.GetPopup<LevelResultPopup>().AddResultNext(() => { LPCommonDialog.ShowOkay(alert, showItems); });
        }
        else
        {
            LPCommon.instance.weeklyMissionEvent = (next) =>
            {
                LPCommonDialog.ShowOkay(alert, () =>
                {
                    LPRefreshController.instance.SetRefreshState(RefreshStateDef.State_Show);
                    next.Invoke();
                });
            };
        }
    }

    public void OnAchievementButtonClick(){
        NewbieDotController.Send("scene", "touch", "lobby", "achievement");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        
        // Only InitPopup is called on the achievement popup; this handler makes no ShowPopup call.
        var achievementPopup = PopupManager.instance.GetPopup<AchievementPopup>();
        achievementPopup.InitPopup();
    }

    public void showMonthCardUI()
    {
        // No sound and no block check here, only the offline check before opening the shop.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        ShopPopup.Show(1);
    }

    public void OnInventoryButtonClicked(){
        if (LPCommon.instance.block_leftBottom)
        {
            return;
        }

        NewbieDotController.Send("scene", "touch", "lobby", "inventory");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // A second press while the inventory popup is open does nothing. The data request is made
        // on the popup returned by ShowPopup.
        if (!PopupManager.instance.IsPopupShown<InventoryPopup>()){
            var popup = PopupManager.instance.ShowPopup<InventoryPopup>();
            popup.REQData();
        }
    }

    public void OnBackButtonClicked()
    {
        // Hands the back press to NewLobbyControl with false.
        NewLobbyControl.instance.CheckEventShown(false);
    }
}
