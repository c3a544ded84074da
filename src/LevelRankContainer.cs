/*
 * Shows a level leaderboard with a top-three header, a paged scrolling list of ranked rows and a
 * label with the player's own rank. ReqData sends the initial rank request unless the network is
 * unreachable. The initial response passes through OnReceiveServerRankList into SetPanelData,
 * which fills the header and builds the list. After that, the scroll view's paging callbacks
 * (OnCheckPaging, then OnpageHandler) request further pages, which are merged in by SetItemsData.
 * Each page is placed in dataLst by comparing its page number with the previous one. When the
 * server reports no rank for the player, a local estimate is computed and appended on the last
 * page, after a placeholder row.
 */
using UnityEngine;
using System;
using RENVIVIA;
using System.Collections;
using System.Collections.Generic;

public class LevelRankContainer : BasePanel
{
	[SerializeField]
	private UIButton _firstPlayerButton;
	[SerializeField]
	private UISprite _firstPlayerIcon;
	[SerializeField]
	private UILabel _firstPlayerName;
	[SerializeField]
	private UITexture _firstPhotoURL;
    [SerializeField]
    private UILabel _firstPlayerRank;

	[SerializeField]
	private UIButton _secondPlayerButton;
	[SerializeField]
	private UISprite _secondPlayerIcon;
	[SerializeField]
	private UILabel _secondPlayerName;
	[SerializeField]
	private UITexture _secondPhotoURL;
    [SerializeField]
    private UILabel _secondPlayerRank;

	[SerializeField]
	private UIButton _thirdPlayerButton;
	[SerializeField]
	private UISprite _thirdPlayerIcon;
	[SerializeField]
	private UILabel _thirdPlayerName;
	[SerializeField]
	private UITexture _thirdPhotoURL;
    [SerializeField]
    private UILabel _thirdPlayerRank;
	
	[SerializeField]
	private UILabel myRankLabel;
	
	[SerializeField]
	private UILabel loadingLabel;
	
	[SerializeField]
	private GameObject nomalObj;

	[SerializeField]
	private UILabel _tipLabel;
	
	[SerializeField]
	private UIDragPanelWithPaging scrollView;
	
	//滚动面板每次显示的条目个数
	public const int PageCount = 30;
	
	//滚动面板初始化的坐标,用于定位第一个的坐标位置 
	private Vector3 _dragPanelPos;
	
	/// <summary>
	/// The initial response from SetPanelData. SetItemsData reads its myRank, so SetPanelData must
	/// run first.
	/// </summary>
	private RES_GetInitRankList _rankData;
	
	//当前显示的数据列表
	private List<RankData> dataLst;
	
	//翻页上限
	private int maxPage = 1;

	//当前显示页
	private int currPage;
	/// <summary>
	/// The lowest page number merged into dataLst. OnCheckPaging uses it to allow upward paging,
	/// and OnpageHandler uses it to choose the previous page.
	/// </summary>
	private int _topPage;

	//本区第一个position
	private short beforeCurrentIndex;

	private UIPanel _panel;
	
	// 每页显示item个数
	private int _pageCount = 7;

	// 每个item的高度
	private float _cellHeight = 84;
	
	// 加载方向
	private int _dir;

	//上一名全服排行
	public int _lastRankValue = -1;

	//我自己的排行值
	public int _myRankValue;

	//根据玩家关卡计算的值
	public int _localRank = -1;
	
	
	public override void Init (object panel)
	{
		base.Init (panel);
        currPage = -1;
		myRankLabel.gameObject.SetActive (false);
		dataLst = new List<RankData> ();
		_dragPanelPos = scrollView.transform.localPosition;
		_panel = (UIPanel)panel;
		scrollView.OnCheckPagingHandler = OnCheckPaging;
		scrollView.OnPagingHandler = OnpageHandler;
	}
	
	// 检查是否需要翻页
	private bool OnCheckPaging ()
	{
		int count = scrollView.mList.Count;
		
		if (count <= 0)
			return false;
		
		int indexNum = -1;
		// The sign of the drag constraint chooses the edge to test: when negative, the last
		// visible item's data index is checked, otherwise the first.
		if (scrollView._constraintTemp.y < 0) {
			indexNum = scrollView.mList [count - 1].Index;
		} else {
			indexNum = scrollView.mList [0].Index;
		}
		
		if (indexNum == dataLst.Count-1) {//向下翻页
			// With maxPage 3 and currPage 2, downward paging is still allowed. Once currPage
			// reaches 3 it stops.
			if (currPage < maxPage) {
				_dir = 1;
				return true;
			} 
		} else if (indexNum == 0) {//向上翻页
			if(_topPage>1)
			{
				_dir = -1;
				return true;
			}
		}
		return false;
	}
	
