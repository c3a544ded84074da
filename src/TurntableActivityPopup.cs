/*
 * Drives the turntable lottery popup: Awake finds the child widgets, scales the background and
 * clones four task rows from a hidden template. SetInfo stores a full turntable info response and
 * fills the wheel, the task rows and the counter labels. UpdateTurnTableData, UpdateTaskItemData
 * and UpdateShareSucceAfterTaskItem apply later partial responses. Button handlers play a sound,
 * stop when offline, and either send HTTP requests built from the stored id and period or open
 * other popups. TurntableAnim spins the wheel from the last landing position kept in _lastTime and
 * calls back here to toggle the award panel.
 */
using System.Collections.Generic;
using UnityEngine;
using RENVIVIA;
using XLua;

public class TurntableActivityPopup : LPCommonPopup
{
    /// <summary>
    /// Number of task rows cloned in InitTaskDayItem; SetTaskItemData fills exactly this many, and
    /// UpdateTaskItemData clamps task ids into this many slots.
    /// </summary>
    private const int TASKITEMCOUNT = 4;
    private UIButton closeBtn;
    [SerializeField]
    private UILabel time_lable;
    [SerializeField]
    private UILabel allIntegral_Label;
    [SerializeField]
    private UILabel integral_Label;
    [SerializeField]
    private UILabel theTime_Label;
    [SerializeField]
    private UILabel nextTime_Label;
    [SerializeField]
    private UIButton beginBtn;
    private TurntableAnim turntableAni;
    private GameObject awardPanel;
    private UIGrid grid;
    private Transform tempItem;
    private List<IntegralTaskItem> taskItemList = new List<IntegralTaskItem>();

    [SerializeField]
    private GameObject shareBtn;

    [SerializeField]
    private GameObject recordBtn;

    [SerializeField]
    private AwardRecodeListContainer awardRecodeListContainer;


    private List<RES_TurnTableTask> trunTableTaskList = new List<RES_TurnTableTask>();
    private List<RES_TurnTableItem> turnTableItemList = new List<RES_TurnTableItem>();
    /// <summary>
    /// Starts as an empty response, so OnBeginRotationClick's null guard passes before SetInfo
    /// runs; only OnDestroy sets it to null.
    /// </summary>
    private RES_GetTurnTableInfo resGetTurntableInfo = new RES_GetTurnTableInfo();
    public int _turnTableId;
    public int _period;
    public int _acceptRewardId;
    private int _consumeAmount;
    private int _freeCount;
    private int _remainingCount;
    public long _remainingIntegral;
    /// <summary>
    /// Landing position of the previous spin, passed to TurntableAnim as the start point; 1 means
    /// the first slot and is restored in ShowPopup and OnDestroy.
    /// </summary>
    private int _lastTime = 1;

    [SerializeField]
    private Transform _bg;

    public override void Awake()
    {
        base.Awake();
        turntableAni = _popupTrans.Find("Popup/Turntable/TurntablePanel").GetComponent<TurntableAnim>();
        closeBtn = _popupTrans.Find("Popup/Turntable/close_button").GetComponent<UIButton>();
        EventDelegate.Set(closeBtn.onClick, OnClosePopupButtonClicked);
        awardPanel = _popupTrans.Find("Popup/Turntable/AwardPanel").gameObject;
        awardPanel.SetActive(false);
        grid = _popupTrans.Find("Popup/TaskToday/UIGrid").GetComponent<UIGrid>();
        // The grid's first child is the row template; it is hidden and used only as the source for
        // the clones.
        tempItem = grid.transform.GetChild(0);
        tempItem.gameObject.SetActive(false);
        // Background follows the NGUI root height relative to a 1136 design height; for example a
        // height of 1278 gives a scale of 1.125 on x and y.
        float scale = UITools.GetNGUIRootManualHeight() / 1136f;
        _bg.localScale = new Vector3(scale, scale, 1);
        // The rows must exist before any SetTaskItemData call, which indexes taskItemList
        // directly.
        InitTaskDayItem();
    }

    public void InitPopupData()
    {
        var reqMsg = new REQ_GetTurnTableInfo();
        reqMsg.nUserNo = LPCommon.instance.user._number;
        // Only sends the request with the user's number; SetInfo is what takes a
        // RES_GetTurnTableInfo and shows it.
        NetworkController.instance.HttpAsyncCall(reqMsg, true, false, -1);
    }


