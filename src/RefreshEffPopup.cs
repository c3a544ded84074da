/*
 * An always-on-top popup that plays a reward collection animation and then closes itself. The
 * daily path runs in order: SetInfo(RES_V244_OpenDailyLevel) shows the text and button,
 * EveryDayButtonSureClick sends REQ_DailyLevelRewardReceive, and OnReceiveReward reads the stored
 * message's lastReward. OnReceiveReward sets the show flags and target balances and starts
 * ShowItemFlow. The other SetInfo overload is given flags, list and balances and starts
 * ShowItemFlow at once. Both SetInfo overloads set block_leftBottom, and CloseMyPopup clears it
 * when the flow ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RefreshEffPopup : LPCommonPopup
{
	/// <summary>
	/// The show flags steer ShowItemFlow. isShowBag runs the bag panel steps, and isShowCoin and
	/// isShowRuby write the balances and play the collect cartoons.
	/// </summary>
	private bool isShowRuby;

	private bool isShowCoin;

	private bool isShowBag;

	/// <summary>
	/// These are complete new balances written into LPCommon, not amounts to add.
	/// </summary>
	private int _refreshCoin;

	private int _refreshRuby;

	private Vector3 coinTargetPos;

	private Vector3 rubyTargetPos;

	public RefreshListGroup group;

	public GameObject get_eff;

	public UILabel desc;

	public UIButton btn;

	private RES_V244_OpenDailyLevel _msg;

	public override void OnDestroy()
	{
		base.OnDestroy();
		group = null;
		desc = null;
		btn = null;
	}

	public void SetInfo(RES_V244_OpenDailyLevel msg)
	{
		desc.gameObject.SetActive(true);
		btn.gameObject.SetActive(true);
		// Escape is ignored while the popup is open, so the flow is closed only by CloseMyPopup.
		ignoreEscape = true;
		LPCommon.instance.block_leftBottom = true;
		_msg = msg;
		group.gameObject.transform.position = new Vector3(0f, 0f, 0f);
		group.gameObject.SetActive(true);
		group.SetGroupInfo(_msg.lastReward);
		// A levelRank of -1 selects the text without a rank. Otherwise, with levelRank 3 for
		// example, 3 is formatted into lb_everyda_reward_desc_1 and that text goes between the
		// other two strings.
		if (_msg.rewardReceiveInfo.levelRank == -1)
		{
			desc.text = string.Format("{0}{1}", Localization.Get("lb_everyday_receive_reward_desc"), Localization.Get("lb_everyda_reward_desc_3"));
		}
		else
		{
			string arg = string.Format(Localization.Get("lb_everyda_reward_desc_1"), _msg.rewardReceiveInfo.levelRank);
			desc.text = string.Format("{0}{1}{2}", Localization.Get("lb_everyday_receive_reward_desc"), arg, Localization.Get("lb_reward_desc"));
		}
		// The lobby icon positions are taken now and later used as the cartoon targets in
		// ShowItemFlow.
		coinTargetPos = LobbyUIControl.instance._friendCoinIcon.position;
		rubyTargetPos = LobbyUIControl.instance._rubyIcon.position;
		get_eff.SetActive(false);
	}

	public void EveryDayButtonSureClick()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		if (!NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			REQ_DailyLevelRewardReceive message = new REQ_DailyLevelRewardReceive();
			NetworkController.instance.HttpAsyncCall(message, true, false, -1L, "rest/");
		}
	}

	/// <summary>
	/// Needs _msg from the daily SetInfo. For each entry, with ruby at 100 and a ruby reward of 20,
	/// _refreshRuby becomes 120. The sum uses the current LPCommon.ruby, which ShowItemFlow updates
	/// later. Types other than ruby and friend coin set isShowBag.
	/// </summary>
	public void OnReceiveReward()
	{
		isShowRuby = false;
		isShowCoin = false;
		isShowBag = false;
		for (int i = 0; i < _msg.lastReward.Count; i++)
		{
			CommonRewardType rewardType = (CommonRewardType)_msg.lastReward[i].packItemType;
			int packItemAmount = _msg.lastReward[i].packItemAmount;
			if (rewardType == CommonRewardType.CRT_RUBY)
			{
				isShowRuby = true;
				_refreshRuby = LPCommon.instance.ruby + packItemAmount;
				GrowthyController.MoneyDailyRewardLog(CommonRewardType.CRT_RUBY, packItemAmount);
			}
			else if (rewardType == CommonRewardType.CRT_FRIEND_COIN)
			{
				isShowCoin = true;
				_refreshCoin = LPCommon.instance.friendCoin + packItemAmount;
				GrowthyController.MoneyDailyRewardLog(CommonRewardType.CRT_FRIEND_COIN, packItemAmount);
			}
			else
			{
				isShowBag = true;
				GrowthyController.ItemDailyRewardGet(rewardType, packItemAmount);
			}
		}
		desc.gameObject.SetActive(false);
		btn.gameObject.SetActive(false);
		StartCoroutine(ShowItemFlow());
	}

	public void SetInfo(bool eff_ruby, bool eff_coin, List<RefreshReward> _list, int refreshCoin, int refreshRuby)
	{
		// On this path isShowBag is always true, so the group scale-in and the bag panel steps
		// always run.
		isShowBag = true;
		desc.gameObject.SetActive(false);
		btn.gameObject.SetActive(false);
		ignoreEscape = true;
		LPCommon.instance.block_leftBottom = true;
		isShowRuby = eff_ruby;
		isShowCoin = eff_coin;
		_refreshCoin = refreshCoin;
		_refreshRuby = refreshRuby;
		group.gameObject.transform.position = new Vector3(0f, 0f, 0f);
		group.gameObject.SetActive(true);
		group.SetGroupInfo(_list);
		coinTargetPos = LobbyUIControl.instance._friendCoinIcon.position;
		rubyTargetPos = LobbyUIControl.instance._rubyIcon.position;
		get_eff.SetActive(false);
		StartCoroutine(ShowItemFlow());
	}

	public override bool GetIsAlwaysOnTop()
	{
		return true;
	}

	/// <summary>
	/// The timeline has waits of 1.15, 0.3, 0.5, 0.3 and 0.3 seconds, or 2.55 s. With the bag, 0.1,
	/// 0.3 and the 0.25 s scale-in are added, for 2.95 s before the popup closes.
	/// </summary>
	private IEnumerator ShowItemFlow()
	{
		if (isShowBag)
		{
			iTween.ScaleFrom(group.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.25f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.1f);
		}
		get_eff.SetActive(true);
		yield return new WaitForSeconds(1.15f);
		if (isShowBag)
		{
			NewLeftBottomPanel.instance.SetHighLight(true);
			NewLeftBottomPanel.instance.Show(true);
		}
		if (isShowCoin || isShowRuby)
		{
			LobbyUIControl.instance._topUI.SetHighLight(true, true);
		}
		yield return new WaitForSeconds(0.3f);
		RefreshListGroupItem[] items = group.GetAvailableItems();
		Vector3 uiPosition = NewLeftBottomPanel.instance._bagBtn.gameObject.transform.position;
		if (items.Length > 0)
		{
			for (int j = items.Length - 1; j >= 0; j--)
			{
				RefreshListGroupItem item = items[j];
				// Items of type 1 and 3 are hidden. Every other item moves to the bag button over
				// 0.5 s and shrinks to half size.
				if (item.type != 1 && item.type != 3)
				{
					iTween.MoveTo(item.gameObject, iTween.Hash("position", uiPosition, "time", 0.5f, "easetype", iTween.EaseType.linear));
					iTween.ScaleTo(item.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", 0.5f));
				}
				else
				{
					item.gameObject.SetActive(false);
				}
			}
		}
		if (isShowCoin)
		{
			// The balances change here, at the same time as the collect cartoons, not when the
			// reward is received.
			LPCommon.instance.friendCoin = _refreshCoin;
			LPCoinCollectCartoon.instance.Play(1, coinTargetPos);
		}
		if (isShowRuby)
		{
			LPCommon.instance.ruby = _refreshRuby;
			LPRubyCollectCartoon.instance.Play(1, rubyTargetPos);
		}
		yield return new WaitForSeconds(0.5f);
		// The 0.5 s wait matches the 0.5 s moves, so the tweens are stopped when they end, and
		// then the whole group is hidden.
		if (items.Length > 0)
		{
			for (int j = items.Length - 1; j >= 0; j--)
			{
				RefreshListGroupItem item = items[j];
				if (item.type != 1 && item.type != 3)
				{
					iTween.Stop(item.gameObject);
				}
			}
		}
		HideListItems();
		if (isShowBag)
		{
			// The second scale is delayed 0.1 s, so it starts as the first ends: the bag button
			// grows to 1.5 and then returns to 1 over 0.2 s.
			iTween.ScaleTo(NewLeftBottomPanel.instance._bagBtn.gameObject, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1f), "time", 0.1f, "easetype", iTween.EaseType.easeOutCubic));
			iTween.ScaleTo(NewLeftBottomPanel.instance._bagBtn.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.2f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutCubic));
			yield return new WaitForSeconds(0.3f);
			NewLeftBottomPanel.instance.Hide(true);
		}
		yield return new WaitForSeconds(0.3f);
		if (isShowBag)
		{
			NewLeftBottomPanel.instance.SetHighLight(false);
		}
		if (isShowCoin || isShowRuby)
		{
			LobbyUIControl.instance._topUI.SetHighLight(false, true);
		}
		yield return new WaitForSeconds(0.3f);
		CloseMyPopup();
	}

	public void CloseMyPopup()
	{
		// block_leftBottom is cleared here, because every path that set it ends in this method.
		LPCommon.instance.block_leftBottom = false;
		OnClosePopupButtonClicked();
	}

	private void HideListItems()
	{
		if (group.gameObject.activeSelf)
		{
			group.gameObject.SetActive(false);
		}
	}
}