	private void OnpageHandler ()
	{
		REQ_GetRankList value = new REQ_GetRankList ();
	    value.rankType = 1;
	    if (_dir == 1) {//向下翻页
	        value.curPage = (short)(currPage + 1);
	    } else if (_dir == -1) {//向上翻页
	        value.curPage = (short)(_topPage - 1);
	    } else if (_dir == 0) {
	        value.curPage = 0;
	    }
    
	    NetworkController.instance.HttpAsyncCall (value,true);
	}
	
	// 初始化请求数据
	private void OnInitReqContainer ()
	{
		CurrState = Enum_PanelState.WaitingData;
		REQ_GetInitRankList value = new REQ_GetInitRankList ();
		value.rankType = 1;
		NetworkController.instance.HttpAsyncCall (value,true);
	}
	
	public override void ReqData ()
	{
		base.ReqData ();
		// When offline, the list is hidden and the tip label shows a network message instead of
		// sending a request.
		if (!NetworkProxy.isNetWorkReachable ()) {//（请求）-无网络访问
			SetObjVisible(false);
			_tipLabel.text = Localization.Get("lb_wangluyichang_chakanpaiming");
		} else {
			OnInitReqContainer();
		}
	}
	
	private void SetObjVisible(bool value)
	{
		nomalObj.SetActive(value);
		_tipLabel.gameObject.SetActive(!value);
	}
	
	public void OnReceiveServerRankList(RES_GetInitRankList msg)
	{
		SetPanelData (msg);
	}
	
	//更新玩家排行数据
	public void SetItemsData(RES_GetRankList msg)
	{
		if (beforeCurrentIndex == msg.curPage) {
			dataLst = msg.rankList;
		} else if (beforeCurrentIndex > msg.curPage) {
			dataLst.InsertRange(0,msg.rankList);
		} else {
			// Only the last page receives the placeholder and own-rank rows, and only if a local
			// estimate exists, meaning the server gave no rank.
			if(msg.curPage>=maxPage&&_localRank!=-1)
			{
				// The end of the page is searched for the row ranked 98 so the placeholder and own
				// row land right after it, overwriting or appending as needed. Pages with fewer
				// rows skip the checks that would reach before their first row.
				if(msg.rankList.Count>=3&&msg.rankList[msg.rankList.Count-3].rank==98)
				{
					msg.rankList[msg.rankList.Count-2] = new RankData();
					RankData data1 = new RankData();
					data1.headUrl = LPCommon.headUrl;
					data1.userNum = LPCommon.instance.user._number;
					data1.rank = _localRank;
					data1.rankValue = _myRankValue;
					msg.rankList[msg.rankList.Count-1] = data1;
				}else if(msg.rankList.Count>=2&&msg.rankList[msg.rankList.Count-2].rank==98)
				{
					msg.rankList[msg.rankList.Count-1] = new RankData();
					RankData data1 = new RankData();
					data1.headUrl = LPCommon.headUrl;
					data1.userNum = LPCommon.instance.user._number;
					data1.rank = _localRank;
					data1.rankValue = _myRankValue;
					msg.rankList.Add(data1);
				}else
				{
					msg.rankList.Add(new RankData()); 
				RankData data1 = new RankData();
				data1.headUrl = LPCommon.headUrl;
				data1.userNum = LPCommon.instance.user._number;
				data1.rank = _localRank;
				data1.rankValue = _myRankValue;
				msg.rankList.Add(data1);
				}
				
			}
			dataLst.AddRange(msg.rankList);
		}
		beforeCurrentIndex = msg.curPage;
		// _topPage is set when this page is all that dataLst holds (a fresh load) or when the page
		// comes before the lowest page loaded so far.
		if (dataLst.Count == msg.rankList.Count || msg.curPage < _topPage) _topPage = msg.curPage;
		int count = dataLst.Count;
		if (count == 0) {
			SetObjVisible(false);
			_tipLabel.text = Localization.Get("lb_00017");
		}
		else {
			SetObjVisible(true);
			// If items already exist, they are refreshed in place. Otherwise the scroll view is
			// rebuilt from its initial position and clip offset.
			if (scrollView.mList.Count > 0) {
				StartCoroutine (_updateItem ());
			} else {
				scrollView.RemoveAll ();//清空scrollView的数据
				scrollView.panel.clipOffset = new Vector2 (0, 0);
				scrollView.transform.localPosition = _dragPanelPos;
				scrollView.panel.depth = _panel.depth+1;
				scrollView.Init (dataLst.Count, (item, index) => {
					LevelRankItem oItem = item as LevelRankItem;
					// On the last page with a local estimate, the second-to-last row becomes the
					// placeholder and the last row shows the player's own entry. The check reads
					// currPage when each item is bound, not when this callback is created.
					if(currPage<maxPage||_localRank==-1)
					oItem.SetInfo (dataLst [index]);
					else
					{
						if(index<dataLst.Count-2)
						oItem.SetInfo (dataLst [index]);
						else if(index == dataLst.Count-2)
						oItem.showShengluehao();
						else
						oItem.SetInfo (dataLst [index]);
					}
				}, null);
				
				//将滚动面板设置回原始位置
				scrollView.ResetPosition();
				
				if(!scrollView.enabled){
					scrollView.DisableSpring();
				}
			}
		}
        // Only on the first page shown after Init or a clear. It finds the row whose rank matches
        // the server rank, and scrolls there only if that row is at index 7 or later. A row at
        // index 0 (or no match) leaves the list at the top.
        if (_rankData.myRank >= 1 && currPage == -1)
        {
            int everyPageCount = 0;
            for (int i = 0; i < dataLst.Count; i++)
            {
                if (dataLst[i].rank == _rankData.myRank)
                {
                    everyPageCount = i;
                    break;
                }
            }
            if (everyPageCount >= _pageCount)
                GoToPosition(everyPageCount, 20f);
        }

		// currPage is updated last, because the binding callback and the check above compare
		// against it.
		currPage = msg.curPage;
	}
	
