/*
 * Shows one achievement entry in a popup. InitPopup or onGetAchievementRewardUpdateView stores a
 * RES_AchievementListData, and updateView redraws the title, progress, finished state, claim
 * button and first reward from that data. The receive button sends a reward request only when the
 * connectivity check passes and the stored data says the reward can be claimed.
 */
using UnityEngine;
using UnityEngine.Events;

public class AchievementItemContentPop : LPCommonPopup
{
	[SerializeField] private UILabel _title;
	[SerializeField] private UILabel _desc;
	[SerializeField] private UISlider _progressBar;
	[SerializeField] private UIWidget _foreground;
	[SerializeField] private UILabel _progressLabel;
	[SerializeField] private GameObject _finishContainer;
	[SerializeField] private GameObject _rewardContainer;
	[SerializeField] private UISprite _icon;
	[SerializeField] private GameObject _imageLight;
	[SerializeField] private GameObject _receiveBtnBg;
	[SerializeField] private GameObject _receiveBtnBgDisable;
	[SerializeField] private UIButton _receiveBtn;
	[SerializeField] private UILabel _itemCount;

	private RES_AchievementListData _data;

	public override void OnDestroy()
	{
		base.OnDestroy();
		_title = null;
		_desc = null;
	}

	public void InitPopup(RES_AchievementListData data)
	{
		_data = data;
		updateView();
	}

	private void updateView()
	{
		_title.text = _data.name;
		_desc.text = _data.desc;

		_progressLabel.text = string.Format("{0}/{1}", _data.showCount, _data.showTotalCount);
		_progressBar.foregroundWidget = _foreground;

		// The ratio of shown count to total is capped at 1: 3 of 5 gives 0.6, and 7 of 5 gives
		// 1.4, which is clamped to 1.
		int cnt = _data.showCount;
		int total = _data.showTotalCount;
		float progress = (float)cnt / total;
		if (progress > 1)
			progress = 1;

		// With a count of zero the foreground is hidden and the slider value is not touched, so an
		// empty bar shows no fill.
		if (cnt > 0)
		{
			_progressBar.value = progress;
			_foreground.gameObject.SetActive(true);
		}
		else
		{
			_foreground.gameObject.SetActive(false);
		}
		if (_data.isFinish)
		{
			_finishContainer.SetActive(true);
			_rewardContainer.SetActive(false);
		}
		else
		{
			_finishContainer.SetActive(false);
			_rewardContainer.SetActive(true);
			if (_data.isCanAchieve)
			{
				_imageLight.SetActive(true);
				_receiveBtnBg.SetActive(true);
				_receiveBtnBgDisable.SetActive(false);
				// A claimable reward forces the bar to full, whatever the counted ratio is.
				_progressBar.value = 1;
				_receiveBtn.enabled = true;
				_receiveBtn.GetComponent<UIButtonScale>().enabled = true;
			}
			else
			{
				_imageLight.SetActive(false);
				_receiveBtnBg.SetActive(false);
				_receiveBtnBgDisable.SetActive(true);
				_receiveBtn.enabled = false;
				_receiveBtn.GetComponent<UIButtonScale>().enabled = false;
			}

		}
		// Only the first pack entry is displayed, so packsDatalst must hold at least one entry.
		_icon.spriteName = ItemUtils.GetSpriteNameByRewardType(_data.packsDatalst[0].rewardType);
		_itemCount.text = _data.packsDatalst[0].rewardAmount.ToString();

	}

	public void onGetAchievementRewardUpdateView(RES_AchievementListData updata)
	{
		_data = updata;
		updateView();
	}

	public void OnReceiveButtonClick()
	{
		// When this check returns true, any running tutorial is ended and no request is sent.
		if(NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
		{
			if (TutorialManager.instance.isOnGoing)
			{
				TutorialManager.instance.control.GameTutorialEnd(false, true);
			}
			return;
		}
		if (_data.isCanAchieve == false)
		{
			return;
		}

		REQ_GetAchievementReward msg = new REQ_GetAchievementReward();
		msg.nUserNo = LPCommon.instance.user._number;
		msg.id = _data.id;
		NetworkController.instance.HttpAsyncCall(msg, true, false);
	}
}
