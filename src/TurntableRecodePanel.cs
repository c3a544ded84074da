/*
 * Shows turntable reward records as a paged, scrollable list. Init hooks the scroll view's paging
 * callbacks. ReqData and OnpageHandler request a page. SetPanelData merges each returned page into
 * _dataList at the front or back, widens the loaded page range, and then builds or refreshes the
 * scroll view. When a drag reaches the first or last record, OnCheckPaging sets _dir if an earlier
 * or later page exists. Clear and ClearCurrentStage return the paging state to its initial values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TurntableRecodePanel : BasePanel
{
    [SerializeField]
    private UIDragPanelWithPaging scrollView;

    public UILabel loadingLabel;

    public const int PageCount = 30;

    /// <summary>
    /// This is the scroll view's starting local position, captured in Init. It is restored whenever
    /// the list is rebuilt or cleared and is the base that GoToPosition offsets from.
    /// </summary>
    private Vector3 _dragPanelPos;

    RES_GetLevelRankList _rankData;
    List<RES_LevelRankListData> dataLst;

    private RES_GetTurnTableMaterialRewardRecords _rewardRecordsData;

    /// <summary>
    /// Holds the records of every loaded page in page order. Scroll items use their Index to look
    /// records up here.
    /// </summary>
    private List<RES_TurnTableMaterialRewardRecord> _dataList;

    private int maxPage = 1;
    /// <summary>
    /// A value of -1 means no page has arrived since Init or a reset. The first response then sets
    /// both page bounds and scrolls to the top.
    /// </summary>
    private int currPage;
    /// <summary>
    /// Holds the page number of the previous response and decides whether new records replace, go
    /// before, or go after the list. It starts at 0 and is not reset by Clear or ClearCurrentStage.
    /// </summary>
    private short beforeCurrentIndex;
    private UIPanel _panel;
    /// <summary>
    /// _curMinPage and _curMaxPage bound the pages currently held in _dataList.
    /// </summary>
    private int _curMinPage;
    private int _curMaxPage;
    private int _pageCount = 4;
    private float _cellHeight = 32;
    /// <summary>
    /// Direction of the next request: 1 means the next page, -1 the previous page, and 0 the
    /// initial request.
    /// </summary>
    private int _dir;

    /// <summary>
    /// This must run before ReqData, because it creates _dataList and connects OnCheckPaging and
    /// OnpageHandler to the scroll view.
    /// </summary>
    public override void Init(object panel)
    {
        base.Init(panel);
        currPage = -1;
        _dataList = new List<RES_TurnTableMaterialRewardRecord>();
        _dragPanelPos = scrollView.transform.localPosition;
        _panel = (UIPanel)panel;
        scrollView.OnCheckPagingHandler = OnCheckPaging;
        scrollView.OnPagingHandler = OnpageHandler;
    }

    void Start()
    {
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Returns true only when the edge record is the last record and _curMaxPage &lt; maxPage, or
    /// the first record and _curMinPage &gt; 1. Example: with pages 2..3 loaded and maxPage 5,
    /// reaching the last record sets _dir = 1, so page 4 is requested next.
    /// </summary>
    bool OnCheckPaging()
    {
        int count = scrollView.mList.Count;
        int data_current_index = -1;
        //拖拽方向
        if (scrollView._constraintTemp.y < 0)
        {
            // A negative y constraint selects the last visible item; otherwise the first visible
            // item is checked.
            data_current_index = scrollView.mList[count - 1].Index;
        }
        else
        {
            data_current_index = scrollView.mList[0].Index;
        }
        //释放方向
        if (data_current_index == _dataList.Count - 1)//下一页
        {
            if (_curMaxPage < maxPage)
            {
                _dir = 1;
                return true;
            }
        }
        else if (data_current_index == 0)//上一页
        {
            if (_curMinPage > 1)
            {
                _dir = -1;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Setting WaitingData disables dragging and shows the loading label until the response comes
    /// back.
    /// </summary>
    private void OnpageHandler()
    {
        CurrState = Enum_PanelState.WaitingData;

        REQ_GetTurnTableMaterialRewardRecords msg = new REQ_GetTurnTableMaterialRewardRecords();
        msg.nUserNo = LPCommon.instance.user._number;

        TurntableActivityPopup popup = PopupManager.instance.GetPopup<TurntableActivityPopup>();
        msg.period = popup._period;
        msg.turnTableId = popup._turnTableId;

        // With _dir 1 the request is _curMaxPage + 1, with -1 it is _curMinPage - 1, and with 0 it
        // is page 0.
        if (_dir == 1)
        {
            msg.page = (short)(_curMaxPage + 1);
        }
        else if (_dir == -1)
        {
            msg.page = (short)(_curMinPage - 1);
        }
        else if (_dir == 0)
        {
            msg.page = (short)0;
        }
        NetworkController.instance.HttpAsyncCall(msg, true, false, -1, "rest/");
    }

    public override void ReqData()
    {
        base.ReqData();
        // When the network is unreachable, no request is sent and the panel state is left
        // unchanged.
        if (NetworkProxy.isNetWorkReachable())
        {
            OnpageHandler();
        }
    }

    public override void SetPanelData(params object[] params_)
    {
        base.SetPanelData(params_);

        // params_[0] has to be a RES_GetTurnTableMaterialRewardRecords, otherwise the cast throws.
        RES_GetTurnTableMaterialRewardRecords msg = (RES_GetTurnTableMaterialRewardRecords)params_[0];
        _rewardRecordsData = msg;

        //当前请求页码
        if (beforeCurrentIndex == msg.curPage)
        {
            // When the page matches the previous one, the field now refers to the response's own
            // list object. Example: previous page 3 and a response for page 2 means the page 2
            // records are inserted before the existing ones, and a response for page 4 appends
            // them.
            _dataList = msg.turnTableRewardRecordList;
        }
        else if (beforeCurrentIndex > msg.curPage)
        {
            _dataList.InsertRange(0, msg.turnTableRewardRecordList);
        }
        else
        {
            _dataList.AddRange(msg.turnTableRewardRecordList);
        }
        beforeCurrentIndex = msg.curPage;

        // 计算最大最小页码
        if (currPage == -1)
        {
            _curMinPage = msg.curPage;
            _curMaxPage = msg.curPage;
        }
        else
        {
            if (msg.curPage <= _curMinPage)
            {
                _curMinPage = msg.curPage;
            }
            if (msg.curPage >= _curMaxPage)
            {
                _curMaxPage = msg.curPage;
            }
        }

        int count = _dataList.Count;
        // If no records are loaded, the scroll view is left as it is.
        if (count != 0)
        {
            // An already populated view is only refreshed with the new count. An empty view is
            // rebuilt: its clip offset and position are reset and its depth is set one above the
            // owning panel.
            if (scrollView.mList.Count > 0)
            {
                StartCoroutine(_updateItem());
            }
            else
            {
                scrollView.RemoveAll();
                scrollView.panel.clipOffset = new Vector2(0, 0);
                scrollView.transform.localPosition = _dragPanelPos;
                scrollView.panel.depth = _panel.depth + 1;
                scrollView.Init(_dataList.Count, (item, index) =>
                {
                    TurntableAwardeRecodeItem awardItem = item as TurntableAwardeRecodeItem;
                    // The item callback binds each row index directly to the _dataList entry at
                    // that index.
                    awardItem.SetInfo(_dataList[index], index);
                    Logger.Log(" index  = " + index + "    _dataList[index] =   " + _dataList[index].materialRewardRecord.getUserName());
                }, null, true);
                scrollView.ResetPosition();
                if (!scrollView.enabled)
                {
                    scrollView.DisableSpring();
                }
            }
        }

        // This runs only for the first response, because currPage is updated only after this
        // check.
        if (_dataList.Count > 0 && currPage == -1)
        {
            GoToPosition(0, 20);
        }

        // currPage and maxPage are recorded last so the checks above still see the previous state.
        currPage = msg.curPage;
        maxPage = msg.maxPage;
    }

    /// <summary>
    /// Refreshes the items for the new record count, then one frame later calls MoveRelative with a
    /// zero offset.
    /// </summary>
    IEnumerator _updateItem()
    {
        scrollView.UpdateItem(_dataList.Count, false);
        yield return null;
        scrollView.MoveRelative(new Vector3(0, 0, 0));
    }

    /// <summary>
    /// Target y = _cellHeight * index + starting y, rounded to whole units. Example: index 0 gives
    /// the starting y, and index 3 gives 96 + starting y. After the spring finishes, the position
    /// is updated and next runs at most once.
    /// </summary>
    void GoToPosition(float index, float strength, System.Action next = null)
    {
        scrollView.DisableSpring();
        Vector3 pos = scrollView.transform.localPosition;
        pos.y = _cellHeight * index + _dragPanelPos.y;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        SpringPanel.Begin(scrollView.gameObject, pos, strength, () =>
        {
            UpdatePosition();
            if (next != null)
            {
                next();
            }
            next = null;
        });
    }

    private void UpdatePosition()
    {
        scrollView.UpdateCurrentPosition();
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
            // Uses _currState, which the base setter has just assigned.
            switch (_currState)
            {
                case Enum_PanelState.Unavailable:
                    scrollView.enabled = true;
                    loadingLabel.gameObject.SetActive(false);
                    break;
                case Enum_PanelState.Initialize:
                    scrollView.enabled = true;
                    loadingLabel.gameObject.SetActive(false);
                    break;
                case Enum_PanelState.WaitingData:
                    scrollView.enabled = false;
                    loadingLabel.gameObject.SetActive(true);

                    break;
                case Enum_PanelState.Already:
                    scrollView.enabled = true;
                    loadingLabel.gameObject.SetActive(false);
                    break;
                // Any other state disables the scroll view and leaves the loading label as it was.
                default:
                    scrollView.enabled = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Resets the page bounds, direction and currPage, so the next response is treated as the
    /// first. The scroll view is reset only if it has a panel.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        if (null != dataLst)
        {
            dataLst.Clear();
        }
        currPage = -1;
        maxPage = 1;
        _curMaxPage = 0;
        _curMinPage = 0;
        _dir = 0;
        if (scrollView.panel != null)
        {
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0, 0);
            scrollView.transform.localPosition = _dragPanelPos;
        }
    }
    public void ClearCurrentStage()
    {
        currPage = -1;
        maxPage = 1;
        _curMaxPage = 0;
        _curMinPage = 0;
        _dir = 0;
        // When no records are held, it returns before touching the scroll view.
        if (null == _dataList || _dataList.Count == 0)
        {
            return;
        }
        _dataList.Clear();
        if (scrollView.panel != null)
        {
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0, 0);
            scrollView.transform.localPosition = _dragPanelPos;
        }
    }
}