	public override void SetPanelData (params object[] params_)
	{
		base.SetPanelData (params_);
		// params_[0] must be the initial rank response. firstList is read at indices 0 to 2, so it
		// needs at least three entries.
		RES_GetInitRankList msg = (RES_GetInitRankList)params_ [0];
		_rankData = msg;
		
		// Each top-three slot is filled only when the server sent a real player, tested by userId.
		if(_rankData.firstList[0].userId!=null)
		{
			SettingPopup.DownloadPhoto(_firstPlayerIcon,_firstPhotoURL,_rankData.firstList[0].headUrl,_rankData.firstList[0].userNum);	
			_firstPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[0].userName,5);
			string nameStr = string.Format(Localization.Get("lb_leadboard_guan"), _rankData.firstList[0].rankValue);
			_firstPlayerRank.text = nameStr;
		}
        if (_rankData.firstList[1].userId != null)
		{
			SettingPopup.DownloadPhoto(_secondPlayerIcon,_secondPhotoURL,_rankData.firstList[1].headUrl,_rankData.firstList[1].userNum);	
			_secondPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[1].userName,5);
            string nameStr = string.Format(Localization.Get("lb_leadboard_guan"), _rankData.firstList[1].rankValue);
            _secondPlayerRank.text = nameStr;
		}
        if (_rankData.firstList[2].userId != null)
		{
			SettingPopup.DownloadPhoto(_thirdPlayerIcon,_thirdPhotoURL,_rankData.firstList[2].headUrl,_rankData.firstList[2].userNum);	
			_thirdPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[2].userName,5);
			string nameStr = string.Format(Localization.Get("lb_leadboard_guan"), _rankData.firstList[2].rankValue);
			_thirdPlayerRank.text = nameStr;
		}

		// mergeIndex and mergeCount record where this page's rows land in dataLst, so that the
		// last-page rows added below can replace that span.
		int mergeIndex = 0;
		int mergeCount = msg.rankList.Count;
		if (beforeCurrentIndex == msg.curPage) {
			dataLst = msg.rankList;
		} else if (beforeCurrentIndex > msg.curPage) {
			dataLst.InsertRange(0,msg.rankList);
		} else {
			mergeIndex = dataLst.Count;
			dataLst.AddRange(msg.rankList);
		}
		currPage = msg.curPage;
		maxPage = msg.maxPage;
		_myRankValue = LPCommon.instance.rankLevel;
		if(dataLst.Count>0)
		_lastRankValue = dataLst[0].rankValue==0?1:dataLst[0].rankValue; 
		else
		_lastRankValue = LPCommon.MAX_STAGE;
		// The estimate is computed only when the server gives no rank and no estimate exists yet.
		if(msg.myRank<1&&_localRank==-1)
		{
			if(LPCommon.RANK_RANDOM==-1)
			{
				// Random.Range with integers gives 0 to 499. The value is kept in the shared
				// LPCommon field, so later estimates reuse it until that field changes.
				LPCommon.RANK_RANDOM = UnityEngine.Random.Range(0,500);
			}
			
			// This uses integer arithmetic. For example, with 10000 registered users,
			// _lastRankValue 50 and _myRankValue 20: 10000/50 = 200, times 29 = 5800, plus 100 and
			// the random offset. If the player's value is at or above _lastRankValue-1, the factor
			// clamps to 0, giving 100 plus the offset.
			_localRank = 100+(LPCommon.instance._key_registered_user_count/_lastRankValue*((_lastRankValue-_myRankValue-1)<0?0:(_lastRankValue-_myRankValue-1))) + LPCommon.RANK_RANDOM;
			if(currPage==maxPage)
			{
				if(msg.rankList.Count>=3&&msg.rankList[msg.rankList.Count-3].rank==98)
				{
					msg.rankList[msg.rankList.Count-2] = new RankData();
					RankData data1 = new RankData();
					data1.headUrl = LPCommon.headUrl;
					data1.userNum = LPCommon.instance.user._number;
					data1.rank = _localRank;
					data1.rankValue = _myRankValue;
					msg.rankList[msg.rankList.Count-1] = data1;
				}else if(msg.rankList.Count>=2&&msg.rankList[msg.rankList.Count-2].rank==98)
				{
					msg.rankList[msg.rankList.Count-1] = new RankData();
					RankData data1 = new RankData();
					data1.headUrl = LPCommon.headUrl;
					data1.userNum = LPCommon.instance.user._number;
					data1.rank = _localRank;
					data1.rankValue = _myRankValue;
					msg.rankList.Add(data1);
				}else
				{
					msg.rankList.Add(new RankData()); 
				RankData data1 = new RankData();
				data1.headUrl = LPCommon.headUrl;
				data1.userNum = LPCommon.instance.user._number;
				data1.rank = _localRank;
				data1.rankValue = _myRankValue;
				msg.rankList.Add(data1);
				}
				// If dataLst is the same list object as msg.rankList, the added rows are already
				// in it. Otherwise the copied span is swapped for the edited page.
				if(dataLst != msg.rankList)
				{
					dataLst.RemoveRange(mergeIndex, mergeCount);
					dataLst.InsertRange(mergeIndex, msg.rankList);
				}
			}
		}
		
		beforeCurrentIndex = msg.curPage;
		if (dataLst.Count == msg.rankList.Count || msg.curPage < _topPage) _topPage = msg.curPage;
		int count = dataLst.Count;
		if (count == 0) {
			SetObjVisible(false);
			_tipLabel.text = Localization.Get("lb_00017");
		}
		else {
			SetObjVisible(true);
			if (scrollView.mList.Count > 0) {
				StartCoroutine (_updateItem ());
			} else {
				scrollView.RemoveAll ();
				scrollView.panel.clipOffset = new Vector2(0, 0);
				scrollView.transform.localPosition = _dragPanelPos;
				// Unlike SetItemsData, the depth here is fixed at 11 rather than one above the
				// owning panel.
				scrollView.panel.depth = 11;
				scrollView.Init(dataLst.Count, (item, index) =>
				{			
					
					LevelRankItem oItem = item as LevelRankItem;
					if(currPage<maxPage||_localRank==-1)
					oItem.SetInfo( dataLst[index]);
					else
					{
						if(index<dataLst.Count-2)
						oItem.SetInfo( dataLst[index]);
						else if(index == dataLst.Count-2)
						oItem.showShengluehao();
						else
						oItem.SetInfo( dataLst[index]);
					}
				}, null);
				
				scrollView.ResetPosition ();

				if(!scrollView.enabled){
					scrollView.DisableSpring();
				}
			}
		}
		if(_rankData.myRank<1)
		{
			// An estimate above 9999 shows a localized text in place of the number.
			myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"),_localRank>9999?Localization.Get("lb_not_serverlist"):_localRank.ToString()) + " " + Localization.Get("lb_quanfu_refreshtime");
			
		}else
		{
			myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"),_rankData.myRank) + " " + Localization.Get("lb_quanfu_refreshtime");
			int everyPageCount = 0;
			for (int i = 0; i < dataLst.Count; i++) {
				if(dataLst[i].rank==_rankData.myRank)
				{
					everyPageCount = i;
					break;
				}
			}
			if (everyPageCount >= _pageCount)
				GoToPosition (everyPageCount, 20f);
		}
		// The label is shown only after the text has been set. Init and Clear keep it hidden.
		myRankLabel.gameObject.SetActive (true);
	}
	
	// 刷新滚动面板item
	private IEnumerator  _updateItem ()
	{
		// Updates the item count, waits one frame, then moves the panel 2 units up.
		scrollView.UpdateItem (dataLst.Count, false);
		yield return null;
		scrollView.MoveRelative (new Vector3 (0, 2, 0));
	}
	
	//每个item位置处理，保证item移动到展示区域内
	private void GoToPosition (float index, float strength, System.Action next = null)
	{
		//未完成移动时，不进行判断，保证移动到指定位置
		scrollView.DisableSpring ();
		
		Vector3 pos = scrollView.transform.localPosition;
		
		// This centres the row in the view. For example, with index 10, _cellHeight 84,
		// _dragPanelPos.y 0 and a panel height of 600: 840 - 300 = 540.
		pos.y = _cellHeight * index + _dragPanelPos.y - scrollView.panel.height / 2;
		
		//最后一个item时不进行判断
		if(index >= dataLst.Count-3)
		{
			// Rows within three of the end align the list's bottom with the panel's bottom
			// instead. With 20 rows: 84*20 - 600 = 1080.
			pos.y = _cellHeight * (dataLst.Count) + _dragPanelPos.y - scrollView.panel.height;
		}
		
		pos.x = Mathf.Round (pos.x);
		pos.y = Mathf.Round (pos.y);
		// When the spring finishes, the scroll view's stored position is refreshed before the
		// optional callback runs.
		SpringPanel.Begin (scrollView.gameObject, pos, strength, () => {
			UpdatePosition ();
			if(next!=null)
				next ();
				
				next = null;
				}, null);
}

