/*
 * Shows a paged list of activities from a server message, with a strip of page tips, left and
 * right paging, an info button and a reward button whose visibility and layout follow the current
 * page. SetInfo rebuilds both views from the message. The page view's item callback fills each
 * ActivityItem. Its page-change callback highlights the matching tip, refreshes the reward button
 * and repositions the buttons. PageViewIndex remembers the page the buttons were last laid out
 * for, so that layout is skipped while the page is unchanged; the reward handlers also read it.
 */
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;
using System;

public class ActivityPopup : LPCommonPopup
{
	public List<ActivityItem> activityList = new List<ActivityItem>();

	public LPPageView scrollView;

	public List<ActivityInfo> activityDatalst = new List<ActivityInfo>();

	private bool isSetOffset;	

	public UIDraggablePanel2 _pageviewList;
	public GameObject _PageViewTipsListBox;
	public UIPanel LeftAndRightButtonPanel;
	public UIButton _ActivityInfoButton;
	public UIButton _GetRewardButton;
	[SerializeField]
	private UISprite _rewardSprite;
	[SerializeField]
	private UILabel _rewardLabel;

	/// <summary>
	/// -1 means no page has been laid out yet, and SetInfo resets it so the first callback after a
	/// rebuild always lays out the buttons. OnReceiveReward and OnGetRewardClicked index
	/// activityDatalst with it, so a callback must have set it first.
	/// </summary>
	private int _pageViewIndex = -1;
	public int PageViewIndex
	{
		get { return _pageViewIndex; }
		set { _pageViewIndex = value; }
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	public ActivityPopup SetInfo(RES_V236_ActivityInfo msg)
	{		
        // Both views are emptied and the data is copied in message order, so callback indexes line
        // up with msg.activityList.
        _pageviewList.RemoveAll();

		scrollView.RemoveAll();
		activityList.Clear();
		activityDatalst.Clear();
        foreach (var item in msg.activityList)
        {
            activityDatalst.Add(item);
        }
        Logger.Log(activityDatalst.Count);
		// The tip list's fill callback does nothing; tips are only switched later through GetItem
		// in the page-change callback.
		_pageviewList.Init(activityDatalst.Count, delegate(LPUIListItem item, int index)
		{
			return;
		});

        // The paging buttons only show with two or more activities.
        LeftAndRightButtonPanel.gameObject.SetActive(activityDatalst.Count > 1);
		// Moves the tip strip left by 12.5 per activity around x=200; for example, 4 activities
		// give x=150.
		_PageViewTipsListBox.gameObject.transform.localPosition = new Vector3(200 - activityDatalst.Count * 12.5f,290,0);

		PageViewIndex = -1;
		scrollView.Init(activityDatalst.Count, delegate(LPPageViewItem item, int index)
		{
			ActivityItem activityItem = item as ActivityItem;
			activityItem.SetInfo(activityDatalst[index]);

			// This block reads scrollView.curPage rather than index, so whichever item is filled
			// while the page differs from PageViewIndex lays out the buttons for the current page.
			if (PageViewIndex != scrollView.curPage)
			{
                // The info button shows only when the activity has non-empty detail content.
                bool _isActivityInfoButtonActive = !String.IsNullOrEmpty(activityDatalst[scrollView.curPage].getDetailContent());
                //判断是否是静态活动，如果为静态活动按钮不显示
                bool _isGetRewardButtonActive = activityDatalst[scrollView.curPage].getType() != 0;
				
				_ActivityInfoButton.gameObject.SetActive(_isActivityInfoButtonActive);
				_GetRewardButton.gameObject.SetActive(_isGetRewardButtonActive);

                //按钮居中显示
                if (_isActivityInfoButtonActive && _isGetRewardButtonActive)
                { 
                    // When both buttons show, they sit at x=-125 and x=125. When only one shows,
                    // it is centred at 0. When neither shows, no position changes.
                    _ActivityInfoButton.gameObject.transform.localPosition = new Vector3(-125f, -365f ,0);
					_GetRewardButton.gameObject.transform.localPosition = new Vector3(125f, -365f, 0);
                }
                else if (_isActivityInfoButtonActive)
                {
                    _ActivityInfoButton.gameObject.transform.localPosition = new Vector3(0, -365f, 0);
                }
                else if (_isGetRewardButtonActive)
                {
					_GetRewardButton.gameObject.transform.localPosition = new Vector3(0, -365f, 0);
                }				

				PageViewIndex = scrollView.curPage;
			}
		},delegate(int curPage)
		{
			// Only the tip at curPage is set active. This loop expects the tip list to hold one
			// item per activity, as initialised above.
			for (int i = 0; i < activityDatalst.Count; i++)
			{
				PageViewTips _pageViewTips = _pageviewList.GetItem(i) as PageViewTips;
				_pageViewTips.setState(i == curPage);
			}
			// The reward button is refreshed on every page-change call, even when the layout block
			// below is skipped.
			UpdateRewardButton(curPage);

			if (PageViewIndex != scrollView.curPage)
			{
				//判断是否是静态活动，如果为静态活动按钮不显示
				bool _isStaticActivity = activityDatalst[scrollView.curPage].getType() == 0;
				// Static (type 0) activities centre the info button and hide the reward button.
				// Others put the info button at -125 beside the reward button. The info button's
				// visibility is decided afterwards from its detail content.
				if (_isStaticActivity)
				{
					_ActivityInfoButton.gameObject.transform.localPosition = new Vector3(0, -365f, 0);
					_GetRewardButton.gameObject.SetActive(false);
				}
				else
				{
					_ActivityInfoButton.gameObject.transform.localPosition = new Vector3(-125f, -365f, 0);
					_GetRewardButton.gameObject.SetActive(true);
				}
				_ActivityInfoButton.gameObject.SetActive(!String.IsNullOrEmpty(activityDatalst[scrollView.curPage].getDetailContent()));

				PageViewIndex = scrollView.curPage;
			}			
		});

		return this;
	}	

	public void OnCloseButtonClicked()
	{
        SignInPopup.IsCheck = true;//防止弹出拉霸的小图窗
        OnClosePopupButtonClicked();	
	}

	void OnDestory()
	{
		_pageviewList = null;
		_PageViewTipsListBox = null;
		LeftAndRightButtonPanel = null;
		_ActivityInfoButton = null;
		_GetRewardButton = null;
		_rewardSprite = null;
		_rewardLabel = null;
	}

	public void OnReceiveReadActivity(RES_ReadActivity msg)
	{
		
	}

	/// <summary>
	/// Changes the button only when the activity's reward can be received: a grey sprite with the
	/// received label once taken, otherwise yellow with the get-reward label. If it cannot be
	/// received, the sprite and label keep what an earlier page set.
	/// </summary>
	public void UpdateRewardButton(int page)
	{
		if (activityDatalst[page].getIsRewardCanReceive())
		{
			if (activityDatalst[page].getAlreadyReceive())
			{
				_rewardSprite.spriteName = "anniuhuiseda";
				_rewardLabel.text = Localization.Get("lb_yi_ling_qu");
			}
			else
			{
				_rewardSprite.spriteName = "anniuhuangseda";
				_rewardLabel.text = Localization.Get("lb_get_reward");
			}
		}
	}

	public void OnLeftClicked()
	{
		scrollView.PrevPage();
	}

	public void OnRightClicked()
	{
		scrollView.NextPage();
	}

	/// <summary>
	/// Logs each reward of the current activity by its id cast to CommonRewardType. Ruby and
	/// friend-coin rewards log the amount with the current balance, and every other type logs with
	/// the current level. Afterwards the activity is marked received locally and the button is
	/// refreshed.
	/// </summary>
	public void OnReceiveReward()
	{
		//统计领取活动奖励
		List<ActivityInfo.RewardInfo> _rewardList = activityDatalst[PageViewIndex].getRewardList();

		for (int i = 0; i < _rewardList.Count; i++)
		{
			ActivityInfo.RewardInfo _info = _rewardList[i];			
			CommonRewardType _type = (CommonRewardType)_info.id;
			if (_type == CommonRewardType.CRT_RUBY)
			{
				ActivityInfo.RewardInfo _rubyInfo = _rewardList[i];
				GrowthyController.MoneyLogEventRewardRuby(_rubyInfo.Amount.ToString(), LPCommon.instance.ruby.ToString(), "activity");
			}
			else if (_type == CommonRewardType.CRT_FRIEND_COIN)
			{
				ActivityInfo.RewardInfo _coinInfo = _rewardList[i];
				GrowthyController.MoneyLogEventRewardCoin(_coinInfo.Amount.ToString(), LPCommon.instance.friendCoin.ToString(), "activity");
			}
			else
			{
				GrowthyController.CommonRewardItemEvent(LPCommon.instance.curLevel, (CommonRewardType)_type, _rewardList[i].Amount, "activity");
			}
		}

		activityDatalst[PageViewIndex].setAlreadyReceive(true);
		UpdateRewardButton(PageViewIndex);
	}

	public void OnActivityInfoClicked()
	{
		// Uses scrollView.curPage rather than PageViewIndex.
		PopupManager.instance.ShowPopup<ActivityInfoPopup>().SetInfo(activityDatalst[scrollView.curPage]);
	}

	public void OnGetRewardClicked()
	{
		// Sends the receive request only when progress has reached the type value, the reward is
		// not yet taken and it can be received; for example, progress 5 against a type value of 5
		// passes. Otherwise it shows a finished hint if already received, or else an unfinished
		// hint.
		if ((activityDatalst[PageViewIndex].getProgress() >= activityDatalst[PageViewIndex].getTypeValue()) && (!activityDatalst[PageViewIndex].getAlreadyReceive()) && (activityDatalst[PageViewIndex].getIsRewardCanReceive()))
        {
			REQ_ReceiveActivity _enterMsg = new REQ_ReceiveActivity();
			_enterMsg.iActivityID = activityDatalst[PageViewIndex].getId();
			NetworkController.instance.HttpAsyncCall(_enterMsg, true);
		}
        else if (activityDatalst[PageViewIndex].getAlreadyReceive())
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_activity_Finish"));
        }
        else
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_activity_UnFinish"));
        }
	}	
}
