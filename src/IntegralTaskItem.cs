/*
 * Draws one turntable task row: name, description, reward amount, a progress bar and the claim
 * state. Three entry points (initial fill, refresh after a claim, refresh after a share) store the
 * task record, its bean, the period and the turntable id, then call Init to redraw. OnGetClick
 * builds its claim request from those stored values, so one of the entry points must run first.
 */
using UnityEngine;
using XLua;

public class IntegralTaskItem : MonoBehaviour
{

    private int id = -1;
    private int type = 1;
    [SerializeField] private UIButton _getBtn;
    [SerializeField] private UIButton _haveBtn;
    [SerializeField] private UISlider _slider;
    [SerializeField] private UILabel _ProgressLabel;
    [SerializeField] private UILabel _titleLabel;
    [SerializeField] private UILabel _desLabel;
    [SerializeField] private UILabel _integralNumLable;
    [SerializeField] private Transform _mask;
    [SerializeField] private UISprite _bgitem;
    [SerializeField] private GameObject _breath;

    /// <summary>
    /// The bean holds the task definition (name, goal, reward), while _taskData holds the player's
    /// progress and its completed and received flags.
    /// </summary>
    private TurnTableTaskBean _taskBeanData;
    private TurnTableTask _taskData;
    private int _turnTableId;
    private int _period;
    

    public void SetItemData(TurnTableTask taskData, RES_GetTurnTableInfo msg)
    {
        _taskData = taskData;
        
        _taskBeanData = taskData.getTurnTableTaskBean(); 
        _period = msg.period;
        _turnTableId = msg.id;
        Init();
    }

    /// <summary>
    /// 领取后刷新
    /// </summary>
    public void UpdateTaskItemData(RES_AcceptTurnTableTaskReward msg)
    {
        _taskData = msg.turnTableTask;
        _taskBeanData = msg.turnTableTask.getTurnTableTaskBean();
        _period = msg.period;
        _turnTableId = msg.turnTableId;
        Init();
    }

    /// <summary>
    /// 分享刷新
    /// </summary>
    public void UpdateShareTaskItemData(RES_ShareTurnTableActivity msg)
    {
        _taskData = msg.turnTableTask;

        _taskBeanData = msg.turnTableTask.getTurnTableTaskBean();

        _period = msg.period;
        _turnTableId = msg.turnTableId;
        Init();
    }

    private void Init()
    {
        _titleLabel.text = _taskBeanData.getName();
        _desLabel.text = _taskBeanData.getDesc();
        _integralNumLable.text = _taskBeanData.getRewardAmount().ToString();
        // Progress is cast to float before dividing, so a progress of 3 toward a goal of 5 gives
        // 0.6 rather than integer 0.
        _slider.value = (float)_taskData.getProgress() / _taskBeanData.getGoal();
        _ProgressLabel.text = _taskData.getProgress() + "/" + _taskBeanData.getGoal();
        // Three states. Completed and received: the have button and the mask show. Completed but
        // not received: the get button, the highlighted background and the breathing animation
        // show. Not completed: the have button shows without the mask.
        if (_taskData.isCompleted())
        {
            if (_taskData.isReceived())
            {
                SwitchBg(false);
                _getBtn.gameObject.SetActive(false);
                _haveBtn.gameObject.SetActive(true);
                _mask.gameObject.SetActive(true);
                _breath.GetComponent<Animator>().enabled = false;
            }
            else
            {
                SwitchBg(true);
                _getBtn.gameObject.SetActive(true);
                _haveBtn.gameObject.SetActive(false);
                _mask.gameObject.SetActive(false);
                _breath.GetComponent<Animator>().enabled = true;
            }
        }
        else
        {
            SwitchBg(false);
            _getBtn.gameObject.SetActive(false);
            _haveBtn.gameObject.SetActive(true);
            _mask.gameObject.SetActive(false);
            _breath.GetComponent<Animator>().enabled = false;
        }
    }

    /// <summary>
    /// True selects the highlighted background sprite and false the plain one; nothing changes if
    /// no sprite is assigned.
    /// </summary>
    private void SwitchBg(bool isse)
    {
        if (_bgitem != null)
        {
            _bgitem.spriteName = isse ? "TaskItem_bg1" : "TaskItem_bg";
        }
    }


    /// <summary>
    /// 点击领取按钮
    /// </summary>
    public void OnGetClick()
    {
        // The click sound plays before the offline check, so it also plays when no request is
        // sent.
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        // Sends only for a completed task that has not been received, so clicks on finished or
        // unfinished rows do nothing; the task id comes from the bean, not from the progress
        // record.
        if (_taskData.isCompleted() && !_taskData.isReceived())
        {
            REQ_AcceptTurnTableTaskReward reqMsg = new REQ_AcceptTurnTableTaskReward();
            reqMsg.nUserNo = LPCommon.instance.user._number;
            reqMsg.taskId = _taskBeanData.getId();
            reqMsg.turnTableId = _turnTableId;

            reqMsg.period = _period;
            
            NetworkController.instance.HttpAsyncCall(reqMsg, true);
        }
    }

    void OnDestroy()
    {
        // Resets the fields and drops the references when the row is destroyed.
        id = -1;
        type = 1;
        _getBtn = null;
        _haveBtn = null;
        _slider = null;
        _ProgressLabel = null;
        _titleLabel = null;
        _desLabel = null;
        _integralNumLable = null;
        _mask = null;
        _taskBeanData = null;
        _taskData = null;
        _turnTableId = 0;
        _period = 0;
        _breath = null;
    }
}
