/*
 * Shows a server-wide ranking (rankType 3) with three top slots, a "my rank" label and a vertical
 * list loaded page by page. ReqData checks the network, and OnInitReqContainer sends the initial
 * request and sets the WaitingData state. SetPanelData handles the initial response: it fills the
 * top slots, merges rows into dataLst and springs to the user's own row. When the list is dragged
 * to an end, the scroll view asks OnCheckPaging, and if that returns true it calls OnpageHandler
 * to request the neighbouring page. SetItemsData merges a page response into the same list.
 * dataLst, currPage, _topPage, beforeCurrentIndex and maxPage carry the paging state between these
 * calls, and Init must run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MasterRankContainer : BasePanel {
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

    /// <summary>
    /// 正常显示
    /// </summary>
    [SerializeField]
    private GameObject nomalObj;

    /// <summary>
    /// 异常状态
    /// </summary>
    [SerializeField]
    private UILabel _tipLabel;

    /// <summary>
    /// 滑动窗口
    /// </summary>
    [SerializeField]
    private UIDragPanelWithPaging scrollView;

    public const int PageCount = 30;
    private Vector3 _dragPanelPos;
    private RES_GetInitRankList _rankData;
    private List<RankData> dataLst;
    /// <summary>
    /// Page bounds: maxPage comes from the initial response. currPage is the last page received, or
    /// -1 before any. _topPage is the lowest page held in dataLst.
    /// </summary>
    private int maxPage = 1;
    private int currPage;
    private int _topPage;
    /// <summary>
    /// Page of the previous response. Its default is 0, and it decides whether the next page
    /// replaces, prepends to or extends dataLst.
    /// </summary>
    private short beforeCurrentIndex;
    private UIPanel _panel;
    /// <summary>
    /// Rows before this index never trigger an automatic scroll to the user's own rank.
    /// </summary>
    private int _pageCount = 7;
    private float _cellHeight = 84;
    /// <summary>
    /// Direction set by OnCheckPaging and read by OnpageHandler to choose which page to request.
    /// </summary>
    private int _dir;//0 不翻页 1 下翻页  -1 上翻页

    /// <summary>
    /// Setting currPage to -1 marks that no page is loaded yet, which SetItemsData uses to allow
    /// the first auto-scroll. panel must be a UIPanel or the cast throws.
    /// </summary>
    public override void Init(object panel) {
        base.Init(panel);
        currPage = -1;

        myRankLabel.gameObject.SetActive(false);
        dataLst = new List<RankData>();
        _dragPanelPos = scrollView.transform.localPosition;
        _panel = (UIPanel)panel;

        scrollView.OnCheckPagingHandler = this.OnCheckPaging;
        scrollView.OnPagingHandler = this.OnpageHandler;
    }

    /// <summary>
    /// Looks at the last built item when _constraintTemp.y is negative and the first otherwise.
    /// With 60 rows, a last index of 59, currPage 2 and maxPage 5, it sets _dir to 1 and returns
    /// true. An index of 0 pages upward only while _topPage is above 1.
    /// </summary>
    private bool OnCheckPaging() {
        int totoalCount = scrollView.mList.Count;
        if (totoalCount <= 0) return false;
        int index = -1;
        if (scrollView._constraintTemp.y < 0) {
            index = scrollView.mList[totoalCount - 1].Index;
        }
        else {
            index = scrollView.mList[0].Index;
        }
        if (index == dataLst.Count - 1) {
            if (currPage < maxPage) {
                _dir = 1;
                return true;
            }
        }
        else if (index == 0) {
            if (_topPage > 1) {
                _dir = -1;
                return true;
            }
        }
        return false;
    }

    private void OnInitReqContainer() {
        CurrState = Enum_PanelState.WaitingData;
        REQ_GetInitRankList message = new REQ_GetInitRankList();
        message.rankType = (byte)3;
        NetworkController.instance.HttpAsyncCall(message, true, false, -1);
    }

    ///<summary>
    ///翻页处理
    ///</summary>
    private void OnpageHandler() {
        // Direction 1 asks for currPage + 1, -1 asks for _topPage - 1, and 0 (after
        // ClearCurrentStage) asks for page 0.
        REQ_GetRankList _reqRankMessage = new REQ_GetRankList();
        _reqRankMessage.rankType = (byte)3;
        if (_dir == 1) {
            _reqRankMessage.curPage = (short)(currPage + 1);
        }
        else if (_dir == -1) {
            _reqRankMessage.curPage = (short)(_topPage - 1);
        }
        else if (_dir == 0) {
            _reqRankMessage.curPage = 0;
        }
        NetworkController.instance.HttpAsyncCall(_reqRankMessage, true, false, -1);
    }

    public void SetItemsData(RES_GetRankList msg) {
        // A repeated page replaces the list, a lower page goes in front and a higher page goes at
        // the end. For example, after page 3, a page 2 response is inserted at index 0.
        if (beforeCurrentIndex == msg.curPage) {
            dataLst = msg.rankList;
        }
        else if (beforeCurrentIndex > msg.curPage) {
            dataLst.InsertRange(0, msg.rankList);
        }
        else {
            dataLst.AddRange(msg.rankList);
        }
        beforeCurrentIndex = msg.curPage;
        // _topPage moves when the list holds only this page or the page is lower than the current
        // top.
        if (dataLst.Count == msg.rankList.Count || msg.curPage < _topPage) _topPage = msg.curPage;

        int count = dataLst.Count;
        if (count == 0) {
            SetObjVisible(false);
            _tipLabel.text = Localization.Get("lb_00017");
        }
        else {
            SetObjVisible(true);
            // When items already exist, only the item count is updated so the visible rows keep
            // their place. Otherwise the view is reset and rebuilt.
            if (scrollView.mList.Count > 0) {
                // 修改需求，增加新列表数据将无缝集成到底部
                StartCoroutine(_updateItem());
            }
            else {
                scrollView.RemoveAll();
                scrollView.panel.clipOffset = new Vector2(0, 0);
                scrollView.transform.localPosition = _dragPanelPos;
                scrollView.panel.depth = _panel.depth + 1;
                scrollView.Init(dataLst.Count, (item, index) => {
                    MasterRankItem curItem = (MasterRankItem)item;
                    curItem.SetInfo(dataLst[index]);
                });
                scrollView.ResetPosition();
                if (!scrollView.enabled) {
                    scrollView.DisableSpring();
                }
            }
        }

        // Scrolls to the user's rank only on the first load, while currPage is still -1. It reads
        // _rankData, so SetPanelData must have run before. If no row matches, index stays 0 and
        // nothing moves.
        if (_rankData.myRank >= 1 && currPage == -1) {
            int index = 0;
            for (int i = 0; i < dataLst.Count; i++) {
                if (dataLst[i].rank == _rankData.myRank) {
                    index = i;
                    break;
                }
            }
            if (index >= _pageCount) {
                GoToPosition(index, 20);
            }

        }

        // currPage is updated last so the first-load check above still sees -1.
        currPage = msg.curPage;
    }

    public override void ReqData() {
        base.ReqData();
        // Offline shows the tip label and sends no request.
        if (!NetworkProxy.isNetWorkReachable()) {
            SetObjVisible(false);
            _tipLabel.text = Localization.Get("lb_wangluyichang_chakanpaiming");
            return;
        }
        OnInitReqContainer();
    }

    /// <summary>
    /// The list area and the tip label are always shown one at a time.
    /// </summary>
    private void SetObjVisible(bool value) {
        nomalObj.SetActive(value);
        _tipLabel.gameObject.SetActive(!value);
    }

    public void OnReceiveServerRankList(RES_GetInitRankList msg) {
        SetPanelData(msg);
    }

    public override void SetPanelData(params object[] params_) {
        base.SetPanelData(params_);
        // The first parameter must be a RES_GetInitRankList, and firstList needs at least three
        // entries. A slot is filled only when its userId is not null, with the name passed through
        // CutUotStr with 5.
        RES_GetInitRankList msg = (RES_GetInitRankList)params_[0];
        _rankData = msg;

        if (_rankData.firstList[0].userId != null) {
            // 获取相册头像
            SettingPopup.DownloadPhoto(_firstPlayerIcon, _firstPhotoURL, _rankData.firstList[0].headUrl, _rankData.firstList[0].userNum);
            _firstPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[0].userName, 5);
            string partnerRank = string.Format(Localization.Get("lb_leadboard_guanjun"), _rankData.firstList[0].rankValue);
            _firstPlayerRank.text = partnerRank;
        }

        if (_rankData.firstList[1].userId != null) {
            // 获取相册头像
            SettingPopup.DownloadPhoto(_secondPlayerIcon, _secondPhotoURL, _rankData.firstList[1].headUrl, _rankData.firstList[1].userNum);
            _secondPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[1].userName, 5);
            string partnerRank = string.Format(Localization.Get("lb_leadboard_guanjun"), _rankData.firstList[1].rankValue);
            _secondPlayerRank.text = partnerRank;
        }

        if (_rankData.firstList[2].userId != null) {
            // 获取相册头像
            SettingPopup.DownloadPhoto(_thirdPlayerIcon, _thirdPhotoURL, _rankData.firstList[2].headUrl, _rankData.firstList[2].userNum);
            _thirdPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[2].userName, 5);
            string partnerRank = string.Format(Localization.Get("lb_leadboard_guanjun"), _rankData.firstList[2].rankValue);
            _thirdPlayerRank.text = partnerRank;
        }

        #region 获取排行榜列表
        // Same replace, prepend or append merge as in SetItemsData.
        if (beforeCurrentIndex == msg.curPage) {
            dataLst = msg.rankList;
        }
        else if (beforeCurrentIndex > msg.curPage) {
            dataLst.InsertRange(0, msg.rankList);
        }
        else {
            dataLst.AddRange(msg.rankList);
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
                // 修改需求，增加新列表数据将无缝集成到底部
                StartCoroutine(_updateItem());
            }
            else {
                scrollView.RemoveAll();
                scrollView.panel.clipOffset = new Vector2(0, 0);
                scrollView.transform.localPosition = _dragPanelPos;
                scrollView.panel.depth = _panel.depth + 1;
                scrollView.Init(dataLst.Count, (item, index) => {
                    MasterRankItem curItem = (MasterRankItem)item;
                    curItem.SetInfo(dataLst[index]);
                });
                scrollView.ResetPosition();
                if (!scrollView.enabled) {
                    scrollView.DisableSpring();
                }
            }
        }
        #endregion
        // A myRank of 1 or more means the user is listed. Unlike SetItemsData, it scrolls on every
        // call and not only on the first load.
        if (msg.myRank >= 1) {
            myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), msg.myRank) + " " + Localization.Get("lb_quanfu_refreshtime");
            int index = 0;
            for (int i = 0; i < dataLst.Count; i++) {
                if (dataLst[i].rank == _rankData.myRank) {
                    index = i;
                    break;
                }
            }
            if (index >= _pageCount) {
                GoToPosition(index, 20);
            }
        }
        else {
            myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), string.Empty) + Localization.Get("lb_not_serverlist") + " " + Localization.Get("lb_quanfu_refreshtime");
        }
        myRankLabel.gameObject.SetActive(true);
        currPage = msg.curPage;
        // maxPage is set only here, from the initial response.
        maxPage = msg.maxPage;
    }

    /// <summary>
    /// Centres the row: with cell height 84, index 10, a start y of 0 and panel height 600, y = 840
    /// - 300 = 540. Within the last three rows the list bottom aligns instead: 12 rows give 84*12 -
    /// 600 = 408. Values are rounded to whole units before the spring starts.
    /// </summary>
    private void GoToPosition(float index, float strength, System.Action next = null) {
        scrollView.DisableSpring();
        Vector3 pos = scrollView.transform.localPosition;
        pos.y = _cellHeight * (index) + _dragPanelPos.y - scrollView.panel.height / 2;
        if (index >= dataLst.Count - 3) {
            pos.y = _cellHeight * dataLst.Count + _dragPanelPos.y - scrollView.panel.height;
        }
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        SpringPanel.Begin(
    scrollView.gameObject,
    pos,
    strength,
    delegate () {
        UpdatePosition();
        if (next != null) next();
        next = null;
    },
    null);
    }

    private void UpdatePosition() {
        scrollView.UpdateCurrentPosition();
    }

    /// <summary>
    /// Grows the item count without rebuilding, waits one frame, then moves the view 2 units on y.
    /// </summary>
    private IEnumerator _updateItem() {
        scrollView.UpdateItem(dataLst.Count, false);
        yield return null;
        scrollView.MoveRelative(new Vector3(0, 2f, 0));
    }

    public override Enum_PanelState CurrState {
        get {
            return base.CurrState;
        }
        set {
            base.CurrState = value;

            // WaitingData and any state not listed stop dragging and show the loading label.
            // Unavailable, Initialize and Already re-enable dragging and hide it.
            switch (_currState) {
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
                default:
                    scrollView.enabled = false;
                    loadingLabel.gameObject.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Resets the list, page counters and scroll view, but not _topPage or beforeCurrentIndex. The
    /// scroll view is touched only if its panel exists.
    /// </summary>
    public override void Clear() {
        base.Clear();
        if (dataLst != null) {
            dataLst.Clear();
        }
        myRankLabel.gameObject.SetActive(false);
        currPage = -1;
        maxPage = 1;
        if (scrollView.panel) {
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0, 0);
            scrollView.transform.localPosition = _dragPanelPos;
            scrollView.DisableSpring();
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Like Clear, but it also sets _dir to 0 so the next page request asks for page 0. It leaves
    /// the my-rank label and the spring as they are.
    /// </summary>
    public void ClearCurrentStage() {
        currPage = -1;
        maxPage = 1;
        _dir = 0;
        if (dataLst != null) {
            dataLst.Clear();
        }
        if (scrollView.panel) {
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0, 0);
            scrollView.transform.localPosition = _dragPanelPos;
        }
        Resources.UnloadUnusedAssets();
    }
}
