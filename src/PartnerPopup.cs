/*
 * Drives a two-tab partner popup in which one tab shows the partner list panel and the other the
 * request panel. OnToggle swaps the tab buttons, the sub-labels and the visible panel, and records
 * the visible panel in showPanel. Show opens the popup through PopupManager, then InitPopup picks
 * the starting tab, asks that panel for data, registers Clear as the close delegate and sets the
 * tab button effects. Server replies arrive through the receive methods and go to the matching
 * panel unless that panel reports Unavailable. Awake must run first, because it finds and
 * initialises both panels.
 */
using UnityEngine;

public class PartnerPopup : LPCommonPopup
{
    public GameObject lstSelectObj;
    public GameObject lstUnselectObj;
    public GameObject reqSelectObj;
    public GameObject reqUnselectObj;
    public UILabel subLabelReqFri;
    public UILabel subLabelFriList;

    [SerializeField]
    private GameObject _myRankContainer;
    private PartnerListPanel lstPanel;
    private PartnerReqPanel reqPanel;
    /// <summary>
    /// Holds the panel that OnToggle last made visible. It is null until the first OnToggle, which
    /// is why the null checks there guard the very first call.
    /// </summary>
    private BasePanel showPanel;

    public UILabel _messageCount;
    public override void Awake()
    {
        base.Awake();

        // Both panels are found by fixed child paths, so renaming either container makes Find
        // return null and the GetComponent call fails.
        lstPanel = transform.Find("Popup/lstContainer").GetComponent<PartnerListPanel>();
        lstPanel.Init(panel);
        reqPanel = transform.Find("Popup/requestContainer").GetComponent<PartnerReqPanel>();
        reqPanel.Init(panel);
    }
    public static void Show(bool isFriend = true)
    {
        // The popup is looked up inside the callback, so InitPopup runs only after
        // ShowPopup has created it.
        PopupManager.instance.ShowPopup<PartnerPopup>(delegate
        {
            FindObjectOfType<PartnerPopup>().InitPopup(isFriend);
            return;
        });
    }

    /// <summary>
    /// The left tab uses the TutorialContent effect priority when highlighted and PressDown
    /// otherwise. It returns quietly if lstUnselectObj is not assigned.
    /// </summary>
    public void ChangeBtnEffectLeftVisible(bool isVisible)
    {
        if (null == lstUnselectObj)
            return;

        if (isVisible)
            EffectHelper.ShowBtnEffect(lstUnselectObj, EffectPriorityConstant.TutorialContent);
        else
            EffectHelper.ShowBtnEffect(lstUnselectObj, EffectPriorityConstant.PressDown);
    }

    public void ChangeBtnEffectRightVisible(bool isVisible)
    {
        if (null == reqUnselectObj)
            return;

        if (isVisible)
            EffectHelper.ShowBtnEffect(reqUnselectObj, EffectPriorityConstant.TutorialContent);
        else
            EffectHelper.ShowBtnEffect(reqUnselectObj, EffectPriorityConstant.PressDown);
    }

    public void OnLstBtnClick()
    {
        //networking
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        OnToggle(true, true, true);
        _myRankContainer.SetActive(true);
    }

    public void OnReqBtnClick()
    {
        // While a tutorial runs, a click on the request tab only advances step Outside_17. It
        // neither checks the network nor switches tabs.
        if (TutorialManager.instance.isOnGoing)
        {
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_17, true);
            return;
        }

