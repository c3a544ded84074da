/*
 * Drives an invite-reward panel with a progress slider and up to three reward markers.
 * SetEventInfo and SetWakeUpEventInfo both reset the shared counters and goal list, take the
 * largest goal as totalGoalCnt, then fill slots 0 to 2 through the UpdateAchiveInfo overloads,
 * which funnel into SetAchiveInfo. SetAchiveInfo places each marker as a share of totalGoalCnt, so
 * the total is computed before any slot is filled. UpdateProgress then turns curAchiveCnt and
 * totalGoalCnt into the slider value and a current/total label.
 */
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;
public class InviteEvent : MonoBehaviour
{
	public UISlider _progress;
	public GameObject _progressBar;
	public UILabel _progressLabel;
	public UILabel _eventDesc;
	public UILabel[] _rewardCnt;
	public UILabel[] _inviteGoalCnt;
	public GameObject[] _rewardPoint;
	public UISprite[] _rewardIcon;

	private List<int> _lstGoalCnt;

	private const int PROGRESS_WIDTH = 420;

	private int curAchiveCnt;
	private int totalGoalCnt;

	public InviteEvent()
	{
		_lstGoalCnt = new List<int>();
	}

	void OnDestroy()
	{
		_progress = null;
		_progressBar = null;
		_progressLabel = null;
		_eventDesc = null;
		for (int i = 0; i < _rewardCnt.Length; ++i) {
			_rewardCnt [i] = null;
		}
		for (int i = 0; i < _inviteGoalCnt.Length; ++i) {
			_inviteGoalCnt [i] = null;
		}

		for (int i = 0; i < _rewardPoint.Length; ++i) {
			_rewardPoint [i] = null;
		}
		for (int i = 0; i < _rewardIcon.Length; ++i) {
			_rewardIcon [i] = null;
		}
		_lstGoalCnt.Clear ();
		_lstGoalCnt = null;


	}

	public void SetEventInfo(COMMON_PROMOTION_MASTER eventInfo)
	{
		curAchiveCnt = 0;
		totalGoalCnt = 0;
		_lstGoalCnt.Clear ();
		// Total is the largest goal and current the largest nAchive across all rewards, e.g. goals
		// 3, 5 and 10 give totalGoalCnt 10.
		foreach (var reward in eventInfo.evtAchiveReward) {
			Logger.Log ("reward.nGoal = " + reward.nGoal);
			_lstGoalCnt.Add ((int)reward.nGoal);
			if (totalGoalCnt < (int)reward.nGoal)
				totalGoalCnt = (int)reward.nGoal;
			if (curAchiveCnt < (int)reward.nAchive)
				curAchiveCnt = (int)reward.nAchive;
			
		}
		int index = 0;
		foreach (var reward in eventInfo.evtAchiveReward) {
			UpdateAchiveInfo (reward, index);
			index++;
			// SetAchiveInfo accepts only slots 0 to 2, so later rewards still count toward the
			// total but get no marker.
			if (index == 3)
				break;

		}

		_eventDesc.text = Localization.Get ("lb_event_invite");
		UpdateProgress ();
	}

	public void UpdateProgress()
	{
		_progress.value = (float)curAchiveCnt / (float)totalGoalCnt;
		_progressBar.SetActive (_progress.value != 0);
		// Min keeps the shown count from passing the total, e.g. 12 invites against a goal of 10
		// show 10/10.
		_progressLabel.text = Mathf.Min (curAchiveCnt, totalGoalCnt).ToString () + "/" + totalGoalCnt.ToString ();


	}

	/// <summary>
	/// Fills the slot for a promotion reward, raises curAchiveCnt to this reward's nAchive if that
	/// is higher (it is never lowered here), then refreshes the bar.
	/// </summary>
	public void UpdateAchiveInfo(COMMON_PROMOTION_ACHIVEMENT reward, int index = -1)
	{
		Logger.Log ("reward type = " + reward.nCommonRewardType + " goalcnt = " + reward.nGoal + " reward.nAchive = " + reward.nAchive + " curAchiveCnt = " + curAchiveCnt);
		SetAchiveInfo (reward.nCommonRewardType, (int)reward.nRewardAmount, (int)reward.nGoal, index);
		if (curAchiveCnt < reward.nAchive)
			curAchiveCnt = (int)reward.nAchive;
		UpdateProgress ();
	}

