/*
 * Drives a pet-task popup that shows the current daily pet task, its progress and the pet model,
 * and lets the player finish the task early, jump to where the task is done, or close.
 * InitTaskInfo rebuilds the whole view from PetUIController.instance.PetData and clears the input
 * block. TaskFinished sets that block while a refresh is pending, and FinishTaskNow,
 * GotoTaskTarget and Close all ignore clicks while it is set. CheckTaskFinish and
 * RequestFinishTaskNow only send server requests; the view changes when TaskFinished and
 * InitTaskInfo run again. _taskForwardId and _taskReward are cached by InitTaskInfo and read later
 * by the button handlers.
 */
using UnityEngine;

public class PetTaskPopup : LPCommonPopup
{
	public UILabel taskStatus;

	public UILabel taskDesc;

	public UILabel taskAllFinishedDesc;

	public GameObject taskIconsContainer;

	public UISprite[] taskIcons;

	public GameObject progressBarContainer;

	public UISlider progressBar;

	public UIWidget progressForeground;

	public UILabel progressBarLabel;

	public GameObject gotoBtn;

	public GameObject finishBtn;

	/// <summary>
	/// Cached by InitTaskInfo; values 1 to 5 map to a destination in GotoTaskTarget, and any other
	/// value hides the goto button.
	/// </summary>
	private int _taskForwardId;

	private Reward _taskReward;

	/// <summary>
	/// True from TaskFinished's non-tutorial branch until the delayed InitTaskInfo clears it, so
	/// clicks in that one-second gap do nothing.
	/// </summary>
	private bool _blockInput;

	/// <summary>
	/// Prefab name of the model now shown, so the model is rebuilt only when the current skin's
	/// prefab changes.
	/// </summary>
	private string _loadedPetModelName;

	private GameObject _loadedPetModel;

	public void InitTaskInfo()
	{
		UserPetInfoClientBean userPetInfoClientBean = PetUIController.instance.PetData.userPetInfoClientBean;
		short taskId = userPetInfoClientBean.task_id;
		_taskReward = userPetInfoClientBean.task_reward;
		byte taskTimes = userPetInfoClientBean.task_times;
		string taskDesc = userPetInfoClientBean.task_desc;
		int taskNum = userPetInfoClientBean.task_num;
		int taskNeedNum = userPetInfoClientBean.task_need_num;
		_taskForwardId = userPetInfoClientBean.task_forward_id;
		// Tasks still left today, e.g. a daily limit of 3 with 1 already done gives 2 for the
		// status label; 0 switches to the all-finished layout.
		int num = PetUIController.instance.PetData.pet_day_task_num - taskTimes;
		if (num == 0)
		{
			taskStatus.text = string.Empty;
			this.taskDesc.gameObject.SetActive(value: false);
			taskAllFinishedDesc.gameObject.SetActive(value: true);
			taskAllFinishedDesc.text = Localization.Get("lb_pet_task_all_finshed");
			taskIconsContainer.gameObject.SetActive(value: false);
			progressBarContainer.SetActive(value: false);
			gotoBtn.SetActive(value: false);
			finishBtn.SetActive(value: false);
		}
		else
		{
			taskStatus.text = string.Format(Localization.Get("lb_pet_task_status"), num);
			taskAllFinishedDesc.gameObject.SetActive(value: false);
			this.taskDesc.gameObject.SetActive(value: true);
			this.taskDesc.text = taskDesc;
			taskIconsContainer.gameObject.SetActive(value: true);
			progressBarContainer.SetActive(value: true);
			finishBtn.SetActive(value: true);
			// With a destination the two buttons sit side by side at x = ±133; otherwise the goto
			// button is hidden and the finish button is centred.
			if (_taskForwardId > 0 && _taskForwardId < 6)
			{
				gotoBtn.SetActive(value: true);
				gotoBtn.transform.localPosition = new Vector3(133f, -211f, 0f);
				finishBtn.transform.localPosition = new Vector3(-133f, -211f, 0f);
			}
			else
			{
				gotoBtn.SetActive(value: false);
				finishBtn.transform.localPosition = new Vector3(0f, -211f, 0f);
			}
			SetTaskIcons(userPetInfoClientBean.task_type, userPetInfoClientBean.task_args);
		}
		// Progress is set in both branches, though in the all-finished branch its container is
		// hidden.
		progressBar.foregroundWidget = progressForeground;
		// Clamped to 1, so 7 of 5 gives a full bar and the label reads "5/5" rather than "7/5".
		progressBar.value = Mathf.Min((float)taskNum / (float)taskNeedNum, 1f);
		progressBarLabel.text = Mathf.Min(taskNum, taskNeedNum) + "/" + taskNeedNum;
		// The foreground widget is hidden at zero progress.
		progressForeground.gameObject.SetActive(progressBar.value > 0f);
		UserPetClientBean currentPetData = PetUIController.instance.GetCurrentPetData();
		if (currentPetData != null)
		{
			PetSkinBean currentPetSkinData = PetUIController.instance.GetCurrentPetSkinData();
			if (currentPetSkinData != null && _loadedPetModelName != currentPetSkinData.skin_prefab)
			{
				if (_loadedPetModel != null)
				{
					// The old model is destroyed right away so two models never overlap when the
					// new one is added.
					Object.DestroyImmediate(_loadedPetModel);
				}
				_loadedPetModelName = currentPetSkinData.skin_prefab;
				_loadedPetModel = NGUITools.AddChild(base.gameObject, LPCommon.GetPetModel(_loadedPetModelName));
				PetMainActor.SetObjDepth(_loadedPetModel, 30, true);
				_loadedPetModel.transform.localPosition = new Vector3(-176f, 128f, 0f);
				_loadedPetModel.transform.localScale = new Vector3(0.44f, 0.44f, 0.44f);
			}
		}
		// Re-enables input after the delayed refresh scheduled by TaskFinished.
		_blockInput = false;
	}

