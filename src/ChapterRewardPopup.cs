/*
 * Shows a chapter's three medal-threshold rewards, a progress bar of the gold medals earned across
 * the chapter's levels, and the status of the chapter's bonus level. SetData must run first: it
 * stores the level and stage data that GotoLevel and OnReceiveMapRewardMedalReward read later.
 * PlayRewardLevel stores GotoLevel in the _closed callback before closing, and ShowPopup clears
 * that callback each time the popup opens. Receiving a reward adds the medal to a shared per-level
 * list, refreshes the matching stage's bonus button and marks the matching reward item as
 * received.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using XLua;
using LitJson;

public class ChapterRewardPopup : LPCommonPopup
{

	[SerializeField] private UISlider _condition_progressBar;
	[SerializeField] private UILabel[] _condition_gold_counts;
	[SerializeField] private Transform[] _condition_gold_items;
	[SerializeField] private UIWidget _condition_progressForeground;
	[SerializeField] private UILabel _reawrdLevelDesc; 
	[SerializeField] private ChapterRewardItem[] _reawrdItems;

	[SerializeField] private UILabel _reawrdLevelProcess1;
	[SerializeField] private UILabel _reawrdLevelProcess2;
	[SerializeField] private GameObject _reawrdLevelGoldCoin;
	[SerializeField] private GameObject _reawrdLevelCoin;
	[SerializeField] private GameObject _reawrdLevelOpenedBtn;
	[SerializeField] private GameObject _reawrdLevelLockedBtn;

	private short _level;
	private HorizontalStageData _stageData;

	/// <summary>
	/// The bar is filled piecewise, not in proportion to medals: each of the three threshold
	/// markers sits at a fixed x position on a bar of this width.
	/// </summary>
	private float _conditionProgressBarTotalWidth = 398f;
	private float[] _conditionGoldItemsX = new float[]{96f, 235f, 375f};

	public override void ShowPopup(System.Action completed = null, float completedDelay = 0.0f, bool needDayRefresh = false, bool ignoreAnim = false)
	{
		base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);
		_closed = null;
		this.CheckTutorial();
	}

	void CheckTutorial()
	{
		TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_10);
	}

	public void Close()
	{
		this.OnClosePopupButtonClicked();
	}


	public void SetData(RES_GetMapRewardInfo msg, HorizontalStageData data)
	{
		this._level = msg.level;
		this._stageData = data;

		int goldCount = 0;
		Dictionary<short, LEVEL_PLAYINFO> levelPlayInfo = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;
		// Counts the levels in the chapter's inclusive range that have exactly three medals;
		// levels with no play info count as zero.
		for (short i = (short)data.startLevel; i <= (short)data.endLevel; ++i)
		{
			if (levelPlayInfo.ContainsKey(i) && levelPlayInfo[i].nMedals == 3)
			{
				goldCount++;
			}
		}

		// Takes the first three reward thresholds and rewards from the message and sorts them by
		// threshold in ascending order, so index 2 holds the largest.
		List<KeyValuePair<byte, Reward>> list = new List<KeyValuePair<byte, Reward>>();
		for (int j = 0; j < 3; j++)
		{
			list.Add(new KeyValuePair<byte, Reward>(msg.chapterRewardInfoKeys[j], msg.chapterRewardInfo[j]));
		}
		list.Sort(RewardsSort);

		this._condition_progressBar.foregroundWidget = _condition_progressForeground;
		// The bar is full only when the count equals the largest threshold; otherwise it finds the
		// first threshold not below the count.
		if(goldCount==list[2].Key)
		{
			this._condition_progressBar.value = 1f;
		}
		else
		{
			for(int i=0;i<3;i++)
			{
				if(goldCount<=list[i].Key)
				{
					if(i==0)
					{
                        // Example with thresholds 5, 10 and 15: a count of 3 gives 3/5*96 = 57.6,
                        // and 57.6/398 ≈ 0.145.
                        this._condition_progressBar.value = ((float)goldCount / (float)list[i].Key * _conditionGoldItemsX[i]) / _conditionProgressBarTotalWidth;
					}
					else
					{
						// Interpolates between the previous and current markers. With the same
						// thresholds, a count of 7 gives d = 2 and 96 + 2/5*(235-96) = 151.6, so
						// the value is about 0.381.
						int d = goldCount - list[i - 1].Key;
                        this._condition_progressBar.value = (_conditionGoldItemsX[i - 1] + (float)d / (float)(list[i].Key - list[i - 1].Key) * (_conditionGoldItemsX[i] - _conditionGoldItemsX[i - 1])) / _conditionProgressBarTotalWidth;
					}
					break;
				}
			}
		}

        _condition_progressForeground.gameObject.SetActive(goldCount > 0);

        for (int k = 0; k < 3; k++)
        {
			int keyIndex = list[k].Key;

            _condition_gold_items[k].localPosition = new Vector3(_conditionGoldItemsX[k], 4f, 0);

            // Status is 0 while the threshold is unmet, 1 once it is met and 2 once the server
            // lists it as received.
            int status = 0; 		//	check goldEnough and not received
			if (goldCount >= keyIndex)
			{
				if(msg.chapterRewardGot.Contains(list[k].Key))
				{
					status = 2;
				}
				else
				{
					status = 1;
				}
			}

			this._condition_gold_counts[k].text = list[k].Key.ToString ();
			this._reawrdItems[k].SetData(this._level, list[k].Key, status, list[k].Value.rewardType, list[k].Value.rewardAmount);
        }

        // Whether the bar is full decides which coin icon and which progress label are shown.
        _reawrdLevelGoldCoin.SetActive(_condition_progressBar.value < 1f);
        _reawrdLevelCoin.SetActive(_condition_progressBar.value >= 1f);

        _reawrdLevelProcess1.gameObject.SetActive(_condition_progressBar.value >= 1f);
        _reawrdLevelProcess2.gameObject.SetActive(_condition_progressBar.value < 1f);

        _reawrdLevelOpenedBtn.SetActive(true);
        _reawrdLevelLockedBtn.SetActive(false);

        if (_condition_progressBar.value < 1f)
        {
            this._reawrdLevelDesc.text = Localization.Get("lb_bonusLevel_unlock_condition");
        }
        else
        {
            this._reawrdLevelDesc.text = Localization.Get("lb_bonusLevel_unlocked");
        }
        // Before the bonus level's first clear, the label shows 0 of 1. After it, the label shows
        // daily passes against daily reward times and is blanked once the limit is reached.
        if (msg.bonusLevelIsFirstPass)
        {
            if (msg.bonusLevelDailyPassTimes >= msg.bonusLevelDailyRewardTimes)
            {
                this._reawrdLevelProcess1.text = string.Empty;
                this._reawrdLevelCoin.SetActive(false);

            }
            else
            {
                int cur = msg.bonusLevelDailyPassTimes;
                int total = msg.bonusLevelDailyRewardTimes;

                if (cur < total)
                {
                    this._reawrdLevelProcess1.text = string.Format(Localization.Get("lb_bonusLevel_challenge_process"), cur, total);
                }
                else
                {
                    this._reawrdLevelProcess1.text = string.Format(Localization.Get("lb_bonusLevel_challenge_process_finish"), cur, total);
                }
            }
        }
        else
        {
            this._reawrdLevelProcess1.text = string.Format(Localization.Get("lb_bonusLevel_first_pass_process"), 0, 1);
        }
        // The chapter progress label shows gold-medal levels out of the chapter's level count.
        this._reawrdLevelProcess2.text = string.Format(Localization.Get("lb_chapter_process_long"), goldCount, data.levelCount);
    }

	/// <summary>
	/// Ascending comparison by threshold key; the reward values are not compared.
	/// </summary>
	private int RewardsSort(KeyValuePair<byte, Reward> a, KeyValuePair<byte, Reward> b)
	{
		if (a.Key > b.Key)
		{
			return 1;
		}
		if (a.Key < b.Key)
		{
			return -1;
		}
		return 0;
	}

	public void Help()
	{
		NewbieDotController.Send("popup", "touch", GetName(), "help");
		PopupManager.instance.ShowPopup<RewardChapterDescPopup>();
	}

	public void PlayRewardLevel()
	{
		NewbieDotController.Send("popup", "touch", GetName(), "play");
		this._closed = GotoLevel;
		this.Close();
	}

	void GotoLevel()
	{
        // If the bar is not full, the player is sent to the first level in the chapter with fewer
        // than three medals. Otherwise the player is sent to the stored bonus level.
        if (_condition_progressBar.value < 1f)
        {
            var levelPlayInfo = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;

            for (int i = _stageData.startLevel; i <= _stageData.endLevel; ++i)
            {
                if (!(levelPlayInfo.ContainsKey((short)i) && levelPlayInfo[(short)i].nMedals >= 3))
                {
                    HorizontalStageController.instance.GoToPosition(_stageData.index, i, int.MaxValue);

                    LPPopupController.instance.GotoLevel(i);
                    break;
                }
            }
        }
        else
        {
            HorizontalStageController.instance.GoToPosition(_stageData.index, _level, 0f);

            LPPopupController.instance.GotoLevel(_level);
        }
    }

	public void OnReceiveMapRewardMedalReward(short nPlayLevel, byte medal)
	{
		// Loads the shared receive-status map from storage the first time it is needed.
		if (LPCommon.instance.chapterRewardReceiveStatusMap == null)
		{
			LPCommon.instance.chapterRewardReceiveStatusMap = NetworkProxy.instance.storage.getBonusLevelRewardStatusMap();
		}
		List<byte> list = null;
		LPCommon.instance.chapterRewardReceiveStatusMap.TryGetValue(nPlayLevel, out list);
		if (list == null)
		{
			list = new List<byte>();
			LPCommon.instance.chapterRewardReceiveStatusMap.Add(nPlayLevel, list);
			// Saves the map to storage only when a new list is created for the level.
			NetworkProxy.instance.storage.saveBonusLevelRewardStatusMap(LPCommon.instance.chapterRewardReceiveStatusMap);
		}
		list.Add(medal);
		list.Sort();

		// Refreshes the bonus button on every listed stage whose index matches this chapter.
		for(int j=0;j<HorizontalStageController.instance._scroll.mList.Count;j++)
		{
			var stage = (HorizontalStage)HorizontalStageController.instance._scroll.mList[j];
			if(stage.GetStageData().index!=_stageData.index)
			{
				continue;
			}


			HorizontalBonus button=stage.GetBonusButton();

			if (button)
			{
				button.UpdateStatus();
			}
		}

		// The popup's items change only when it shows the level that was rewarded. The item whose
		// threshold equals the medal is marked received, and a log entry is sent according to the
		// reward type.
		if (nPlayLevel == _level)
		{
			for (int i = 0; i < 3; i++)
			{
				if (this._reawrdItems[i].goldCount == medal)
				{
					this._reawrdItems[i].SetStatus(2);

					if (this._reawrdItems[i].rewardType==CommonRewardType.CRT_RUBY)
					{
						GrowthyController.GetStageSettlementLog(_stageData.chapter, CommonRewardType.CRT_RUBY, (int)this._reawrdItems[i].GetRewardAmount());
					}
					else if (this._reawrdItems[i].rewardType == CommonRewardType.CRT_FRIEND_COIN)
					{
						GrowthyController.GetStageSettlementLog(_stageData.chapter, CommonRewardType.CRT_FRIEND_COIN, (int)this._reawrdItems[i].GetRewardAmount());
					}
					else
					{ 
						//	Item
						GrowthyController.GetStageSettlementItemEvent(LPCommon.instance.curLevel, (CommonRewardType)this._reawrdItems[i].rewardType, (int)this._reawrdItems[i].GetRewardAmount(), _stageData.chapter);
					}
					break;
				}
			}
		}
	}
}