	/// <summary>
	/// Maps a reward type to its panel icon; types not listed return string.Empty.
	/// </summary>
	public string GetRewardSpriteName(CommonRewardType rewardType)
	{
		string spriteName = string.Empty;

		switch (rewardType) {
		case CommonRewardType.CRT_ADDMOVE_THREE:
			spriteName = "lobby_item_move3_clearreward";
			break;
		case CommonRewardType.CRT_ADDMOVE_FIVE:
			spriteName = "lobby_item_move5_clearreward";
			break;
		case CommonRewardType.CRT_MIX_BALL:
			spriteName = "lobby_item_mixball_clearreward";
			break;
		case CommonRewardType.CRT_HAMMER:
			spriteName = "lobby_item_hammer_clearreward";
			break;
		case CommonRewardType.CRT_MAGICSTICK:
			spriteName = "lobby_item_magicstick_clearreward";
			break;
		case CommonRewardType.CRT_RAINBOW_BALL:
			spriteName = "lobby_item_rainbow_clearreward";
			break;
		case CommonRewardType.CRT_REFRESH:
			spriteName = "lobby_item_refresh_clearreward";
			break;
		case CommonRewardType.CRT_RUBY:
			spriteName = "lobby_item_ruby_clearreward";
			break;
		case CommonRewardType.CRT_HEART:
			spriteName = "lobby_item_heart_clearreward";
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
			spriteName = "lobby_item_heart1hour_clearreward";
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
			spriteName = "lobby_item_heart2hour_clearreward";
			break;
		case CommonRewardType.CRT_FRIEND_COIN:
			spriteName = "lobby_item_coin_clearreward";
			break;
		case CommonRewardType.CRT_MAGIC_HAND:
			spriteName = "lobby_item_magicglove_clearreward";
			break;
		case CommonRewardType.CRT_BOMB_TRIGGER:
			spriteName = "lobby_item_bombswitch_clearreward";
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
			spriteName = "BuffMove1h_S";
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
			spriteName = "BuffMove2h_S";
			break;
		}

		return spriteName;
	}

	public void SetWakeUpEventInfo(RES_V170_WakeUpFriendsEventInfo info)
	{
		curAchiveCnt = 0;
		totalGoalCnt = 0;
		_lstGoalCnt.Clear ();
		// Goals come from the dictionary keys in enumeration order, and totalGoalCnt becomes the
		// largest key.
		foreach (var item in info.rewardOfGoals.Keys) {
			Logger.Log ("goal = " + item);
			_lstGoalCnt.Add ((int)item);
			if (totalGoalCnt < (int)item)
				totalGoalCnt = (int)item;

		}
		// Here the current count is taken from currentInviteCount rather than as a maximum over
		// the rewards.
		curAchiveCnt =  (int)info.currentInviteCount;

		int index = 0;
		foreach (var item in _lstGoalCnt) {
			// Each goal is cast back to uint to look up its reward, and the goal is passed along
			// so the marker can be placed.
			UpdateAchiveInfo ( info.rewardOfGoals[(uint)item], item,  index);
			index++;
			if (index == 3)
				break;

		}

		_eventDesc.text = Localization.Get ("lb_event_wakeup_desc");
		UpdateProgress ();
	}

	/// <summary>
	/// Only fills the slot; it leaves curAchiveCnt and the bar alone, and SetWakeUpEventInfo
	/// refreshes the bar afterwards.
	/// </summary>
	public void UpdateAchiveInfo(RENVIVIAFixedReward reward, int goalCnt,  int index = -1)
	{
		Logger.Log ("reward type = " + reward.type + " goalcnt = " + goalCnt + " reward.nAchive = " );
		SetAchiveInfo (reward.type,reward.amount, goalCnt, index);

	}

	/// <summary>
	/// Sets the count without redrawing; UpdateProgress must be called for the slider and label to
	/// show it.
	/// </summary>
	public void SetCurAchiveCount(int count)
	{
		curAchiveCnt = count;
	}

	private void SetAchiveInfo(CommonRewardType type, int rewardAmount, int goalCnt, int index = -1)
	{
		// Without an index, the slot is the first entry in _lstGoalCnt equal to goalCnt; with no
		// match it stays -1, and the range check then drops it.
		if (index == -1) {
			for (int i = 0; i < _lstGoalCnt.Count; ++i) {
				if (_lstGoalCnt [i] == goalCnt) {
					index = i;
					break;
				}
			}
		}
		Logger.Log ("UpdateAchiveInfo index = " + index);
		if (index < 0 || index > 2)
			return;
		_rewardCnt [index].text = rewardAmount.ToString ();
		_rewardCnt [index].MakePixelPerfect ();
		_inviteGoalCnt [index].text = goalCnt.ToString () + Localization.Get ("lb_event_friend_invite");
		_rewardIcon[index].spriteName = GetRewardSpriteName (type);
		var localPos = _rewardPoint [index].transform.localPosition;
		// The final goal is pinned at x 415, where the formula would give 425; other goals are
		// scaled, e.g. total 10 and goal 5 give 420 / 10 * 5 + 5 = 215.
		if (totalGoalCnt == goalCnt) {
			localPos.x = 415;
		} else {
			localPos.x = (float)PROGRESS_WIDTH / totalGoalCnt * goalCnt + 5;
		}
		_rewardPoint [index].transform.localPosition = localPos;
		localPos = _rewardIcon [index].transform.localPosition;
		// Shifts the icon left by half the amount label's width, as sized by MakePixelPerfect,
		// e.g. a 40-wide label puts the icon at x -20.
		localPos.x = -_rewardCnt [index].width / 2f;
		_rewardIcon [index].transform.localPosition = localPos;
	}


}
