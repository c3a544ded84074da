/*
 * A list row that shows one TaskInfo's name, progress, reward and active value, and offers either
 * a receive button or a go-to button. SetInfo fills the widgets and stores the task, which Update
 * and both click handlers then read, so it must run before them. The go-to handler closes the
 * DayTaskPop and picks a destination by the task's forwardId. The receive handler sends a reward
 * request for a completed task unless the offline check stops it.
 */
using UnityEngine;
using RENVIVIA;

public class DayTaskListItem : LPUIListItem
{
	[SerializeField]
	private UILabel _title;

	[SerializeField]
	private UISlider _progressBar;

	[SerializeField]
	private UILabel _progressLabel;

	[SerializeField]
	private UIWidget _foreground;

	[SerializeField]
	private UISprite _item1;

	[SerializeField]
	private UILabel _item1Count;

	[SerializeField]
	private UISprite _item2;

	[SerializeField]
	private UILabel _item2Count;

	[SerializeField]
	private GameObject _getButton;

	[SerializeField]
	private UIButton _doButton;

	private int itemId;
    
    /// <summary>
    /// Set by SetInfo; the click handlers read it without a null check, so they depend on SetInfo
    /// having run.
    /// </summary>
    private TaskInfo _taskData;

    public GameObject getButton
    {
        get
        {
            return _getButton;
        }
        set
        {
            _getButton = value;
        }
    }

    /// <summary>
    /// Does nothing unless a completed task has been set.
    /// </summary>
    private void Update()
	{
		if (_taskData == null)
		{
			return;
		}

		if (!_taskData.isCompleted)
		{
			return;
		}

		GameObject gameObject = base.gameObject.transform.parent.gameObject;
		if (gameObject == null)
		{
			return;
		}

        if (_getButton.transform.position.y > gameObject.transform.position.y + gameObject.GetComponent<UIPanel>().clipOffset.y)
        {  
        }
	}

	/// <summary>
	/// Drops every widget and task reference when the row is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		_title = null;
		_progressBar = null;
		_progressLabel = null;
		_foreground = null;
		_item1 = null;
		_item1Count = null;
		_item2 = null;
		_item2Count = null;
		_getButton = null;
		_doButton = null;
		_taskData = null;
	}

	public void SetInfo(TaskInfo data)
	{
		itemId = data.id;
		_taskData = data;
		_title.text = data.name;
		// For example, 3 of 5 done shows "3/5".
		_progressLabel.text = string.Format("{0}/{1}", data.completeNumber, data.completeTotalNum);
		_progressBar.foregroundWidget = _foreground;
		// The float casts avoid integer division: 3 and 5 give 0.6 rather than 0.
		_progressBar.value = (float)data.completeNumber / (float)data.completeTotalNum;
		_item1.spriteName = ItemUtils.GetSpriteNameByRewardType((CommonRewardType)data.rewardType);
		_item1Count.text = data.rewardAmount.ToString();
		_item2Count.text = data.active.ToString();
		_doButton.gameObject.SetActive(true);
		// The bar's foreground is hidden when nothing is done yet.
		if (data.completeNumber == 0)
		{
			_foreground.gameObject.SetActive(false);
		}
		else
		{
			_foreground.gameObject.SetActive(true);
		}
		// A completed task shows only the receive button; otherwise the go-to button shows, unless
		// forwardId is 0, which OnClickGotoBtn has no action for.
		if (_taskData.isCompleted)
		{
			_getButton.gameObject.SetActive(true);
			_doButton.gameObject.SetActive(false);
		}
		else
		{
			_getButton.gameObject.SetActive(false);
			_doButton.gameObject.SetActive(true);
			if (_taskData.forwardId == 0)
			{
				_doButton.enabled = false;
				_doButton.gameObject.SetActive(false);
			}
		}
	}

	public void OnClickGotoBtn()
	{
		// While a tutorial runs, the click only advances the tutorial and skips navigation.
		if (TutorialManager.instance.isOnGoing)
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20, true);
		}
		else if (!_taskData.isCompleted)
		{
			DayTaskPop popup = PopupManager.instance.GetPopup<DayTaskPop>();
			if (_taskData.forwardId == 0)
			{
			}
			else if (_taskData.forwardId == 1)
			{
				popup.OnCloseButtonClicked();
				// Finds the current level's stage index so the stage scroller can move to it.
				int stageIndex = NewLobbyControl.instance._stageController.GetStageIndex(LPCommon.instance.curLevel);
				Logger.Log("curIndex: " + stageIndex);
				HorizontalStageController.instance.SetScrollPosition(stageIndex, LPCommon.instance.curLevel, 1000);
			}
			else if (_taskData.forwardId == 2)
			{
				// Forward ids 2 to 5 pass a LobbyUIControl handler into the popup's close call.
				popup.OnCloseButtonClicked(LobbyUIControl.instance.OnHeartShopButtonClicked);
			}
			else if (_taskData.forwardId == 3)
			{
				popup.OnCloseButtonClicked(LobbyUIControl.instance.OnFriendButtonClicked);
			}
			else if (_taskData.forwardId == 4)
			{
				popup.OnCloseButtonClicked(LobbyUIControl.instance.OnRubyShopButtonClicked);
			}
			else if (_taskData.forwardId == 5)
			{
				popup.OnCloseButtonClicked(LobbyUIControl.instance.OnFriendPointButtonClicked);
			}
		}
	}

	public void OnClickReceiveBtn()
	{
		// When the offline check returns true, no request is sent; a running tutorial is ended
		// instead.
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			if (TutorialManager.instance.isOnGoing)
			{
				TutorialManager.instance.control.GameTutorialEnd(false, true);
			}
		}
		else if (_taskData.isCompleted)
		{
			// The task name is stored on LPCommon before the reward request goes out.
			LPCommon.instance.dayTaskCompleteName = _taskData.name;
			REQ_GetDayTask rEQ_GetDayTask = new REQ_GetDayTask();
			rEQ_GetDayTask.userNo = LPCommon.instance.user._number;
			rEQ_GetDayTask.rewardType = 1;
			rEQ_GetDayTask.taskId = _taskData.id;
			NetworkController.instance.HttpAsyncCall(rEQ_GetDayTask, true, false, -1L, "rest/");
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20, true);
		}
	}
}
