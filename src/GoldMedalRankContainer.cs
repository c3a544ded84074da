/*
 * Drives a paged gold-medal leaderboard panel. ReqData sends the first rank-list request, and
 * OnReceiveServerRankList passes its response to SetPanelData, which fills the three top slots and
 * the scroll list. When a drag reaches either end, OnCheckPaging picks a direction in _dir and
 * OnpageHandler requests the next or previous page. SetItemsData merges that page into the list.
 * Both merge paths share dataLst, currPage, _topPage and beforeCurrentIndex: they compare the
 * incoming page number with the last one to replace, prepend or append rows. When the server
 * reports no rank for the player, a local estimate is kept in _localRank and shown as the final
 * row of the last page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENVIVIA;
using XLua;

[Hotfix]
public class GoldMedalRankContainer : BasePanel
{
    public const int PageCount = 30;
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
    private UIDragPanelWithPaging scrollView;
    [SerializeField]
    private GameObject nomalObj;
    [SerializeField]
    private UILabel _tipLabel;

    /// <summary>
    /// Local position of the scroll view, captured in Init and restored whenever the list is
    /// rebuilt or cleared.
    /// </summary>
    private Vector3 _dragPanelPos;
    /// <summary>
    /// Last initial response. SetItemsData reads its myRank, so SetPanelData has to have run before
    /// any page response arrives.
    /// </summary>
    private RES_GetInitRankList _rankData;
    /// <summary>
    /// Rows currently loaded, in page order. A scroll item's index maps directly into this list.
    /// </summary>
    private List<RankData> dataLst;
    private int maxPage = 1;
    /// <summary>
    /// -1 means no page has been merged yet. Init, Clear and ClearCurrentStage put it back to -1.
    /// </summary>
    private int currPage = -1;
    /// <summary>
    /// Lowest page number held in dataLst. Previous-page requests ask for _topPage - 1, and upward
    /// paging stops once it is 1 or lower.
    /// </summary>
    private int _topPage;
    /// <summary>
    /// Page number of the last merged response. The next response is compared with it to decide
    /// whether to replace, prepend or append.
    /// </summary>
    private short beforeCurrentIndex;
    private UIPanel _panel;
    /// <summary>
    /// Row-index threshold for jumping to the player's own row. Rows at index 7 or later trigger
    /// GoToPosition.
    /// </summary>
    private int _pageCount = 7;
    /// <summary>
    /// Row height in panel units. GoToPosition uses it to turn a row index into a scroll offset.
    /// </summary>
    private float _cellHeight = 84;
    /// <summary>
    /// Paging direction read by OnpageHandler: 1 is next page, -1 is previous page, 0 is page 0
    /// (ClearCurrentStage sets 0).
    /// </summary>
    private int _dir;
    /// <summary>
    /// First row's rankValue, with 0 mapped to 1, or the player's own value + 50 when the list is
    /// empty. It is the divisor in the _localRank estimate.
    /// </summary>
    private int _lastRankValue = -1;
    /// <summary>
    /// Player's own medal count, copied from LPCommon.instance.goldMedal in SetPanelData and
    /// written into the estimated own row.
    /// </summary>
    private int _myRankValue;
    /// <summary>
    /// -1 means there is no estimate. Once set, it is not recomputed until Clear or
    /// ClearCurrentStage resets it, and the last page then ends with a placeholder row plus the
    /// player's row.
    /// </summary>
    public int _localRank = -1;

    /// <summary>
    /// Must run before ReqData. It creates dataLst, caches the scroll position and hooks the scroll
    /// view's paging callbacks: OnCheckPaging decides whether a page load is needed, and
    /// OnpageHandler sends the request.
    /// </summary>
    public override void Init(object panel)
    {
        base.Init(panel);
        currPage = -1;
        myRankLabel.gameObject.SetActive(false);
        this.dataLst = new List<RankData>();
        this._dragPanelPos = this.scrollView.transform.localPosition;
        this._panel = (UIPanel)panel;
        this.scrollView.OnCheckPagingHandler = new UIDragPanelWithPaging.ActionPage(this.OnCheckPaging);
        this.scrollView.OnPagingHandler = new SpringPanel.OnFinished(this.OnpageHandler);
    }

    /// <summary>
    /// A negative _constraintTemp.y is treated as a drag past the bottom, so the last visible
    /// item's index is checked; otherwise the first item's index is checked. Example: 60 rows
    /// loaded, currPage 1 and maxPage 3; a bottom item with index 59 sets _dir to 1 and returns
    /// true. A top item with index 0 and _topPage 2 sets _dir to -1.
    /// </summary>
    private bool OnCheckPaging()
    {
        int count = this.scrollView.mList.Count;
        // Nothing is rendered yet, so no page request is made.
        if (count <= 0) return false;
        int num = -1;
        if (this.scrollView._constraintTemp.y < 0f)
        {
            num = this.scrollView.mList[count - 1].Index;
        }
        else
        {
            num = this.scrollView.mList[0].Index;
        }
        // At the last loaded row on the final page, the method returns false without checking the
        // top case.
        if (num == this.dataLst.Count - 1)
        {
            if (currPage < maxPage)
            {
                _dir = 1;
                return true;
            }
        }
        else if (num == 0 && _topPage > 1)
        {
            _dir = -1;
            return true;
        }
        return false;
    }
	
    /// <summary>
    /// Setting WaitingData disables scrolling and shows the loading label through the CurrState
    /// setter, before the initial request is sent.
    /// </summary>
    private void OnInitReqContainer()
    {
        CurrState = Enum_PanelState.WaitingData;
        REQ_GetInitRankList req_GetInitRankList = new REQ_GetInitRankList();
        req_GetInitRankList.rankType = 2;
        NetworkController.instance.HttpAsyncCall(req_GetInitRankList, true, false, -1L, "rest/");
    }

    /// <summary>
    /// Builds the page number from _dir. With currPage 2 and _dir 1 it asks for page 3; with
    /// _topPage 2 and _dir -1 it asks for page 1; with _dir 0 it asks for page 0.
    /// </summary>
    private void OnpageHandler()
    {
        REQ_GetRankList req_GetRankList = new REQ_GetRankList();
        req_GetRankList.rankType = 2;
        if (_dir == 1)
        {
            req_GetRankList.curPage = (short)(currPage + 1);
        }
        else if (_dir == -1)
        {
            req_GetRankList.curPage = (short)(_topPage - 1);
        }
        else if (_dir == 0)
        {
            req_GetRankList.curPage = 0;
        }
        NetworkController.instance.HttpAsyncCall(req_GetRankList, true, false, -1L, "rest/");
    }

    /// <summary>
    /// When the network is unreachable no request is sent. The list is hidden and the tip label
    /// shows a localized message instead.
    /// </summary>
    public override void ReqData()
    {
        base.ReqData();
        if (!NetworkProxy.isNetWorkReachable())
        {
            this.SetObjVisible(false);
            this._tipLabel.text = Localization.Get("lb_wangluyichang_chakanpaiming");
        }
        else
        {
            this.OnInitReqContainer();
        }
    }

    /// <summary>
    /// Shows either the normal content or the tip label, never both at once.
    /// </summary>
    private void SetObjVisible(bool value)
    {
        this.nomalObj.SetActive(value);
        this._tipLabel.gameObject.SetActive(!value);
    }
	
    /// <summary>
    /// Wraps the response in an array because SetPanelData takes params object[].
    /// </summary>
    public void OnReceiveServerRankList(RES_GetInitRankList msg)
    {
        SetPanelData(new object[]{msg});
    }

    /// <summary>
    /// Merges a page fetched by OnpageHandler. The same page as last time replaces the list, a
    /// lower page is prepended and a higher page is appended. Example: after page 2, page 1 goes in
    /// front and page 3 goes at the end.
    /// </summary>
    public void SetItemsData(RES_GetRankList msg)
    {
        if (beforeCurrentIndex == msg.curPage)
        {
            dataLst = msg.rankList;
        }
        else if (beforeCurrentIndex > msg.curPage)
        {
            dataLst.InsertRange(0, msg.rankList);
        }
        else
        {
            // Only applies when this response is at or past maxPage and a local estimate exists.
            // The tail then gets a placeholder row and the player's own row, using the same three
            // cases as SetPanelData.
            if (msg.curPage >= maxPage && _localRank != -1)
            {
                // Rank 98 on the third-last row: the last two slots are overwritten and the count
                // stays the same. Rank 98 on the second-last row: the last slot is overwritten and
                // the own row is appended (count + 1). Otherwise two rows are appended (count +
                // 2).
                if (msg.rankList.Count >= 3 && msg.rankList[msg.rankList.Count - 3].rank == 98)
                {
                    msg.rankList[msg.rankList.Count - 2] = new RankData();
                    RankData item = new RankData();
                    item.headUrl = LPCommon.headUrl;
                    item.userNum = LPCommon.instance.user._number;
                    item.rank = _localRank;
                    item.rankValue = _myRankValue;
                    msg.rankList[msg.rankList.Count - 1] = item;
                }
                else if (msg.rankList.Count >= 2 && msg.rankList[msg.rankList.Count - 2].rank == 98)
                {
                    msg.rankList[msg.rankList.Count - 1] = new RankData();
                    RankData item = new RankData();
                    item.headUrl = LPCommon.headUrl;
                    item.userNum = LPCommon.instance.user._number;
                    item.rank = _localRank;
                    item.rankValue = _myRankValue;
                    msg.rankList.Add(item);
                }
                else
                {
                    msg.rankList.Add(new RankData());
                    RankData item = new RankData();
                    item.headUrl = LPCommon.headUrl;
                    item.userNum = LPCommon.instance.user._number;
                    item.rank = _localRank;
                    item.rankValue = _myRankValue;
                    msg.rankList.Add(item);
                }
            }
            dataLst.AddRange(msg.rankList);
        }
        beforeCurrentIndex = msg.curPage;
        // _topPage moves when the list holds only this response, as after a replace or a load into
        // an empty list, or when a lower page has arrived.
        if (dataLst.Count == msg.rankList.Count || msg.curPage < _topPage) _topPage = msg.curPage;
        int count = dataLst.Count;
        if (count == 0)
        {
            SetObjVisible(false);
            _tipLabel.text = Localization.Get("lb_00017");
        }
        else
        {
            SetObjVisible(true);
            // If items already exist, only the item count is refreshed, through the coroutine.
            // Otherwise the scroll view is rebuilt from its saved position, with a depth one above
            // the host panel.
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
                scrollView.Init(dataLst.Count, delegate(LPUIListItem item, int index)
                {
                    GoldMedalRankItem itemScript = item as GoldMedalRankItem;
                    // The renderer runs as items are drawn, so it reads currPage and maxPage as
                    // they are at that moment. On the last page with an estimate, the second-last
                    // row calls showShengluehao to match the placeholder inserted above; every
                    // other row shows its RankData.
                    if (currPage < maxPage || _localRank == -1)
                    {
                        itemScript.SetInfo(dataLst[index]);
                    }
                    else
                    {
                        if (index < dataLst.Count - 2)
                        {
                            itemScript.SetInfo(dataLst[index]);
                        }
                        else if (index == dataLst.Count - 2)
                        {
                            itemScript.showShengluehao();
                        }
                        else
                        {
                            itemScript.SetInfo(dataLst[index]);
                        }
                    }
                });
                scrollView.ResetPosition();
                if (!scrollView.enabled)
                {
                    scrollView.DisableSpring();
                }
            }
        }
        // Jumps to the player's row only while currPage is still -1, which is assigned at the end
        // of this method. If the row is not found, index stays 0 and no scroll happens.
        if (_rankData.myRank >= 1 && currPage == -1)
        {
            int index = 0;
            for (int i = 0; i < dataLst.Count; i++)
            {
                if (dataLst[i].rank == _rankData.myRank)
                {
                    index = i;
                    break;
                }
            }
            if (index >= _pageCount)
            {
                GoToPosition(index, 20f);
            }
        }
        myRankLabel.gameObject.SetActive(true);
        currPage = msg.curPage;
    }

    /// <summary>
    /// Handles the initial response. It fills the three top slots from firstList, merges rankList
    /// the same way as SetItemsData, and records currPage and maxPage. When myRank is below 1, it
    /// estimates _localRank. firstList is indexed at 0, 1 and 2, so it needs at least three
    /// entries; a slot whose entry has a null userId keeps its previous content.
    /// </summary>
    public override void SetPanelData(params object[] params_)
    {
        base.SetPanelData(params_);
        RES_GetInitRankList res_GetInitRankList = (RES_GetInitRankList)params_[0];
        this._rankData = res_GetInitRankList;
        if (this._rankData.firstList[0].userId != null)
        {
            SettingPopup.DownloadPhoto(this._firstPlayerIcon, this._firstPhotoURL, this._rankData.firstList[0].headUrl, this._rankData.firstList[0].userNum);
            this._firstPlayerName.text = SettingPopup.CutUotStr(this._rankData.firstList[0].userName, 5);
            string text = string.Format(Localization.Get("lb_leadboard_jinpai"), this._rankData.firstList[0].rankValue);
            this._firstPlayerRank.text = text;
        }
        if (this._rankData.firstList[1].userId != null)
        {
            SettingPopup.DownloadPhoto(this._secondPlayerIcon, this._secondPhotoURL, this._rankData.firstList[1].headUrl, this._rankData.firstList[1].userNum);
            this._secondPlayerName.text = SettingPopup.CutUotStr(this._rankData.firstList[1].userName, 5);
            string text2 = string.Format(Localization.Get("lb_leadboard_jinpai"), this._rankData.firstList[1].rankValue);
            this._secondPlayerRank.text = text2;
        }
        if (this._rankData.firstList[2] != null && this._rankData.firstList[2].userId != null)
        {
            SettingPopup.DownloadPhoto(this._thirdPlayerIcon, this._thirdPhotoURL, this._rankData.firstList[2].headUrl, this._rankData.firstList[2].userNum);
            this._thirdPlayerName.text = SettingPopup.CutUotStr(this._rankData.firstList[2].userName, 5);
            string text3 = string.Format(Localization.Get("lb_leadboard_jinpai"), this._rankData.firstList[2].rankValue);
            this._thirdPlayerRank.text = text3;
        }
        if (this.beforeCurrentIndex == res_GetInitRankList.curPage)
        {
            this.dataLst = res_GetInitRankList.rankList;
        }
        else if (this.beforeCurrentIndex > res_GetInitRankList.curPage)
        {
            this.dataLst.InsertRange(0, res_GetInitRankList.rankList);
        }
        else
        {
            this.dataLst.AddRange(res_GetInitRankList.rankList);
        }
        this.currPage = (int)res_GetInitRankList.curPage;
        this.maxPage = (int)res_GetInitRankList.maxPage;
        this._myRankValue = LPCommon.instance.goldMedal;
        if (dataLst.Count > 0)
        {
            // A first-row value of 0 becomes 1 before being used as a divisor in the estimate.
            this._lastRankValue = this.dataLst[0].rankValue == 0 ? 1 : (int)this.dataLst[0].rankValue;
        }
        else
        {
            this._lastRankValue = this._myRankValue + 50;
        }
        // The estimate is computed only once per reset, because later calls find _localRank
        // already set.
        if (res_GetInitRankList.myRank < 1 && this._localRank == -1)
        {
            // RANK_RANDOM is drawn once, in 0..499 since the integer upper bound is exclusive, and
            // reused while it is not -1.
            if (LPCommon.RANK_RANDOM == -1)
            {
                LPCommon.RANK_RANDOM = UnityEngine.Random.Range(0, 500);
            }
            // The formula is 100 + registered / _lastRankValue * max(_lastRankValue - _myRankValue
            // - 1, 0) + RANK_RANDOM, with integer division done first. Example: 10000 registered,
            // first-row value 200, own value 50, random 30 gives 10000/200 = 50, then 50 * 149 =
            // 7450, then 100 + 7450 + 30 = 7580.
            this._localRank = 100 + LPCommon.instance._key_registered_user_count / this._lastRankValue * ((this._lastRankValue - this._myRankValue - 1 < 0) ? 0 : (this._lastRankValue - this._myRankValue - 1)) + LPCommon.RANK_RANDOM;
            if (currPage == maxPage)
            {
                // On the last page the tail is rewritten so that the list ends with a placeholder
                // row followed by the player's own row; the check for rank 98 at the third- or
                // second-last row decides whether to overwrite slots or append. A check is skipped
                // when the list is too short for its row.
                int copied = res_GetInitRankList.rankList.Count;
                if (res_GetInitRankList.rankList.Count >= 3 && res_GetInitRankList.rankList[res_GetInitRankList.rankList.Count - 3].rank == 98)
                {
                    res_GetInitRankList.rankList[res_GetInitRankList.rankList.Count - 2] = new RankData();
                    RankData item = new RankData();
                    item.headUrl = LPCommon.headUrl;
                    item.userNum = LPCommon.instance.user._number;
                    item.rank = _localRank;
                    item.rankValue = _myRankValue;
                    res_GetInitRankList.rankList[res_GetInitRankList.rankList.Count - 1] = item;
                }
                else if (res_GetInitRankList.rankList.Count >= 2 && res_GetInitRankList.rankList[res_GetInitRankList.rankList.Count - 2].rank == 98)
                {
                    res_GetInitRankList.rankList[res_GetInitRankList.rankList.Count - 1] = new RankData();
                    RankData item = new RankData();
                    item.headUrl = LPCommon.headUrl;
                    item.userNum = LPCommon.instance.user._number;
                    item.rank = _localRank;
                    item.rankValue = _myRankValue;
                    res_GetInitRankList.rankList.Add(item);
                }
                else
                {
                    res_GetInitRankList.rankList.Add(new RankData());
                    RankData item = new RankData();
                    item.headUrl = LPCommon.headUrl;
                    item.userNum = LPCommon.instance.user._number;
                    item.rank = _localRank;
                    item.rankValue = _myRankValue;
                    res_GetInitRankList.rankList.Add(item);
                }
                // When the response was prepended or appended rather than assigned, dataLst holds
                // an unedited copy. That copy is swapped for the edited rows: at the front for a
                // prepend, otherwise at the end. Example: 60 rows with 30 appended gives start 30;
                // 30 rows are removed and the 30 to 32 edited rows are inserted.
                if (this.dataLst != res_GetInitRankList.rankList)
                {
                    int start = this.beforeCurrentIndex > res_GetInitRankList.curPage ? 0 : this.dataLst.Count - copied;
                    this.dataLst.RemoveRange(start, copied);
                    this.dataLst.InsertRange(start, res_GetInitRankList.rankList);
                }
            }
        }
        beforeCurrentIndex = res_GetInitRankList.curPage;
        // Same _topPage rule as in SetItemsData.
        if (dataLst.Count == res_GetInitRankList.rankList.Count || res_GetInitRankList.curPage < _topPage) _topPage = res_GetInitRankList.curPage;
        int count = dataLst.Count;
        if (count == 0)
        {
            SetObjVisible(false);
            _tipLabel.text = Localization.Get("lb_00017");
        }
        else
        {
            SetObjVisible(true);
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
                scrollView.Init(dataLst.Count, delegate(LPUIListItem item, int index)
                {
                    GoldMedalRankItem itemScript = item as GoldMedalRankItem;
                    if (currPage < maxPage || _localRank == -1)
                    {
                        itemScript.SetInfo(dataLst[index]);
                    }
                    else
                    {
                        if (index < dataLst.Count - 2)
                        {
                            itemScript.SetInfo(dataLst[index]);
                        }
                        else if (index == dataLst.Count - 2)
                        {
                            itemScript.showShengluehao();
                        }
                        else
                        {
                            itemScript.SetInfo(dataLst[index]);
                        }
                    }
                });
                scrollView.ResetPosition();
                if (!scrollView.enabled)
                {
                    scrollView.DisableSpring();
                }
            }
        }
        // With no server rank, the label shows the estimate, or a localized substitute text above
        // 9999. Otherwise it shows the server rank and scrolls to the player's row when it is at
        // index _pageCount or later. Unlike SetItemsData, there is no currPage check here.
        if (res_GetInitRankList.myRank < 1)
        {
            this.myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), (this._localRank > 9999) ? Localization.Get("lb_not_serverlist") : this._localRank.ToString()) + " " + Localization.Get("lb_quanfu_refreshtime");
        }
        else
        {
            this.myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), res_GetInitRankList.myRank) + " " + Localization.Get("lb_quanfu_refreshtime");
            int index = 0;
            for (int i = 0; i < dataLst.Count; i++)
            {
                if (dataLst[i].rank == _rankData.myRank)
                {
                    index = i;
                    break;
                }
            }
            if (index >= _pageCount)
            {
                GoToPosition((float)index, 20f);
            }
        }
        this.myRankLabel.gameObject.SetActive(true);
    }
	
    /// <summary>
    /// Counts levels with exactly 3 medals across the stage ranges in HorizontalStageController's
    /// list. It walks from the second-last entry down to the first, so the last entry is skipped.
    /// Levels without play info are not counted. An empty list gives num2 = -1, so the loop never
    /// runs and the result is 0.
    /// </summary>
    public static int GetGoldMedalSum()
    {
        int num = 0;
        List<HorizontalStageData> listItems = HorizontalStageController.instance._listItems;
        int num2 = listItems.Count - 1;
        Dictionary<short, LEVEL_PLAYINFO> levelPlayInfo = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;
        for (int i = 0; i < num2; i++)
        {
            HorizontalStageData horizontalStageData = listItems[num2 - 1 - i];
            for (short num3 = (short)horizontalStageData.startLevel; num3 <= (short)horizontalStageData.endLevel; num3 += 1)
            {
                if (levelPlayInfo.ContainsKey(num3) && levelPlayInfo[num3].nMedals == 3)
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Centres the given row: y = _cellHeight * index + start y - panel height / 2. Example: index
    /// 20, start y 0, panel height 600 gives 1680 - 300 = 1380. Within the last three rows, the
    /// list's end is aligned with the panel bottom instead: 40 rows gives 3360 - 600 = 2760.
    /// </summary>
    private void GoToPosition(float index, float strength, Action next = null)
    {
        // Stops any running spring before a new one starts.
        scrollView.DisableSpring();
        Vector3 pos = scrollView.transform.localPosition;
        pos.y = _cellHeight * index + _dragPanelPos.y - scrollView.panel.height / 2f;
        if (index >= dataLst.Count - 3)
        {
            pos.y = _cellHeight * dataLst.Count + _dragPanelPos.y - scrollView.panel.height;
        }
        // Rounded to whole units before the spring animates there. When it finishes,
        // UpdatePosition runs first, then next if one was given.
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        SpringPanel.Begin(scrollView.gameObject, pos, strength, delegate()
        {
            UpdatePosition();
            if (next != null)
            {
                next();
            }
            next = null;
        }, null);
    }

    private void UpdatePosition()
    {
        scrollView.UpdateCurrentPosition();
    }
	
    /// <summary>
    /// Resizes the list to dataLst.Count, waits one frame, then moves the panel 2 units along y.
    /// </summary>
    private IEnumerator _updateItem()
    {
        scrollView.UpdateItem(dataLst.Count, false);
        yield return null;
        scrollView.MoveRelative(new Vector3(0f, 2f, 0f));
    }

    /// <summary>
    /// Setting the state also toggles scrolling and the loading label. WaitingData and any unlisted
    /// state disable scrolling and show the label; Unavailable, Initialize and Already do the
    /// reverse. The switch reads _currState after the base setter has run.
    /// </summary>
    public override Enum_PanelState CurrState
    {
        get
        {
            return base.CurrState;
        }
        set
        {
            base.CurrState = value;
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
                default:
                    scrollView.enabled = false;
                    loadingLabel.gameObject.SetActive(true);
                    break;
            }
        }
    }
	
    /// <summary>
    /// Returns paging to its pre-load values, empties the list and the scroll view, and hides the
    /// rank label.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        if (dataLst != null)
        {
            dataLst.Clear();
        }
        myRankLabel.gameObject.SetActive(false);
        currPage = -1;
        maxPage = 1;
        _localRank = -1;
        // Only resets the scroll view while its panel still exists.
        if (scrollView.panel)
        {
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0, 0);
            scrollView.transform.localPosition = _dragPanelPos;
            scrollView.DisableSpring();
        }
        // Lets Unity release assets that are no longer referenced after the rows are removed.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Like Clear, but it also sets _dir to 0, so a later OnpageHandler call requests page 0. It
    /// leaves the rank label and the spring untouched.
    /// </summary>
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
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0, 0);
            scrollView.transform.localPosition = _dragPanelPos;
        }
        Resources.UnloadUnusedAssets();
    }
}