    public override void ShowPopup(System.Action completed = null, float completedDelay = 0, bool needDayRefresh = false, bool ignoreAnim = false)
    {

        // Only x is changed below, so the record button keeps its y and z.
        Vector3 sharePos = recordBtn.transform.localPosition;
        if (FuncOpenHelper.instance.IsFuncShown(FunctionType.SHARE))
        {
            shareBtn.SetActive(true);
            // With sharing shown, the record button moves left to make room for the share button;
            // otherwise it is centred at x 0.
            sharePos.x = -142;
        }
        else
        {
            shareBtn.SetActive(false);
            sharePos.x = 0;
        }
        recordBtn.transform.localPosition = sharePos;

        base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);
        if (turntableAni != null)
        {
        turntableAni.DisableAllLight();
        }
        // Each time the popup opens, the next spin starts again from position 1.
        _lastTime = 1;
    }

    public void SetInfo(RES_GetTurnTableInfo msg)
    {
        resGetTurntableInfo = msg;
        trunTableTaskList = msg.trunTableTaskList;
        turnTableItemList = msg.turnTableItemList;
        _turnTableId = msg.id;
        _period = msg.period;
        _acceptRewardId = msg.acceptRewardId;
        _freeCount = resGetTurntableInfo.freeLotteryCount;
        _remainingCount = resGetTurntableInfo.lotteryCount;
        _remainingIntegral = resGetTurntableInfo.remainAmount;
        _consumeAmount = resGetTurntableInfo.consumeAmountOnce;

        // The wheel receives the prize items first, then the task rows, then the counter labels
        // are refreshed from the fields set above.
        turntableAni.SetAwardData(turnTableItemList);
        SetTaskItemData(trunTableTaskList);
        InitTimes();
    }

    public void InitTimes()
    {
        time_lable.text = _remainingCount.ToString();
        allIntegral_Label.text = _remainingIntegral.ToString();
        integral_Label.text = _consumeAmount.ToString();
        // End and next start dates are shown as the server's strings, without parsing.
        theTime_Label.text = resGetTurntableInfo.endDate;
        nextTime_Label.text = resGetTurntableInfo.nextStartDate;
    }

    public void SetTaskItemData(List<RES_TurnTableTask> taskList)
    {
        if (taskList != null)
        {
            // Takes the first four tasks in order, so taskList needs at least four entries; a null
            // list leaves the rows as they are, hidden after Awake.
            for (int i = 0; i < TASKITEMCOUNT; i++)
            {
                taskItemList[i].SetItemData(taskList[i].turnTableTask, resGetTurntableInfo);
                taskItemList[i].gameObject.SetActive(true);
            }
            // Reposition runs after the rows become active so the grid lays them out.
            grid.Reposition();
        }
    }

    public void UpdateShareSucceAfterTaskItem(RES_ShareTurnTableActivity msg)
    {
        int taskId = msg.turnTableTask.getTurnTableTaskBean().getId();
        // Task ids are 1-based: id 1 updates row 0 and id 4 updates row 3, so only ids 1 to 4 have
        // a row here.
        taskItemList[taskId - 1].UpdateShareTaskItemData(msg);
    }

    public void UpdateTaskItemData(RES_AcceptTurnTableTaskReward msg)
    {
        if (msg != null)
        {
            int tempId = msg.turnTableTask.getTurnTableTaskBean().getId();
            // Ids at or above four all go to the last row: id 2 updates row 1, while ids 4 and 6
            // both update row 3.
            if (tempId >= TASKITEMCOUNT)
            {
                taskItemList[TASKITEMCOUNT - 1].UpdateTaskItemData(msg);
            }
            else
            {
                taskItemList[tempId - 1].UpdateTaskItemData(msg);
            }
            // Only the remaining points come from this response; the other counters keep their
            // values.
            _remainingIntegral = msg.remainAmount;
        }
        // Labels are refreshed even when msg is null.
        InitTimes();
    }

    private void InitTaskDayItem()
    {
        if (taskItemList == null)
        {
            taskItemList = new List<IntegralTaskItem>();
        }
        // Clearing first means rows appended here are the only entries, so the indexes 0 to 3
        // match the clones.
        taskItemList.Clear();
        for (int i = 0; i < TASKITEMCOUNT; i++)
        {
            // AddChild parents a copy of the template under the grid; the copies start hidden
            // until SetTaskItemData fills them.
            GameObject go = NGUITools.AddChild(grid.gameObject, tempItem.gameObject);
            go.name = "taskItem_" + i;
            go.SetActive(false);
            taskItemList.Add(go.transform.GetComponent<IntegralTaskItem>());
        }
        grid.Reposition();
    }

    private void ExecuteTurnTable()
    {
        // Sets isEnableInGameEscape to false before the spin request is sent.
        NetworkController.instance.isEnableInGameEscape = false;
        var reqMsg = new REQ_ExecuteTurnTable();
        reqMsg.nUserNo = LPCommon.instance.user._number;
        // Period and id come from the info stored by SetInfo, not from the fields that
        // UpdateTurnTableData later overwrites.
        reqMsg.period = resGetTurntableInfo.period;
        reqMsg.turnTableId = resGetTurntableInfo.id;
        NetworkController.instance.HttpAsyncCall(reqMsg, true, false, -1);
    }

    public void UpdateTurnTableData(RES_ExecuteTurnTable msg)
    {
        _turnTableId = msg.turnTableId;
        _period = msg.period;
        _freeCount = msg.freeLotteryCount;
        _remainingCount = msg.lotteryCount;
        _remainingIntegral = msg.remainAmount;
        _consumeAmount = msg.consumeAmount;
        // Counters are shown before the wheel starts turning, so the labels already reflect the
        // spin's cost.
        InitTimes();
        // The previous landing position is passed in, and only then is it replaced by this
        // result's position for the next spin.
        this.turntableAni.StartLottery(msg, _lastTime);
        _lastTime = msg.position;
    }

    public void IsShowAwardPanel(bool isShow)
    {
        awardPanel.SetActive(isShow);
    }

    public void OnBeginRotationClick()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "play");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // When offline, the hint is shown and no spin request is sent.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        return;

        if (resGetTurntableInfo == null)
            return;
        ExecuteTurnTable();
    }

    public void OnShowIntegralExchangePopupClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;

        // The exchange popup is initialised before it is shown.
        IntegralExchangePopup popup = PopupManager.instance.GetPopup<IntegralExchangePopup>();
        popup.InitPopup();
        PopupManager.instance.ShowPopup(popup);
    }

    public void OnShowIntroducePopupClick()
    {

        NewbieDotController.Send("popup", "touch", GetName(), "help");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        
        // Only InitData is called here; this method does not show the introduce popup itself.
        PopupManager.instance.GetPopup<TurntableIntroducedPopup>().InitData();
    }

    public void OnTurntableRecodePopupClick()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "record");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        // Here the popup is shown first and its data is loaded afterwards.
        TurntableRecodePopup popup = PopupManager.instance.ShowPopup<TurntableRecodePopup>();
        popup.InitData();
    }

    public void OnShareClick()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "share");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            return;
        
        SHAREWEIXINTYPE WeixintypeData = SHAREWEIXINTYPE.TURNTABLE;
        // ShareSuccessREQ is registered as the callback, and the share starts only after that
        // registration.
        ShareCommon.instance.InitData(WeixintypeData, ShareSuccessREQ);
        ShareCommon.instance.OnShareFriendButtonOnClick();
    }

    public void ShareSuccessREQ(int code, string result)
    {
        // Code 0 counts as a successful share; any other code only shows the failure message and
        // sends nothing.
        if (code == 0)
        {
            Logger.Log("share successful");
            GrowthyController.SocialShareTurntable(LPCommon.instance.curLevel);
            Logger.Log("ShareSuccessREQ");
            REQ_ShareTurnTableActivity reqMsg = new REQ_ShareTurnTableActivity();
            reqMsg.nUserNo = LPCommon.instance.user._number;
            // The share request reuses the period and id of the stored turntable info.
            reqMsg.period = resGetTurntableInfo.period;
            reqMsg.turnTableId = resGetTurntableInfo.id;
            NetworkController.instance.HttpAsyncCall(reqMsg, true, false, -1);
            LPCommonShowItems.instance.SetInfo(Localization.Get("lp_share_successe"));
        }
        else
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lp_share_failed"));

        }
    }

    public override void OnClosePopupButtonClicked()
    {
        base.OnClosePopupButtonClicked();
    }

    public override void OnDestroy()
    {
        // Drops references and clears the lists so the popup holds no data after destruction.
        base.OnDestroy();
        closeBtn = null;
        time_lable = null;
        allIntegral_Label = null;
        integral_Label = null;
        beginBtn = null;
        turntableAni = null;
        awardPanel = null;
        grid = null;
        tempItem = null;
        if (taskItemList != null)
        {
            taskItemList.Clear();
            taskItemList = null;
        }
        awardRecodeListContainer = null;

        if (trunTableTaskList != null)
        {
            trunTableTaskList.Clear();
            trunTableTaskList = null;
        }
        if (turnTableItemList != null)
        {
            turnTableItemList.Clear();
            turnTableItemList = null;
        }
        resGetTurntableInfo = null;
        _turnTableId = 0;
        _period = 0;
        _acceptRewardId = 0;
        _consumeAmount = 0;
        _freeCount = 0;
        _remainingCount = 0;
        // Back to 1, the same start position that ShowPopup uses.
        _lastTime = 1;
    }
}
