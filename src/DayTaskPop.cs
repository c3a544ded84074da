/*
 * A popup with two tabs: a daily task list with a score bar, and a weekly mission view. Server
 * replies arrive through OnReceiveDayTaskList and updateItemView, which keep the shared
 * _dayTaskList up to date. They redraw through updateMysteryView and updateRewardView, and
 * updateRewardView starts the UpdateScorePbr coroutine to animate the bar toward a target
 * fraction. _isRewardDataInited separates the first build of the reward slots, where the final
 * state is set directly, from later updates, which play a short collected animation. CloseCallback
 * clears the list and resets that flag and the bar, so the next opening starts fresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENVIVIA;

public class DayTaskPop : LPCommonPopup
{
	// defs
	[SerializeField] GameObject _dayPop = null;
	[SerializeField] GameObject _weekPop = null;
	[SerializeField] public WeeklyMissionPopup weeklyMissionPopup = null;
	[SerializeField] UISlider _progressBar = null;
	[SerializeField] UIWidget _foreground = null;
	[SerializeField] List<UISprite> _itemIcons = new List<UISprite>();
	[SerializeField] List<UILabel> _itemCountLabels = new List<UILabel>();
	[SerializeField] GameObject _mysteryBoard = null;
	[SerializeField] GameObject _mysteryButton = null;
	[SerializeField] GameObject _dayButton1 = null;
	[SerializeField] GameObject _dayButton2 = null;
	[SerializeField] GameObject _weekButton1 = null;
	[SerializeField] GameObject _weekButton2 = null;
	[SerializeField] GameObject _progressHead = null;
	[SerializeField] List<GameObject> _itemButtonBgs = new List<GameObject>();
	[SerializeField] GameObject[] _itemContainer = null;
	[SerializeField] GameObject _eggContainer = null;
	[SerializeField] GameObject _bearContainer = null;
    [SerializeField] List<GameObject> _characters = new List<GameObject>();
    [SerializeField] List<GameObject> _itemCollectedAnim = new List<GameObject>();
    [SerializeField] Animator _eggAnim = null;
	[SerializeField] UILabel _score = null;
	[SerializeField] UILabel[] _scoreLabels = null;
	[SerializeField] GameObject[] _scoreArrows = null;
	[SerializeField] GameObject[] _taskContainer = null;
	[SerializeField] GameObject[] _taskBG = null;
	[SerializeField] GameObject[] _itemBG = null;

	// settings
	int[] _scoreLabelNums = { 25, 50, 75, 100 };
	Vector3[] _scoreLabelPoses = new Vector3[4];
	/// <summary>
	/// Points covered by each bar segment: 25, 25, 25, 25 with the thresholds above.
	/// </summary>
	int[] _scoreSpan = new int[4];
	/// <summary>
	/// Local x width of each segment, measured from the label positions; segment 0 starts at x = 0.
	/// </summary>
	float[] _scoreLabelXSpan = new float[4];
	public UIDraggablePanel2 _dragPanel = null;
	Vector3 _dragPanelPos;

	// datas
	RES_DayTaskList _dayTaskList = null;
	/// <summary>
	/// Full bar length in local units; fractions are widths divided by this, and UpdateScorePbr
	/// also clamps the head to 402.
	/// </summary>
	float _scorePbrLen = 402f;
	bool _isRewardDataInited = false;
    /// <summary>
    /// Target fill fraction that updateRewardView computes and UpdateScorePbr animates toward.
    /// </summary>
    private float _scorePbrValue;

	public override void Awake()
	{
		base.Awake();

		// Saved so SetInfoView can move the list back to its starting place each time it is
		// rebuilt.
		_dragPanelPos = _dragPanel.transform.localPosition;

		_scoreSpan[0] = _scoreLabelNums[0];
		_scoreSpan[1] = _scoreLabelNums[1] - _scoreLabelNums[0];
		_scoreSpan[2] = _scoreLabelNums[2] - _scoreLabelNums[1];
		_scoreSpan[3] = _scoreLabelNums[3] - _scoreLabelNums[2];

		_scoreLabelXSpan[0] = this._scoreLabels[0].transform.localPosition.x;
		_scoreLabelXSpan[1] = this._scoreLabels[1].transform.localPosition.x - this._scoreLabels[0].transform.localPosition.x;
		_scoreLabelXSpan[2] = this._scoreLabels[2].transform.localPosition.x - this._scoreLabels[1].transform.localPosition.x;
		_scoreLabelXSpan[3] = this._scoreLabels[3].transform.localPosition.x - this._scoreLabels[2].transform.localPosition.x;

		// Needs at least four score labels and four arrows. Arrows start hidden and are only
		// switched on as the bar head passes them.
		for (int i = 0; i < 4; i++)
		{
			_scoreLabelPoses[i] = _scoreLabels[i].transform.localPosition;
			_scoreLabels[i].text = _scoreLabelNums[i].ToString();
			_scoreArrows[i].SetActive(false);
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		_progressBar = null;
		_foreground = null;
		if (_itemIcons != null)
		{
			_itemIcons.Clear();
			_itemIcons = null;
		}
		if (_itemCountLabels != null)
		{
			_itemCountLabels.Clear();
			_itemCountLabels = null;
		}
		_mysteryBoard = null;
		_mysteryButton = null;
		_dayButton1 = null;
		_dayButton2 = null;
		_weekButton1 = null;
		_weekButton2 = null;
		_progressHead = null;

		_dragPanel = null;
		_dayTaskList = null;
	}

    public override void ShowPopup(Action completed = null, float completedDelay = 0.0f, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);

        if (_dayPop.activeInHierarchy)
        {
            // The coroutine is started by its string name, so it must be stopped by that name as
            // well. Restarting it keeps two fills from running at once. The first fill moves 0.02
            // per frame; once reward data has been built it moves 0.006.
            StopCoroutine("UpdateScorePbr");
            StartCoroutine("UpdateScorePbr", _isRewardDataInited ? 0.006f : 0.02f);
        }
    }

	public void ReqWeekData()
	{
        REQ_V200_WeeklyMissionStatus msg = new REQ_V200_WeeklyMissionStatus();
        NetworkController.instance.HttpAsyncCall(msg, blockInput: true, silent: false, txId: -1, type: "rest/");
	}

	public void InitPopup(RES_V200_WeeklyMissionStatus msg)
	{
        _eggContainer.SetActive(false);

        // A weekly reply switches to the week tab through the same checks as a tab click. SetInfo
        // still runs when those checks return early. Without a reply, daily data is requested.
        if (msg != null)
		{
			OnClickWeekButton();
			weeklyMissionPopup.SetInfo(msg);
		}
		else
		{
            ReqDayData();
		}
	}

	public void ReqDayData()
	{
        REQ_DayTaskList msg = new REQ_DayTaskList();
        msg.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg, blockInput: true, silent: false, txId: -1, type: "rest/");
	}

    /// <summary>
    /// Completed tasks come first, then ascending id. Returns 0 when completion state and id
    /// both match, so a task compared with itself reports 0.
    /// </summary>
    public static int SortByisCompleted(TaskInfo a, TaskInfo b)
    {
        if (a.isCompleted && !b.isCompleted) {
            return -1;
        } else if (b.isCompleted && !a.isCompleted) {
            return  1;
        } else {
            // Tasks are tied on completion here, so id decides their order and the result does not
            // depend on the unstable List.Sort.
            if (a.id == b.id)
            {
                return 0;
            }
            else if (a.id < b.id)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
    }
    
	public void OnReceiveDayTaskList(RES_DayTaskList msg)
	{
	    _dayTaskList = msg;
	    // Sorting puts completed tasks first, which IsRewardCanReceive and GetFirstGetButton rely
	    // on.
	    _dayTaskList.taskInfoList.Sort(SortByisCompleted);
	    SetInfoView();
	}

	public bool IsRewardCanReceive()
	{
		// After the sort, the first task is completed only when any task is completed. Returns
		// false for an empty list, and needs the list to have been received.
		return _dayTaskList.taskInfoList.Count > 0 ? _dayTaskList.taskInfoList[0].isCompleted : false;
	}

	public GameObject GetFirstGetButton()
	{
		// Reads the row at list index 0, which after the sort is a completed task when one exists.
		DayTaskListItem item = _dragPanel.GetItem(0).GetComponent<DayTaskListItem>();
		return item.getButton;
	}

	public void SetInfoView()
	{
		// popup
		_dayPop.SetActive(true);
		_weekPop.SetActive(false);

		// dragpanel
		_dragPanel.transform.localPosition = _dragPanelPos;
		_dragPanel.panel.clipOffset = new Vector2(0f, 0f);
		_dragPanel.Init(
			_dayTaskList.taskInfoList.Count,
			(LPUIListItem item, int index) => { if (index >= 0 && _dayTaskList.taskInfoList.Count > index) { DayTaskListItem my = (DayTaskListItem)item; my.SetInfo(_dayTaskList.taskInfoList[index]); } },
			null,
			true
			);

		// mystery box
		updateMysteryView();

		// dragpanel reset
		_dragPanel.ResetPosition();

		// reward box
		updateRewardView();

		// minimize_button
		_dayButton1.gameObject.SetActive(true);
		_dayButton1.gameObject.SetActive(false);
		_dayButton2.gameObject.SetActive(true);
		_weekButton1.gameObject.SetActive(true);
		_weekButton2.gameObject.SetActive(false);

		if (!_dragPanel.enabled)
		{
			_dragPanel.DisableSpring();
		}
	}

	void updateMysteryView()
	{
		// The mystery board appears only once no daily tasks remain. It shows the bear once the
		// mystery reward is claimed, and otherwise the egg with its animation flag cleared.
		if( _dayTaskList.taskInfoList == null || _dayTaskList.taskInfoList.Count == 0 )
		{
			_mysteryBoard.SetActive(true);
			_mysteryButton.SetActive(true);

			if( _dayTaskList.isGetMysteryReward )
			{
				_bearContainer.SetActive(true);
				_eggContainer.SetActive(false);
			}
			else
			{
				_bearContainer.SetActive(false);
				_eggContainer.SetActive(true);

				_eggAnim.SetBool("flag", false);
			}

			if( _dayTaskList.taskInfoList == null || _dayTaskList.taskInfoList.Count == 0 )
			{
			}
			else
			{
				_mysteryButton.SetActive(false);
			}
		}
		else
		{
			_mysteryBoard.SetActive(false);
		}
	}

    void showEggContainer() {
        _eggContainer.SetActive(true);
    }

	void updateRewardView()
	{
		_progressBar.foregroundWidget = _foreground;
		float curActive = _dayTaskList.curActive;
		// The localized format string receives the raw score as its argument.
		_score.text = string.Format(Localization.Get("lb_dailytask_score"), curActive);

		// Each segment that the score fully passes adds its whole width, and the segment it is in
		// adds a share. For example, a score of 60 passes segments 0 and 1 and stops at i = 2.
		// There span = 60 - 50 = 10, so the width grows by 10 / 25 of segment 2's width. The loop
		// breaks at or before i = 3, so _scoreSpan[i] stays in range.
		if( curActive <= _scoreLabelNums[3] )
		{
			float width = 0f;
			int i = 0;
			for( i = 0; i < 4; i++)
			{
				if( curActive > _scoreLabelNums[i] )
				{
					width += _scoreLabelXSpan[i];
				}
				else
				{
					break;
				}
			}
			float span = 0f;
			if( i > 0 )
			{
				span = curActive - _scoreLabelNums[i-1];
			}
			else
			{
				span = curActive;
			}
			width += ((span) / _scoreSpan[i]) * _scoreLabelXSpan[i];

			_scorePbrValue = width / _scorePbrLen;
        }
		else
		{
			// Scores above the last threshold fill the bar completely.
			_scorePbrValue = 1f;
		}

		// The foreground is hidden at zero so no sliver of bar shows.
		if( curActive == 0 )
		{
			_foreground.gameObject.SetActive(false);
		}
		else
		{
			_foreground.gameObject.SetActive(true);
		}

        if (_dayPop.activeInHierarchy)
        {
            StopCoroutine("UpdateScorePbr");
            StartCoroutine("UpdateScorePbr", _isRewardDataInited ? 0.006f : 0.02f);
        }

		// Walks the reward slots by icon count, so activeRewardList and every per-slot list
		// (characters, backgrounds, containers, animations) must be at least that long.
		for( int i = 0; i < _itemIcons.Count; i++ )
		{
			_itemCountLabels[i].text = "x" + _dayTaskList.activeRewardList[i].rewardAmount.ToString();
            ItemUtils.SetRewardTypeSprite(_dayTaskList.activeRewardList[i].rewardType, _itemIcons[i]);

            // 人物图片动画
            if (_dayTaskList.activeRewardList[i].isReceive)
			{
				// On the first build after opening, a received reward is set straight to its final
				// state with no animation.
				if( !_isRewardDataInited )
				{
					_characters[i].SetActive(true);
					_itemButtonBgs[i].SetActive(false);
                    _taskContainer[i].GetComponent<Animator>().SetBool("UI_renwulingqu", false);
                    _taskContainer[i].GetComponent<Animator>().enabled = false;
					_taskBG[i].GetComponent<UISprite>().enabled = false;
					_itemBG[i].SetActive(true);
				}
				else
				{
					// On later updates, only a slot whose character is not yet shown plays the
					// collected animation, and only for 0.3 seconds. Then the slot switches to its
					// received state.
					if(!_characters[i].activeSelf)
					{
						_itemCollectedAnim[i].SetActive(true);
						// The slot index goes through DelayCall's argument rather than being
						// captured. A for loop shares a single i across iterations, so a captured
						// i would hold its final value by the time the callback runs.
						_itemCollectedAnim[i].GetComponent<LPBehaviourDelayCall>().DelayCall((idx) => {
							_itemCollectedAnim[(int)idx].SetActive(false);
							_characters[(int)idx].SetActive(true);
							_itemButtonBgs[(int)idx].SetActive(false);
                            _taskContainer[(int)idx].GetComponent<Animator>().SetBool("UI_renwulingqu", false);
                            _taskContainer[(int)idx].GetComponent<Animator>().enabled = false;
							_taskBG[(int)idx].GetComponent<UISprite>().enabled = false;
							_itemBG[(int)idx].SetActive(true);
						}, 0.3f, i);
					}
				}
			}
			else
			{
				_characters[i].SetActive(false);
				// Not yet received: once the score meets the threshold, the slot plays its
				// claimable animation. Otherwise its animator is switched off and the plain
				// background shows.
				if( _dayTaskList.curActive >= _dayTaskList.activeRewardList[i].active )
				{
					_itemButtonBgs[i].SetActive(true);
					_taskContainer[i].GetComponent<Animator>().enabled = true;
                    _taskContainer[i].GetComponent<Animator>().Play("UI_renwulingqu");
                    _taskBG[i].GetComponent<UISprite>().enabled = true;
					_itemBG[i].SetActive(false);
				}
				else
				{
                    _taskContainer[i].GetComponent<Animator>().SetBool("UI_renwulingqu", false);
                    _itemButtonBgs[i].SetActive(false);
                    _taskContainer[i].GetComponent<Animator>().enabled = false;
					_taskBG[i].GetComponent<UISprite>().enabled = false;
					_itemBG[i].SetActive(true);
				}
			}
		}

		// Set after the coroutine has started, so the first fill after opening still uses the
		// faster step.
		_isRewardDataInited = true;

		if( TutorialManager.instance.checkstep(TutorialManager.TutorialStep.Outside_9) )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_9);
		}
	}
	
    IEnumerator UpdateScorePbr(float speed)
	{
		// Starts from the bar's current value and only moves forward. A target below it leaves the
		// bar unchanged until CloseCallback resets it to 0.
		float pbrValue = _progressBar.value;

		while( pbrValue < _scorePbrValue )
		{
			pbrValue += speed;
			if( pbrValue > _scorePbrValue )
				pbrValue = _scorePbrValue;

			_progressBar.value = pbrValue;

			// The head follows the bar but stops at x = 402. Each arrow turns on once the head
			// reaches its label's x and stays on.
			Vector3 headVec = new Vector3((_progressBar.value * _scorePbrLen) <= 402 ? (_progressBar.value *_scorePbrLen) : 402, 0.0f, 0.0f);
			_progressHead.transform.localPosition = headVec;

			for( int i=0; i<4; i++ )
			{
				if( headVec.x >= _scoreLabels[i].transform.localPosition.x )
				{
					_scoreArrows[i].SetActive(true);
				}
			}

            // Advances one step per frame.
            yield return 0;
		}
	}

    public string GetItemName(int taskid)
    {
        // Returns an empty string when no list has been received or no task has that id.
        string itemName = string.Empty;

        if (_dayTaskList == null) 
        {
            return itemName;
        }
        
        for (int ii = 0; ii < _dayTaskList.taskInfoList.Count; ii++)
        {
            if (_dayTaskList.taskInfoList[ii].id == taskid)
            {
                itemName = _dayTaskList.taskInfoList[ii].name;
                break;
            }
        }
        
        return itemName;
    }

	public void updateItemView(RES_GetDayTask updata)
	{
		// A reply with a nonzero error code changes nothing.
		if( updata.errorCode != 0 )
		{
			return;
		}

		// daytask
		if( updata.rewardType == 1 )
		{
            Speaker.instance.Play(SoundTags.U_PARK_LEVELREWARD);

			// item리스트에서 잡아낸다.
			int index = -1;

			for(int i=0; i<_dayTaskList.taskInfoList.Count; i++)
			{
				if( _dayTaskList.taskInfoList[i].id == updata.taskId )
				{
					index = i;
					break;
				}
			}

			bool flagTutorialWnd = false;

			if( index > -1 )
			{
                if (_dayTaskList.taskInfoList[index].rewardType == 3) 
				{
					flagTutorialWnd = true;
				}

				_dayTaskList.curActive += _dayTaskList.taskInfoList[index].active;
				_dayTaskList.taskInfoList.RemoveAt(index);

				// offset_y is set just before RemoveAt, which removes the row from the panel.
				_dragPanel.offset_y = 200f;
				_dragPanel.RemoveAt(index);
			}

			// A task whose own reward type is 3 skips the result dialog.
			if( !flagTutorialWnd )
			{
				ShowResultReward(1);
			}
			else
			{
			}

			// mystery box
			updateMysteryView();

			// reward box
			updateRewardView();
		}
		// score
		else if( updata.rewardType == 2 )
		{
			Speaker.instance.Play(SoundTags.U_PARK_LEVELREWARD);

			bool flagTutorialWnd = false;

			// item리스트에서 잡아낸다.
			for(int i=0; i<_dayTaskList.activeRewardList.Count; i++)
			{
				if( updata.taskId == _dayTaskList.activeRewardList[i].active )
				{
					_dayTaskList.activeRewardList[i].isReceive = true;

					// Friend coin rewards skip the result toast.
					if( _dayTaskList.activeRewardList[i].rewardType == CommonRewardType.CRT_FRIEND_COIN )
					{
						flagTutorialWnd = true;
					}
					
					// reward box
					updateRewardView();
					break;
				}
			}

			if( !flagTutorialWnd )
			{
				ShowResultReward(2);
			}
			else
			{
			}
		}
		// mystery
		else if( updata.rewardType == 3 )
		{
            Speaker.instance.Play(SoundTags.U_MYSTERYAWARD);

            _dayTaskList.isGetMysteryReward = true;

			_eggAnim.SetBool("flag", true);

			Invoke("updateMysteryView", 1.5f);
			Invoke("ShowMysteryResultReward", 1.5f);
		}
	}

	void ShowMysteryResultReward()
	{
		ShowResultReward(3);
	}

	void ShowResultReward(int rewardType)
	{
		// Type 1 shows a dialog with CheckTutorial as its callback; every other type shows the
		// item notice.
		if( rewardType == 1 )
		{
			LPCommonDialog.ShowOkay(Localization.Get("lb_achievement_receive_success_tip"), CheckTutorial); 
		}
		else
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_achievement_receive_success_tip"));
		}
	}

	void CheckTutorial()
	{
		
	}
	
	public void OnCloseButtonClicked()
	{
		OnCloseButtonClicked(null);
	}

    private Action _onClosed = null;
	/// <summary>
	/// The close callback runs once from CloseCallback and is then cleared, so a later close does
	/// not repeat it.
	/// </summary>
	public void OnCloseButtonClicked(Action onClosed)
	{
        _onClosed = onClosed;
		SetDelegate(() => { CloseCallback(); }, false);
		OnClosePopupButtonClicked();
	}

	/// <summary>
	/// Returns the popup to the day tab and clears the list. The fill speed and instant reward
	/// states also go back to their first-opening behaviour, and with the bar at 0 the next fill
	/// animates from empty.
	/// </summary>
	void CloseCallback()
	{
		_dayButton1.gameObject.SetActive(false);
		_dayButton2.gameObject.SetActive(true);
		_weekButton1.gameObject.SetActive(true);
		_weekButton2.gameObject.SetActive(false);

		_dayPop.SetActive(true);
		_weekPop.SetActive(false);

		DestroyItem();

		_isRewardDataInited = false;
		StopCoroutine("UpdateScorePbr");
		_progressBar.value = 0f;
        
        if (_onClosed != null)
        {
            _onClosed();
            _onClosed = null;
        }
	}

	public void DestroyItem()
	{
		// Does nothing until a list has been received.
		if( _dayTaskList == null )
			return;

		_dragPanel.RemoveAll();
	}

	/// <summary>
	/// Each reward button claims a fixed slot, with buttons 1 to 5 using indices 0 to 4. A request
	/// is sent only when the score meets that slot's threshold. The threshold itself is sent as
	/// taskId with reward type 2, and it is also stored on LPCommon.
	/// </summary>
	public void OnClickRewardBtn1()
	{
		// During a tutorial, a tap only advances the tutorial step.
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
			return;
		}
		
		// When offline, the hint is shown and the popup closes instead of sending.
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		if( _dayTaskList.curActive >= _dayTaskList.activeRewardList[0].active )
		{
			LPCommon.instance.dayTaskActiveReward = _dayTaskList.activeRewardList[0].active.ToString();
			REQ_GetDayTask req = new REQ_GetDayTask();
			req.userNo = LPCommon.instance.user._number;
			req.rewardType = 2;
			req.taskId = _dayTaskList.activeRewardList[0].active;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false, txId: -1, type: "rest/");
		}
	}

	public void OnClickRewardBtn2()
	{
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
			return;
		}

		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		if( _dayTaskList.curActive >= _dayTaskList.activeRewardList[1].active )
		{
			LPCommon.instance.dayTaskActiveReward = _dayTaskList.activeRewardList[1].active.ToString();
			REQ_GetDayTask req = new REQ_GetDayTask();
			req.userNo = LPCommon.instance.user._number;
			req.rewardType = 2;
			req.taskId = _dayTaskList.activeRewardList[1].active;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false, txId: -1, type: "rest/");
		}
	}

	public void OnClickRewardBtn3()
	{
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
			return;
		}

		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		if( _dayTaskList.curActive >= _dayTaskList.activeRewardList[2].active )
		{
			LPCommon.instance.dayTaskActiveReward = _dayTaskList.activeRewardList[2].active.ToString();
			REQ_GetDayTask req = new REQ_GetDayTask();
			req.userNo = LPCommon.instance.user._number;
			req.rewardType = 2;
			req.taskId = _dayTaskList.activeRewardList[2].active;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false, txId: -1, type: "rest/");
		}
	}

	public void OnClickRewardBtn4()
	{
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
			return;
		}

		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		if( _dayTaskList.curActive >= _dayTaskList.activeRewardList[3].active )
		{
			LPCommon.instance.dayTaskActiveReward = _dayTaskList.activeRewardList[3].active.ToString();
			REQ_GetDayTask req = new REQ_GetDayTask();
			req.userNo = LPCommon.instance.user._number;
			req.rewardType = 2;
			req.taskId = _dayTaskList.activeRewardList[3].active;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false, txId: -1, type: "rest/");
		}
	}

	public void OnClickRewardBtn5()
	{
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
			return;
		}

		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		if( _dayTaskList.curActive >= _dayTaskList.activeRewardList[4].active )
		{
			LPCommon.instance.dayTaskActiveReward = _dayTaskList.activeRewardList[4].active.ToString();
			REQ_GetDayTask req = new REQ_GetDayTask();
			req.userNo = LPCommon.instance.user._number;
			req.rewardType = 2;
			req.taskId = _dayTaskList.activeRewardList[4].active;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false, txId: -1, type: "rest/");
		}
	}

	public void OnClickMysteryBtn()
	{
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
			return;
		}

		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		// The mystery box can be claimed only when no daily tasks remain. Otherwise a notice is
		// shown. The request uses reward type 3 with taskId -1.
		if( _dayTaskList.taskInfoList.Count > 0 )
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_dayTask_do_all"));
			return;
		}
		else
		{
			REQ_GetDayTask req = new REQ_GetDayTask();
			req.userNo = LPCommon.instance.user._number;
			req.rewardType = 3;
			req.taskId = -1;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false, txId: -1, type: "rest/");
		}
	}

	public void OnClickDayButton()
	{
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
            return;
		}
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		_dayButton1.gameObject.SetActive(false);
		_dayButton2.gameObject.SetActive(true);
		_weekButton1.gameObject.SetActive(true);
		_weekButton2.gameObject.SetActive(false);

		_dayPop.SetActive(true);
		_weekPop.SetActive(false);

		// Daily data is requested only when none is held yet. The tab switch above happens at once
		// in either case.
		if( _dayTaskList == null )
		{
			ReqDayData(); 
		}
	}

	public void OnClickWeekButton()
	{
		if( TutorialManager.instance.isOnGoing )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
            return;
		}
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			OnCloseButtonClicked();
			return;
		}

		// 35级解锁
		if(LPCommon.instance.curLevel < 35)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_weekly_mission_notyet"));
			return;
		}

		// With no mission list yet, only a request is sent and the tabs stay as they are. They
		// switch here only when the list is already held.
		if (weeklyMissionPopup._missionList == null)
		{
			ReqWeekData();
		}
		else
		{

			_dayButton1.gameObject.SetActive(true);
			_dayButton2.gameObject.SetActive(false);
			_weekButton1.gameObject.SetActive(false);
			_weekButton2.gameObject.SetActive(true);

			_dayPop.SetActive(false);
			_weekPop.SetActive(true);
		}
	}

	/// <summary>
	/// The daily refresh reloads whichever tab is currently visible.
	/// </summary>
	public override void OnDailyRefresh()
	{
		if (_dayPop.activeInHierarchy)
		{
			ReqDayData(); 
		}
		else if (_weekPop.activeInHierarchy)
		{
			ReqWeekData();
		}
	}

	void Update()
	{
		// In tutorial control step 1, dragging the list counts as progress and advances the
		// tutorial.
		if( TutorialManager.instance.isOnGoing && _dragPanel.isDragging && TutorialManager.instance.control.tutorialStep == 1 )
		{
			TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_20);
			return;
		}
	}
}