// 移动到位置更新参数
private void UpdatePosition ()
{
	scrollView.UpdateCurrentPosition ();
}

public override Enum_PanelState CurrState {
	get {
		return base.CurrState;
	}
	set {
		base.CurrState = value;
		// While waiting for data, the scroll view is disabled and the loading label is shown. Any
		// state not listed is treated the same way.
		switch (_currState) {
		// 不可操作状态
		case Enum_PanelState.Unavailable:
			scrollView.enabled = true;
			loadingLabel.gameObject.SetActive (false);
			break;
			// 初始化状态
		case Enum_PanelState.Initialize:
			scrollView.enabled = true;
			loadingLabel.gameObject.SetActive (false);
			break;
			// 等待数据状态
		case Enum_PanelState.WaitingData:
			scrollView.enabled = false;
			loadingLabel.gameObject.SetActive (true);
			break;
			// 完成状态
		case Enum_PanelState.Already:
			scrollView.enabled = true;
			loadingLabel.gameObject.SetActive (false);
			break;
		default:
			scrollView.enabled = false;
			loadingLabel.gameObject.SetActive (true);
			break;
		}
	}
}

public override void Clear ()
{
	base.Clear ();
	if (dataLst != null) {
		dataLst.Clear();	
	}
	myRankLabel.gameObject.SetActive (false);
    currPage = -1;
	maxPage=1;
    _localRank = -1;
    if (scrollView.panel)
    {
        scrollView.RemoveAll();//清空scrollView的数据
        scrollView.panel.clipOffset = new Vector2(0, 0);
        scrollView.transform.localPosition = _dragPanelPos;
        scrollView.DisableSpring();	
	}	
	Resources.UnloadUnusedAssets();	
}

public void ClearCurrentStage()
{
    currPage = -1;
    maxPage = 1;
    _dir = 0;
    _localRank = -1;
    if (dataLst != null)
    {
        dataLst.Clear();
    }
    if (scrollView.panel)
    {
        scrollView.RemoveAll();//清空scrollView的数据
        scrollView.panel.clipOffset = new Vector2(0, 0);
        scrollView.transform.localPosition = _dragPanelPos;
    }
    Resources.UnloadUnusedAssets();	
}	
}
