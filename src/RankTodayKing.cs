/*
 * Shows the daily challenge ranking as four fixed top entries plus a paged, scrollable rank list
 * fetched from the server. ReqData or a scroll reaching either end calls OnpageHandler, which sets
 * the WaitingData state and requests a page chosen from _dir. The reply goes through
 * OnReceiveServerRankList to SetPanelData, which replaces dataLst or adds the page at its front or
 * back, widens the loaded range _curMinPage.._curMaxPage, and then refreshes or builds the list.
 * OnCheckPaging sets _dir from the edge that was reached and the loaded range. Init must run first
 * because it creates dataLst and firstList and registers both paging handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
///   每日挑战模块
///   排名每日一王 模块脚本
/// </summary> 
public class RankTodayKing : BasePanel
{
    /// <summary>
    /// 每页数据个数量
    /// </summary>
    public const int PageCount = 30;

    [SerializeField] private UILabel loadingLabel;      //loading加载中
    [SerializeField] private GameObject nomalObj;       //显示对象
    [SerializeField] private UILabel _tipLabel;         //显示提示文字
    [SerializeField] private UIDragPanelWithPaging scrollView; //滚动列表
    [SerializeField]
    List<RankTodayKingItem> _fourItem = new List<RankTodayKingItem>();

    //起始坐标
    Vector3 _dragPanelPos;

    //最后一次 接收结果集实例
    private RES_V244_OpenDailyLevel _rankData;

    /// <summary>
    /// Rows of every loaded page in rank order; scroll-list indices index straight into it.
    /// </summary>
    private List<DailyLevelRank> dataLst;

    /// <summary>
    /// Last page number reported by the server, used by OnCheckPaging as the upper bound.
    /// </summary>
    private int maxPage = 1;
    /// <summary>
    /// -1 means no page has been received since Init or a reset, and SetPanelData then restarts the
    /// loaded range.
    /// </summary>
    private int currPage;

    /// <summary>
    /// Page number of the previous response, compared with the next one to decide between
    /// replacing, prepending and appending.
    /// </summary>
    private short beforeCurrentIndex;

    private int _pageCount = 4;//每页个数 
    private UIPanel _panel;

    /// <summary>
    /// 当前存储区间
    /// </summary>
    private int _curMinPage;
    /// <summary>
    /// Highest page number loaded so far; with _curMinPage it bounds the pages in dataLst.
    /// </summary>
    private int _curMaxPage;
    /// <summary>
    /// 每一个item的高度
    /// </summary>
    private float _cellHeight = 122f;
    /// <summary>
    /// 请求数据的翻页方向
    /// </summary>
    private int _dir;

    /// <summary>
    /// Four entries for the top display: three placeholders for leaders, and index 3 for the local
    /// user.
    /// </summary>
    public List<DailyLevelRank> firstList = new List<DailyLevelRank>();

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="panel"></param>
    public override void Init(object panel)
    {
        base.Init(panel);
        currPage = -1;
        dataLst = new List<DailyLevelRank>();
        _dragPanelPos = scrollView.transform.localPosition;
        _panel = (UIPanel)panel;
        scrollView.OnCheckPagingHandler = OnCheckPaging;
        scrollView.OnPagingHandler = OnpageHandler;
        createFourData();
    }

    private void createFourData()
    {
        firstList.Clear();
        // The first three entries are placeholders with userNum -100 and the localized tip as
        // name. The fourth, at i == 3, takes the local user's id, nick, number and avatar.
        for (int i = 0; i < 4; i++)
        {
            var data = new DailyLevelRank();
            data.userNum = -100;
            data.avatarUrl = "0";
            data.name = Localization.Get("lb_everyday_tip");
            data.rank = 0;
            data.score = 0;
            if (i == 3)
            {
                data.userMid= LPCommon.instance.user._profile._mid;
                data.name = LPCommon.Nick;
                data.userNum = LPCommon.instance.user._number;
                // An empty head URL falls back to the numeric head id written as a string.
                if (string.IsNullOrEmpty(LPCommon.headUrl))
                    data.avatarUrl = LPCommon.HeadID.ToString();
                else
                    data.avatarUrl = LPCommon.headUrl;
            }
            firstList.Add(data);
        }
    }

    public void SetData(RES_V244_OpenDailyLevel data)
    {
        _rankData = data;
        // Rank and score on slot 3 are only filled when the response says the user is ranked;
        // otherwise the zeros from createFourData stay.
        if (_rankData.isInRank)
        {
            firstList[3].rank = _rankData.myRank;
            firstList[3].score = _rankData.myLevelScroe;
            firstList[3].name = LPCommon.Nick;
            if (string.IsNullOrEmpty(LPCommon.headUrl))
                firstList[3].avatarUrl = LPCommon.HeadID.ToString();
            else
                firstList[3].avatarUrl = LPCommon.headUrl;

        }
        // Server leaders overwrite slots from index 0. Three leaders leave slot 3 as the local
        // user, a fourth leader replaces it, and firstList has room for only four.
        for (int i = 0; i < _rankData.firstList.Count; i++)
        {
            firstList[i] = _rankData.firstList[i];
        }
        UpdateFourItem();
    }

    public void UpdateFourItem()
    {
        for (int i = 0; i < firstList.Count; i++)
        {
            _fourItem[i].SetInfo(firstList[i], false);
            // Every entry except the last hides its grade, so only the final slot, normally the
            // local user, shows one.
            if (i < firstList.Count - 1)
            {
                _fourItem[i].HideGrade();
            }
        }
    }





    bool OnCheckPaging()
    {
        int count = scrollView.mList.Count;
        int index = -1;
        // A negative y constraint checks the last visible item; otherwise the first visible item
        // is checked.
        if (scrollView._constraintTemp.y < 0f)
        {
            index = scrollView.mList[count - 1].Index;
        }
        else
        {
            index = scrollView.mList[0].Index;
        }
        // At the last loaded row, the next page is requested only while pages remain. With pages
        // 2..3 loaded and maxPage 5, _dir becomes 1 and OnpageHandler asks for page 4.
        if (index == dataLst.Count - 1)
        {
            if (_curMaxPage < maxPage)
            {
                _dir = 1;
                return true;
            }

        }
        else if (index == 0)
        {
            // At row 0, an earlier page is requested only if page 1 is not loaded yet.
            if (_curMinPage > 1)
            {
                _dir = -1;
                return true;
            }
        }
        return false;
    }

    void OnpageHandler()
    {
        // WaitingData disables scrolling and shows the loading label until the state changes
        // again.
        CurrState = Enum_PanelState.WaitingData;

        REQ_GetDailyLevelRankList rankList = new REQ_GetDailyLevelRankList();
        // The page follows _dir: 1 asks for _curMaxPage + 1, -1 asks for _curMinPage - 1, and 0
        // (the initial value and the value after a reset) asks for page 0.
        if (_dir == 1)
        {
            rankList.curPage = (short)(_curMaxPage + 1);
        }
        else if (_dir == -1)
        {
            rankList.curPage = (short)(_curMinPage - 1);
        }
        else if (_dir == 0)
        {
            rankList.curPage = 0;
        }
        NetworkController.instance.HttpAsyncCall(rankList, true, false, -1, "rest/");
    }

    /// <summary>
    /// 请求数据
    /// </summary>
    public override void ReqData()
    {
        base.ReqData();
        // When offline, the list is hidden, a network tip is shown, and no request is sent.
        if (!NetworkProxy.isNetWorkReachable())
        {
            SetObjVisible(false);
            _tipLabel.text = Localization.Get("lb_wangluyichang_chakanpaiming");
        }
        else
        {
            OnpageHandler();
        }
    }

    private void SetObjVisible(bool value)
    {
        // The list and the tip label are always shown opposite to each other.
        nomalObj.SetActive(value);
        _tipLabel.gameObject.SetActive(!value);
    }

    /// <summary>
    /// 每日大厅  排名
    ///   接收数据
    /// </summary>
    public void OnReceiveServerRankList(RES_GetDailyLevelRankList msg)
    {
        SetPanelData(msg);
    }

    private void CreateTempData()
    {
        // Placeholders are only added when no rows are loaded. They are four rows ranked 4, 5, 6
        // and 7.
        if (dataLst.Count > 0)
        {
            return;
        }
        int num = 4;
        for (int i = 0; i < 4; i++)
        {
            var data = new DailyLevelRank();
            data.userNum = -100;
            data.avatarUrl = "0";
            data.name = Localization.Get("lb_everyday_tip");
            data.rank = num;
            data.score = 0;
            dataLst.Add(data);
            num++;
        }
    }

    public override void SetPanelData(params object[] params_)
    {
        base.SetPanelData(params_);

        RES_GetDailyLevelRankList msg = (RES_GetDailyLevelRankList)params_[0];

        // The old page is saved before it is overwritten so the first response after a reset can
        // still be detected below.
        var prevPage = currPage;
        currPage = msg.curPage;
        maxPage = msg.maxPage;

        //page小于当前 放到集合前方
        if (beforeCurrentIndex == msg.curPage)
        {
            // This assigns the message's own list, so later additions such as placeholders go into
            // that same list object.
            dataLst = msg.rankList;
        }
        else if (beforeCurrentIndex > msg.curPage)
        {
            dataLst.InsertRange(0, msg.rankList);
        }
        else
        {
            dataLst.AddRange(msg.rankList);
        }

        CreateTempData();

        beforeCurrentIndex = msg.curPage;
        //获取一次数据后，保存最小区间和最大区间
        if (prevPage == -1)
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

        int countnum = dataLst.Count;
        if (countnum == 0)
        {
            SetObjVisible(false);
            _tipLabel.text = Localization.Get("lb_00017");
        }
        else
        {
            SetObjVisible(true);
            // An existing list is refreshed in place through the coroutine instead of being
            // rebuilt. This only happens while the object is active, because coroutines need an
            // active object.
            if (scrollView.mList.Count > 0)
            {
                if (gameObject.activeSelf)
                {
                    StopCoroutine(_updateItem());
                    StartCoroutine(_updateItem());
                }
            }
            else
            {
                scrollView.RemoveAll();
                scrollView.panel.clipOffset = new Vector2(0f, 0f);
                scrollView.transform.localPosition = _dragPanelPos;

                // The list is drawn one depth above the parent panel kept from Init.
                scrollView.panel.depth = _panel.depth + 1;

                // The item callback binds each row by index into dataLst, so the count passed here
                // must match dataLst.
                scrollView.Init(dataLst.Count, delegate (LPUIListItem item, int index)
                {
                    var _itemTemp = item as RankTodayKingItem;

                    _itemTemp.SetInfo(dataLst[index], true);
                }, null, true, 0, 0, null, null, null);
                scrollView.ResetPosition();
                scrollView.panel.clipOffset = new Vector2(0f, 0f);
                scrollView.transform.localPosition = Vector3.zero;
                if (!scrollView.enabled)
                {
                    scrollView.DisableSpring();
                }
            }
        }
    }


    /// <summary>
    /// 拖拽到某个
    /// </summary>
    /// <param name="index">index.</param>
    /// <param name="strength">Strength.</param>
    /// <param name="next">Next.</param>
    private void GoToPosition(float index, float strength, System.Action next = null)
    {
        scrollView.DisableSpring();
        Vector3 endY = scrollView.transform.localPosition;
        // The target y is the start y plus _cellHeight times index, so index 2 gives 244 plus the
        // start y. Both axes are rounded to whole units.
        endY.y = _cellHeight * index + _dragPanelPos.y;
        endY.x = Mathf.Round(endY.x);
        endY.y = Mathf.Round(endY.y);
        // When the spring ends, the callback updates the current position and then runs next once.
        SpringPanel.Begin(scrollView.gameObject, endY, strength, () => { UpdatePosition(); if (next != null) { next(); } next = null; }, null);
    }

    private void UpdatePosition()
    {
        scrollView.UpdateCurrentPosition();
    }

    /// <summary>
    /// 刷新item
    /// </summary>
    IEnumerator _updateItem()
    {
        // The count update happens first, and the 2-unit move follows one frame later.
        scrollView.UpdateItem(dataLst.Count, false);
        yield return null;
        scrollView.MoveRelative(new Vector3(0, 2f, 0f));
    }

    #region 功能方法

    public override Enum_PanelState CurrState
    {
        get
        {
            return base.CurrState;
        }
        set
        {
            base.CurrState = value;

            // The switch reads _currState after the base setter has run. WaitingData and any
            // unlisted state disable scrolling and show the loading label; the three listed states
            // enable scrolling and hide the label.
            switch (_currState)
            {
                case Enum_PanelState.Unavailable:
                    {
                        scrollView.enabled = true;
                        loadingLabel.gameObject.SetActive(false);
                        break;
                    }
                case Enum_PanelState.Initialize:
                    {
                        scrollView.enabled = true;
                        loadingLabel.gameObject.SetActive(false);
                        break;
                    }
                case Enum_PanelState.WaitingData:
                    {
                        scrollView.enabled = false;

                        loadingLabel.gameObject.SetActive(true);
                        break;
                    }
                case Enum_PanelState.Already:
                    {
                        scrollView.enabled = true;

                        loadingLabel.gameObject.SetActive(false);
                        break;
                    }
                default:
                    {
                        scrollView.enabled = false;

                        loadingLabel.gameObject.SetActive(true);
                        break;
                    }
            }
        }
    }

    public override void Clear()
    {
        base.Clear();
        StopCoroutine(_updateItem());
        //初始化 可用状态
        if (dataLst != null)
        {
            dataLst.Clear();
        }

        // currPage -1 makes the next response restart the loaded range, and _dir 0 makes the next
        // OnpageHandler call ask for page 0.
        currPage = -1;
        maxPage = 1;
        _curMaxPage = 0;
        _curMinPage = 0;
        _dir = 0;
        // The panel is tested with Unity's object truthiness before the list is reset and moved
        // back to its start position.
        if (scrollView.panel)
        {
            scrollView.RemoveAll();

            scrollView.panel.clipOffset = new Vector2(0f, 0f);
            scrollView.transform.localPosition = _dragPanelPos;
        }
    }
    /// <summary>
    /// 清除当前存储阶段的排名数据，下次点击的时候重新请求数据
    /// </summary>
    public void ClearCurrentStage()
    {
        currPage = -1;
        maxPage = 1;
        _curMaxPage = 0;
        _curMinPage = 0;

        _dir = 0;

        // Paging state is always reset, but the list and scroll view are left alone when no rows
        // are loaded.
        if (dataLst == null || dataLst.Count == 0)
        {
            return;
        }
        dataLst.Clear();

        if (scrollView.panel)
        {
            scrollView.RemoveAll();

            scrollView.panel.clipOffset = new Vector2(0f, 0f);
            scrollView.transform.localPosition = _dragPanelPos;
        }
    }
    #endregion

    /// <summary>
    /// 点击自己昵称 
    /// </summary>
    public void OnFirstPlayerBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // After the confirm sound, an offline check shows the hint and returns when there is no
        // network.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
    }
}