	public void CheckTaskFinish()
	{
		UserPetInfoClientBean userPetInfoClientBean = PetUIController.instance.PetData.userPetInfoClientBean;
		// Asks the server to refresh only when a task exists (task_id > -1), its count has reached
		// the target, and the player is online; CheckOfflineAndShowHint shows its own hint when
		// offline.
		if (userPetInfoClientBean.task_id > -1 && userPetInfoClientBean.task_num >= userPetInfoClientBean.task_need_num && !NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			NetworkController.instance.HttpAsyncCall(new REQ_RefreshPetTask
			{
				nUserNo = LPCommon.instance.user._number
			});
		}
	}

	public void TaskFinished()
	{
		LPCommonShowItems.instance.SetInfo(Localization.Get("lb_pet_task_finished"));
		// When the tutorial step starts, the popup closes after a second and OnClosed advances the
		// tutorial; otherwise the view reloads after a second with input blocked meanwhile.
		if (TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_15))
		{
			Debug.Log("OnClosed");
			_closed = OnClosed;
			Invoke("Close", 1f);
		}
		else
		{
			Invoke("InitTaskInfo", 1f);
			_blockInput = true;
		}
	}

	public void FinishTaskNow()
	{
		if (_blockInput)
		{
			return;
		}
		if (!NetworkProxy.isNetWorkReachable())
		{
			LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"));
		}
		else if (!NetworkController.isWaitingForResponse)
		{
			Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
			// The text shows the price from the cached reward, with its amount and the name of its
			// item type.
			string text = string.Format(Localization.Get("lb_pet_task_finish_now"), _taskReward.rewardAmount, ItemUtils.GetItemName(_taskReward.rewardType));
			switch (_taskReward.rewardType)
			{
			// Ruby costs ask for confirmation before the purchase; coin costs are bought at once,
			// and other reward types do nothing.
			case CommonRewardType.CRT_RUBY:
				LPCommonDialog.ShowYesNo(text, delegate
				{
					// This popup is passed into the purchase info along with the reward amount as
					// the price.
					PurchaseInfo.Reset(PurchaseType.PetTask, PayType.Diamond, (int)_taskReward.rewardAmount, string.Empty, null, this);
					Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
				});
				break;
			case CommonRewardType.CRT_FRIEND_COIN:
				PurchaseInfo.Reset(PurchaseType.PetTask, PayType.Coin, (int)_taskReward.rewardAmount, string.Empty, null, this);
				Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
				break;
			}
		}
	}

	public void RequestFinishTaskNow()
	{
		NetworkController.instance.HttpAsyncCall(new REQ_CompletePetTask
		{
			nUserNo = LPCommon.instance.user._number
		});
	}

	public void GotoTaskTarget()
	{
		if (_blockInput)
		{
			return;
		}
		// For ids 1 to 5 this popup closes and the lobby switches its pet view before the day-task
		// popup is closed below.
		if (_taskForwardId > 0 && _taskForwardId < 6)
		{
			Close();
			NewLobbyControl.instance.OnChangePetView();
		}
		if (_taskForwardId == 1)
		{
			PopupManager.instance.GetPopup<DayTaskPop>().OnCloseButtonClicked();
			// Id 1 scrolls the stage list to the player's current level; ids 2 to 5 pass a lobby
			// button handler to run when the day-task popup closes.
			int stageIndex = NewLobbyControl.instance._stageController.GetStageIndex(LPCommon.instance.curLevel);
			HorizontalStageController.instance.SetScrollPosition(stageIndex, LPCommon.instance.curLevel);
		}
		else if (_taskForwardId == 2)
		{
			PopupManager.instance.GetPopup<DayTaskPop>().OnCloseButtonClicked(LobbyUIControl.instance.OnHeartShopButtonClicked);
		}
		else if (_taskForwardId == 3)
		{
			PopupManager.instance.GetPopup<DayTaskPop>().OnCloseButtonClicked(LobbyUIControl.instance.OnFriendButtonClicked);
		}
		else if (_taskForwardId == 4)
		{
			PopupManager.instance.GetPopup<DayTaskPop>().OnCloseButtonClicked(LobbyUIControl.instance.OnRubyShopButtonClicked);
		}
		else if (_taskForwardId == 5)
		{
			PopupManager.instance.GetPopup<DayTaskPop>().OnCloseButtonClicked(LobbyUIControl.instance.OnFriendPointButtonClicked);
		}
	}

	public void Close()
	{
		if (!_blockInput)
		{
			OnClosePopupButtonClicked();
		}
	}

	/// <summary>
	/// Set as the close callback only in TaskFinished's tutorial branch; it clears itself so later
	/// closes don't run it again.
	/// </summary>
	private void OnClosed()
	{
		Debug.Log("OnClosed");
		_blockInput = false;
		TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_15);
		_closed = null;
	}

	private void SetTaskIcons(short taskType, string taskArgs)
	{
		// Type 0 reads a block type from taskArgs by removing the first and last character and
		// parsing the rest, e.g. a four-character string parses its middle two; a non-numeric
		// middle makes int.Parse throw.
		if (taskType == 0)
		{
			RENVIVIABlockType renviViaBlockType = (RENVIVIABlockType)int.Parse(taskArgs.Substring(1, taskArgs.Length - 2));
			// Only FLOWER shows all three icons; every other block type shows only the middle one.
			taskIcons[0].gameObject.SetActive(renviViaBlockType == RENVIVIABlockType.FLOWER);
			taskIcons[1].gameObject.SetActive(value: true);
			taskIcons[2].gameObject.SetActive(renviViaBlockType == RENVIVIABlockType.FLOWER);
			switch (renviViaBlockType)
			{
			case RENVIVIABlockType.SALLY:
				taskIcons[1].spriteName = "block_01";
				break;
			case RENVIVIABlockType.BROWN:
				taskIcons[1].spriteName = "block_02";
				break;
			case RENVIVIABlockType.LEONARD:
				taskIcons[1].spriteName = "block_03";
				break;
			case RENVIVIABlockType.JESSICA:
				taskIcons[1].spriteName = "block_04";
				break;
			case RENVIVIABlockType.MOON:
				taskIcons[1].spriteName = "block_05";
				break;
			case RENVIVIABlockType.CONY:
				taskIcons[1].spriteName = "block_06";
				break;
			case RENVIVIABlockType.STRIPE:
				taskIcons[1].spriteName = "block_stripes";
				break;
			case RENVIVIABlockType.FLOWER:
				taskIcons[0].spriteName = "block_08_star";
				taskIcons[1].spriteName = "block_08_triangle";
				taskIcons[2].spriteName = "block_flower";
				break;
			case RENVIVIABlockType.RAINBOW:
				taskIcons[1].spriteName = "block_item_rainbow";
				break;
			case RENVIVIABlockType.RED_BALL:
				taskIcons[1].spriteName = "block_07";
				break;
			}
		}
		else if (taskType == 1)
		{
			taskIcons[0].gameObject.SetActive(value: true);
			taskIcons[1].gameObject.SetActive(value: true);
			taskIcons[2].gameObject.SetActive(value: true);
			taskIcons[0].spriteName = "block_key_001";
			taskIcons[1].spriteName = "block_key_002";
			taskIcons[2].spriteName = "block_key_003";
		}
		else if (taskType == 2)
		{
			// Types 2 and above, apart from 3, show no icons.
			taskIcons[0].gameObject.SetActive(value: false);
			taskIcons[1].gameObject.SetActive(value: false);
			taskIcons[2].gameObject.SetActive(value: false);
		}
		else if (taskType == 3)
		{
			taskIcons[0].gameObject.SetActive(value: false);
			taskIcons[1].gameObject.SetActive(value: true);
			taskIcons[2].gameObject.SetActive(value: false);
			taskIcons[1].spriteName = "block_remove_01";
		}
		else
		{
			taskIcons[0].gameObject.SetActive(value: false);
			taskIcons[1].gameObject.SetActive(value: false);
			taskIcons[2].gameObject.SetActive(value: false);
		}
	}
}
