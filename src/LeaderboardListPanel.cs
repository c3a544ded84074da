/*
 * Shows the server-wide level ranking as a paged scroll list. ReqData checks reachability, then
 * OnpageHandler requests page currPage + 1. The response enters through OnReceiveServerRankList
 * into SetPanelData, which appends rows to dataLst, builds the scroll view or extends it, and
 * stores the page counters and the user's rank text. The scroll view calls OnCheckPaging to decide
 * whether to fetch another page and OnpageHandler to fetch it. The CurrState setter locks
 * scrolling and shows the loading label while a page is awaited. Clear resets the rows, the page
 * counter and the items, so the next request starts again at page 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardListPanel : BasePanel
{
	public const int PageCount = 30;

	public GameObject noDataObj;

	public GameObject nomalObj;

	public UIDragPanelWithPaging scrollView;

	public UILabel noDataDesc;

	private Vector3 _dragPanelPos;

	public UILabel loadingLabel;

	public UILabel myRankLabel;

	private List<RES_LevelRankListData> dataLst;

	/// <summary>
	/// Updated from each response; OnCheckPaging compares it with currPage to decide whether more
	/// pages remain.
	/// </summary>
	private int maxPage = 1;

	private int currPage;

	private UIPanel _panel;

	public override void Init(object panel)
	{
		base.Init(panel);
		this.myRankLabel.gameObject.SetActive(false);
		this.dataLst = new List<RES_LevelRankListData>();
		// Stores the starting position so SetPanelData can move the scroll view back to it when it
		// rebuilds the list.
		this._dragPanelPos = this.scrollView.transform.localPosition;
		this._panel = (UIPanel)panel;
		this.scrollView.OnCheckPagingHandler = new UIDragPanelWithPaging.ActionPage(this.OnCheckPaging);
		this.scrollView.OnPagingHandler = new SpringPanel.OnFinished(this.OnpageHandler);
	}

	private void OnpageHandler()
	{
		// The CurrState setter disables scrolling and shows the loading label for this state.
		this.CurrState = Enum_PanelState.WaitingData;
		UnityEngine.Debug.Log("Ranking list panel request page data currPage = " + this.currPage);
		REQ_GetLevelRankList rEQ_GetLevelRankList = new REQ_GetLevelRankList();
		rEQ_GetLevelRankList.userNo = LPCommon.instance.user._number;
		// Pages are one-based. After Clear, currPage is 0, so page 1 is requested; once page 2 has
		// arrived, page 3 is requested next.
		rEQ_GetLevelRankList.currPage = (short)(this.currPage + 1);
		NetworkController.instance.HttpAsyncCall(rEQ_GetLevelRankList, true, false, -1L, "rest/");
	}

	private bool OnCheckPaging()
	{
		int count = this.scrollView.mList.Count;
		int num = -1;
		// Checks the last visible item when isFront is true and the first one otherwise. For
		// example, with 30 rows loaded, currPage 1 and maxPage 3, paging is allowed only when that
		// item's Index is 29.
		if (this.scrollView.isFront)
		{
			num = this.scrollView.mList[count - 1].Index;
		}
		else
		{
			num = this.scrollView.mList[0].Index;
		}
		return num == this.dataLst.Count - 1 && this.currPage < this.maxPage;
	}

	public override void ReqData()
	{
		base.ReqData();
		// With no network, the no-data view shows an offline message and no request is sent.
		if (!NetworkProxy.isNetWorkReachable())
		{
			this.SetObjVisible(false);
			this.noDataDesc.text = Localization.Get("lb_haoyouqingqiumeiwang");
		}
		else
		{
			this.OnpageHandler();
		}
	}

	public override void SetPanelData(params object[] params_)
	{
		base.SetPanelData(params_);
		RES_GetLevelRankList rES_GetLevelRankList = (RES_GetLevelRankList)params_[0];
		// Each page is appended, so list indices keep running across pages until Clear empties
		// dataLst.
		this.dataLst.AddRange(rES_GetLevelRankList.lst);
		int count = this.dataLst.Count;
		if (count == 0)
		{
			this.SetObjVisible(false);
			this.noDataDesc.text = Localization.Get("lb_00017");
		}
		else
		{
			this.SetObjVisible(true);
			// If items already exist, this is a later page and the current view is extended;
			// otherwise the view is rebuilt with clip offset, position and depth reset and a
			// delegate that fills each item from dataLst by index.
			if (this.scrollView.mList.Count > 0)
			{
				base.StartCoroutine(this._updateItem());
			}
			else
			{
				this.scrollView.RemoveAll();
				this.scrollView.panel.clipOffset = new Vector2(0f, 0f);
				this.scrollView.transform.localPosition = this._dragPanelPos;
				// Draws the list one depth above the host panel.
				this.scrollView.panel.depth = this._panel.depth + 1;
				this.scrollView.Init(this.dataLst.Count, delegate(LPUIListItem item, int index)
				{
					LeaderboardListItem leaderboardListItem = item as LeaderboardListItem;
					leaderboardListItem.SetInfo(this.dataLst[index]);
				}, null, true, 0f, 0f, null, null, null);
				this.scrollView.ResetPosition();
				if (!this.scrollView.enabled)
				{
					this.scrollView.DisableSpring();
				}
			}
		}
		this.currPage = rES_GetLevelRankList.currPage;
		this.maxPage = rES_GetLevelRankList.maxPage;
		// A rank below 1 shows an empty rank followed by the not-listed text.
		if (rES_GetLevelRankList.myRank < 1)
		{
			this.myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), string.Empty) + Localization.Get("lb_not_serverlist") + " " + Localization.Get("lb_quanfu_refreshtime");
		}
		else
		{
			this.myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), rES_GetLevelRankList.myRank) + " " + Localization.Get("lb_quanfu_refreshtime");
		}
		this.myRankLabel.gameObject.SetActive(true);
	}

	private IEnumerator _updateItem()
	{
		// Extends the item count, waits one frame, then moves the view 2 units along y.
		this.scrollView.UpdateItem(this.dataLst.Count, false);
		yield return null;
		this.scrollView.MoveRelative(new Vector3(0f, 2f, 0f));
		yield break;
	}

	private void SetObjVisible(bool value)
	{
		this.nomalObj.SetActive(value);
		this.noDataObj.SetActive(!value);
	}

	public override void Clear()
	{
		base.Clear();
		this.dataLst.Clear();
		this.myRankLabel.gameObject.SetActive(false);
		// With currPage at 0, the next OnpageHandler call requests page 1.
		this.currPage = 0;
		// Calls RemoveAll only when the scroll view's panel reference is set.
		if (this.scrollView.panel)
		{
			this.scrollView.RemoveAll();
		}
	}

	public override Enum_PanelState CurrState
	{
		get
		{
			return base.CurrState;
		}
		set
		{
			base.CurrState = value;
			// Reads the value the base setter just stored. WaitingData and any unlisted state lock
			// scrolling; the other three listed states unlock it.
			switch (this._currState)
			{
			case Enum_PanelState.Unavailable:
				this.scrollView.enabled = true;
				this.loadingLabel.gameObject.SetActive(false);
				break;
			case Enum_PanelState.Initialize:
				this.scrollView.enabled = true;
				this.loadingLabel.gameObject.SetActive(false);
				break;
			case Enum_PanelState.WaitingData:
				this.scrollView.enabled = false;
				this.loadingLabel.gameObject.SetActive(true);
				break;
			case Enum_PanelState.Already:
				this.scrollView.enabled = true;
				this.loadingLabel.gameObject.SetActive(false);
				break;
			default:
				this.scrollView.enabled = false;
				this.loadingLabel.gameObject.SetActive(true);
				break;
			}
		}
	}

	public void OnReceiveSendAddFriend(RES_SendAddFriend msg)
	{
		int count = this.dataLst.Count;
		for (int i = 0; i < count; i++)
		{
			if (this.dataLst[i].number.Equals(msg.friendNo))
			{
				int num = this.scrollView.mList.Count;
				for (int j = 0; j < num; j++)
				{
					if (this.scrollView.mList[j].Index == i)
					{
						break;
					}
				}
				break;
			}
		}
	}

	public void OnRecieveAskForHeartMsg(RES_AskForHeart msg)
	{
		int count = this.dataLst.Count;
		for (int i = 0; i < count; i++)
		{
			if (this.dataLst[i].number.Equals(msg.friendNo) && !this.dataLst[i].number.Equals(LPCommon.instance.user._number))
			{
				int count2 = this.scrollView.mList.Count;
				for (int j = 0; j < count2; j++)
				{
					if (this.scrollView.mList[j].Index == i)
					{
						break;
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Passes the response to SetPanelData, which casts params_[0] back to the response type.
	/// </summary>
	public void OnReceiveServerRankList(RES_GetLevelRankList msg)
	{
		this.SetPanelData(new object[]
		{
			msg
		});
	}
}