        //networking
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        OnToggle(false, true, true);
        _myRankContainer.SetActive(false);
    }

    /// <summary>
    /// Shows the list tab and clears the previous panel, but requests no data.
    /// </summary>
    public void OnToggle()
    {
        OnToggle(true, false, true);
    }

    /// <summary>
    /// isLst picks the tab, req asks the newly shown panel for data, and clearPanel clears the
    /// previously shown panel. The clear happens before showPanel is reassigned, so it reaches the
    /// old panel. For example, OnToggle(false, true, true) from the list tab clears lstPanel, shows
    /// reqPanel, then calls reqPanel.ReqData.
    /// </summary>
    public void OnToggle(bool isLst, bool req, bool clearPanel)
    {

        subLabelReqFri.gameObject.SetActive(!isLst);
        subLabelFriList.gameObject.SetActive(isLst);

        if (clearPanel && showPanel != null)
        {
            showPanel.Clear();
        }

        if (isLst)
        {
            // The select and unselect objects are set opposite to the panels: on the list tab,
            // lstUnselectObj and reqSelectObj are active.
            lstSelectObj.SetActive(false);
            lstUnselectObj.SetActive(true);
            reqSelectObj.SetActive(true);
            reqUnselectObj.SetActive(false);
            lstPanel.gameObject.SetActive(true);
            reqPanel.gameObject.SetActive(false);
            showPanel = lstPanel;
        }
        else
        {
            lstSelectObj.SetActive(true);
            lstUnselectObj.SetActive(false);
            reqSelectObj.SetActive(false);
            reqUnselectObj.SetActive(true);
            lstPanel.gameObject.SetActive(false);
            reqPanel.gameObject.SetActive(true);
            showPanel = reqPanel;
        }

        if (req && showPanel != null)
        {
            showPanel.ReqData();
        }
    }

    /// <summary>
    /// Registered as the close delegate in InitPopup. It clears both panels whatever tab is shown
    /// and resets the inherited _closed field.
    /// </summary>
    public void Clear()
    {
        lstPanel.Clear();
        reqPanel.Clear();
        _closed = null;
    }

    public void InitPopup(bool isFriend = true)
    {
        // req is false here because ReqData is called on showPanel right after, and OnToggle has
        // just set showPanel.
        OnToggle(isFriend, false, true);

        showPanel.ReqData();

        this.SetDelegate(this.Clear, false);

        // The highlight flag is one-shot. It is reset when first used, so only the next opening
        // after it is set shows the tutorial-priority effects.
        if (LPCommon.PartnerPopupBtnHighlight)
        {
            LPCommon.PartnerPopupBtnHighlight = false;
            ChangeBtnEffectLeftVisible(true);
            ChangeBtnEffectRightVisible(true);
        }
        else
        {
            ChangeBtnEffectLeftVisible(false);
            ChangeBtnEffectRightVisible(false);
        }

        TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_17, true, TutorialControl.TutorialType.None);
    }

    public void OnRecieveAskForHeartMsg(RES_AskForHeart msg)
    {
        // Replies are dropped while the list panel is cleared (Unavailable), as when its tab is not shown.
        if (lstPanel.CurrState == Enum_PanelState.Unavailable)
        {
            return;
        }

        lstPanel.OnRecieveAskForHeartMsg(msg);
    }

    public void OnRecieveSendHeartMsg(RES_GiveHeart msg)
    {
        if (lstPanel.CurrState == Enum_PanelState.Unavailable)
        {
            return;
        }
        lstPanel.OnRecieveSendHeartMsg(msg);
    }

    public void OnReceiveGetFriendList(RES_GetFriendList msg)
    {
        if (lstPanel.CurrState == Enum_PanelState.Unavailable)
        {
            return;
        }

        lstPanel.OnReceiveGetFriendList(msg);
    }

    public void OnReceiveFriendRequestList(RES_FriendRequestList msg)
    {
        if (reqPanel.CurrState == Enum_PanelState.Unavailable)
        {
            return;
        }

        reqPanel.OnReceiveFriendRequestList(msg);
    }

    public void OnReceiveAddFriend(RES_V220_AddFriend msg)
    {
        if (reqPanel.CurrState == Enum_PanelState.Unavailable)
        {
            return;
        }

        reqPanel.OnReceiveAddFriend(msg);
    }

    /// <summary>
    /// Hides the badge's parent object for zero or negative counts. Counts above 99 show "N"
    /// instead of the number: 5 shows "5", 120 shows "N".
    /// </summary>
    public void UpdateCount(int friendCount)
    {
        if (friendCount <= 0)
        {
            _messageCount.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _messageCount.transform.parent.gameObject.SetActive(true);
            if (friendCount > 99)
            {
                _messageCount.text = "N";
            }
            else
            {
                _messageCount.text = friendCount.ToString();
            }
        }
    }
    /// <summary>
    /// Takes the add-friend reply type and passes it to the list panel's DeleteFriendOver, unless
    /// the list panel is Unavailable.
    /// </summary>
    public void DeleteFriend(RES_V220_AddFriend msg)
    {
        if (lstPanel.CurrState == Enum_PanelState.Unavailable)
        {
            return;
        }

        lstPanel.DeleteFriendOver(msg);
    }

    public override void OnClosePopupButtonClicked()
    {
        // Does nothing while the inherited close flag is true. Otherwise both tab effects are
        // reset before the base close runs.
        if (!close)
        {
            ChangeBtnEffectLeftVisible(false);
            ChangeBtnEffectRightVisible(false);
            base.OnClosePopupButtonClicked();
        }
    }
}
