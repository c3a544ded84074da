/*
 * Runs the friend invite popup. setInfo takes the server's invitation data, builds one list item
 * per invite slot, lays out the invite and thanks buttons, and shows the end time. The popup owns
 * a single tips sprite that list items position and fill. It also holds a one-shot callback that
 * an item stores before its claim request and that ReceiveComplete runs. The button handlers hide
 * the tips first, then share, open the thanks or help popups, or close.
 */
using UnityEngine;
using System;
using RENVIVIA;

public class InviteFriendpopup : LPCommonPopup
{
    public UILabel _label;
    public UIDraggablePanel2 _scroll;
    /// <summary>
    /// Kept for the thanks popup and for items that record claimed tiers into it.
    /// </summary>
    public RES_FriendInvitationOpen _data;
    public UISprite _tips;
    public GameObject _btn_Invite;
    public GameObject _btn_GanEn;
    public UILabel _activityTime;
    /// <summary>
    /// Set by a list item before its claim request and cleared by ReceiveComplete.
    /// </summary>
    public System.Action _rewardReceiveCallback;
    public GameObject _btn_GanEn_huise;

    private void Start()
    {
    }

    public void setInfo(RES_FriendInvitationOpen msg)
    {
        _data = msg;
        // When every slot is used, the full title is shown. Otherwise the remaining slot count
        // fills the format.
        if (msg.maxInviteNum == msg.friendInviteRewardReceiveBeanList.Count)
        {
            _label.text = Localization.Get("lv_invite_title_2");
        }
        else
        {
            _label.text = string.Format(Localization.Get("lv_invite_title_1"), msg.maxInviteNum - msg.friendInviteRewardReceiveBeanList.Count);
        }
        _scroll.RemoveAll();
        _scroll.panel.clipOffset = new Vector2(0, 0);
        _scroll.transform.localPosition = Vector3.zero;
        // Lifts the list panel above the popup's top depth when it would otherwise sit under it.
        if (_scroll.panel.depth < getTopDepth())
        {
            _scroll.panel.depth += getTopDepth();
        }
        _scroll.Init(msg.maxInviteNum, delegate (LPUIListItem item, int index)
        {
            InviteFriendReward reward = item as InviteFriendReward;
            // The first Count slots hold invited friends in list order. The rest, up to
            // maxInviteNum, are shown locked.
            if (index < msg.friendInviteRewardReceiveBeanList.Count)
            {
                reward.setInfo(msg.friendInviteRewardReceiveBeanList[index], msg.friendInviteRewardBeanList);
            }
            else
            {
                reward.setInfo(msg.friendInviteRewardBeanList);
            }
        });
        _scroll.ResetPosition();
        // The invite button shows only when sharing is enabled and a slot is still free.
        _btn_Invite.SetActive(FuncOpenHelper.instance.IsFuncShown(FunctionType.SHARE) && msg.maxInviteNum > msg.friendInviteRewardReceiveBeanList.Count);
        _btn_GanEn_huise.SetActive(!msg.bShowGanEn);
        _btn_GanEn.GetComponent<UIButton>().isEnabled = msg.bShowGanEn;
        // When both buttons are visible they sit at x -100 and 100, and a single visible button is
        // centred. _btn_GanEn's active state is read as set elsewhere, since only the grey overlay
        // is toggled here.
        if (!_btn_GanEn.activeSelf && !_btn_Invite.activeSelf)
        {

        }
        else if (_btn_GanEn.activeSelf && _btn_Invite.activeSelf)
        {
            _btn_GanEn.transform.localPosition = new Vector3(100, -367, 0);
            _btn_Invite.transform.localPosition = new Vector3(-100, -367, 0);
        }
        else if (_btn_GanEn.activeSelf && !_btn_Invite.activeSelf)
        {
            _btn_GanEn.transform.localPosition = new Vector3(0, -367, 0);
        }
        else if (_btn_Invite.activeSelf && !_btn_GanEn.activeSelf)
        {
            _btn_Invite.transform.localPosition = new Vector3(0, -367, 0);
        }

        // endDate is read as milliseconds since 1970 and shifted by TimeUtils.gzHour hours. For
        // example, endDate 0 with gzHour 8 prints 1970-1-1 08:00:00, with month and day unpadded.
        DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime GZtimer = time.AddHours(TimeUtils.gzHour);
        DateTime now = GZtimer.AddMilliseconds(msg.endDate);
        string nowDate = string.Format("{0}-{1}-{2} {3:D2}:{4:D2}:{5:D2}", now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
        _activityTime.text = Localization.Get("lb_inviteFriend_time") + nowDate;
        _activityTime.gameObject.SetActive(true);
    }

    public void UpdateDepth()
    {

    }
    public void onCloseBtnClick()
    {
        _tips.gameObject.SetActive(false);
        // Clears the list through a delegate handed to SetDelegate before the close runs.
        SetDelegate(delegate () { _scroll.RemoveAll(); }, false);
        OnClosePopupButtonClicked();
    }

    public void onInviteBtnClick()
    {
        _tips.gameObject.SetActive(false);
        NewbieDotController.Send("popup", "touch", GetName(), "share");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        // Stops here when the offline check returns true.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        SHAREWEIXINTYPE type = SHAREWEIXINTYPE.INVITE;
        // ShareSuccessREQ receives the share result.
        ShareCommon.instance.InitData(type, new LTShareSDKIOS.onResult(ShareSuccessREQ));
    }
    public void ShareSuccessREQ(int code, string result)
    {
        // Only code 0 counts as success. On success, the share report is skipped without a message
        // when the network is unreachable.
        if (code == 0)
        {
            Logger.Log("share successful");
            if (!NetworkProxy.isNetWorkReachable())
            {
                return;
            }
            REQ_Share req = new REQ_Share();
            req.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
        }
        else
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_fenxiang_fail"));
        }
    }
    public void onGanEnClick()
    {
        _tips.gameObject.SetActive(false);
        GanEnYaoQingpopup popup = PopupManager.instance.GetPopup<GanEnYaoQingpopup>();
        // Fills the thanks popup with the reward tiers in the show callback.
        PopupManager.instance.ShowPopup(popup, delegate
        {
            popup.setInfo(_data.friendInviteRewardBeanList);
        });
    }

    public void onHelpClick()
    {
        PopupManager.instance.ShowPopup<InviteFriendInfoPopup>().setInfo();
    }

    public UISprite getTips()
    {
        return _tips;
    }

    private void Update()
    {
        // The tips are placed once at a chest's world position, so they are hidden as soon as the
        // list is dragged instead of being left behind.
        if (_tips.gameObject.activeSelf)
        {
            if (_scroll.isDragging)
            {
                _tips.gameObject.SetActive(false);
            }
        }
    }
    public void HideGanEn()
    {
        _btn_GanEn_huise.SetActive(true);
        _btn_GanEn.GetComponent<UIButton>().isEnabled = false;
    }

    public void HideTips()
    {
        if (_tips.gameObject.activeSelf)
        {
            _tips.gameObject.SetActive(false);
        }
    }

    public void ReceiveComplete()
    {
        // Clearing the callback after the call keeps a later completion from repeating an earlier
        // item's update.
        if(_rewardReceiveCallback != null)
        _rewardReceiveCallback();
        _rewardReceiveCallback = null;
    }
}
