/*
 * Shows a paged leaderboard for rank type 4. It requests the initial list, fills the three top
 * slots from firstList, and feeds rows into a paging scroll view. SetPanelData handles the initial
 * response, and SetItemsData merges later pages: an earlier page goes in front, a later one is
 * appended, and _topPage and currPage track the lowest and highest page held. The scroll view
 * calls OnCheckPaging at a list edge and OnpageHandler to request the adjacent page, using the
 * _dir chosen by the check. When the server gives no rank, an estimated _localRank is computed
 * and, on the last page, shown as a final row after a blank row. Init must run first, since it
 * creates dataLst and hooks both handlers.
 */
using RENVIVIA;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ConsumeCoinRankContainer : BasePanel
{
    public const int PageCount = 30;

    [SerializeField]
    private UIButton _firstPlayerButton;
    [SerializeField]
    private UISprite _firstPlayerIcon;
    [SerializeField]
    private UITexture _firstPhotoURL;
    [SerializeField]
    private UILabel _firstPlayerName;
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

    /// <summary>
    /// Starting local position of the scroll view, captured in Init. It is restored whenever the
    /// list is rebuilt or cleared, and GoToPosition measures from it.
    /// </summary>
    private Vector3 _dragPanelPos;
    /// <summary>
    /// Initial response. SetItemsData reads its myRank again, so SetPanelData must have run before
    /// any later page arrives.
    /// </summary>
    private RES_GetInitRankList _rankData;
    private List<RankData> dataLst;
    private int maxPage = 1;
    /// <summary>
    /// Highest page held; -1 means no page has been recorded yet.
    /// </summary>
    private int currPage;
    /// <summary>
    /// Lowest page held; paging backwards is offered only while it is above 1.
    /// </summary>
    private int _topPage;
    /// <summary>
    /// Page of the previous response, compared with each incoming curPage to choose replace,
    /// prepend or append.
    /// </summary>
    private short beforeCurrentIndex;
    private UIPanel _panel;
    /// <summary>
    /// The player's own row is scrolled to only when its index is at least this value.
    /// </summary>
    private int _pageCount = 7;
    /// <summary>
    /// Row height used by GoToPosition to turn a row index into a scroll offset.
    /// </summary>
    private float _cellHeight = 84f;

    /// <summary>
    /// +1 requests the page after currPage, -1 the page before _topPage, and 0 (set by
    /// ClearCurrentStage) requests page 0.
    /// </summary>
    private int _dir;
    /// <summary>
    /// rankValue of the first loaded row, or 1 as a fallback. It is used as the divisor in the rank
    /// estimate.
    /// </summary>
    private int _lastRankValue = -1;
    private int _myRankValue;

    /// <summary>
    /// Estimated rank for a player without a server rank; -1 means none. Both Clear and
    /// ClearCurrentStage reset it.
    /// </summary>
    public int _localRank = -1;

    public override void Init(object panel)
    {
        base.Init(panel);
        // A currPage of -1 lets SetItemsData tell that no page has been recorded, which gates the
        // scroll to the player's own row.
        this.currPage = -1;
        this.myRankLabel.gameObject.SetActive(false);
        this.dataLst = new List<RankData>();
        // Captured before any scrolling happens so that later resets return to the true start.
        this._dragPanelPos = this.scrollView.transform.localPosition;
        this._panel = (UIPanel)panel;
        this.scrollView.OnCheckPagingHandler = new UIDragPanelWithPaging.ActionPage(this.OnCheckPaging);
        this.scrollView.OnPagingHandler = new SpringPanel.OnFinished(this.OnpageHandler);
    }

    private bool OnCheckPaging()
    {
        // Reads the edge row of the scroll view's items: the last one when the constraint y is
        // negative, otherwise the first.
        var num = this.scrollView.mList.Count;
        if (num <= 0)
        {
            return false;
        }

        var index = -1;
        if (this.scrollView._constraintTemp.y < 0f)
        {
            index = this.scrollView.mList[num - 1].Index;
        }
        else
        {
            index = this.scrollView.mList[0].Index;
        }

        // Paging is allowed only at the real ends of dataLst. Example: with 60 rows, currPage 2
        // and maxPage 5, an edge index of 59 sets _dir to 1 and returns true.
        if (index == this.dataLst.Count - 1)
        {
            if (this.currPage < this.maxPage)
            {
                this._dir = 1;
                return true;
            }
        }
        else if (index == 0 && this._topPage > 1)
        {
            this._dir = -1;
            return true;
        }

        return false;
    }

    private void OnpageHandler()
    {
        // Requests the page next to those held, as chosen by _dir. For example, currPage 2 with
        // _dir 1 asks for page 3.
        var reqMessage = new REQ_GetRankList();
        reqMessage.rankType = 4;
        if (this._dir == 1)
        {
            reqMessage.curPage = (short)(this.currPage + 1);
        }
        else if (this._dir == -1)
        {
            reqMessage.curPage = (short)(this._topPage - 1);
        }
        else if (this._dir == 0)
        {
            reqMessage.curPage = 0;
        }
        NetworkController.instance.HttpAsyncCall(reqMessage, true, false, -1L, "rest/");
    }

    public void SetItemsData(RES_GetRankList msg)
    {
        // A response for the same page as the last one replaces the list, a lower page is
        // prepended and a higher one is appended.
        if (this.beforeCurrentIndex == msg.curPage)
        {
            this.dataLst = msg.rankList;
        }
        else if (this.beforeCurrentIndex > msg.curPage)
        {
            this.dataLst.InsertRange(0, msg.rankList);
        }
        else
        {
            // On the last page with an estimated rank, the tail is reshaped into a blank separator
            // row followed by the player's own row. Rank 98 in the third- or second-last slot
            // decides whether existing rows are overwritten or new ones added; a slot the page is
            // too short for is not checked.
            if (msg.curPage >= this.maxPage && this._localRank != -1)
            {
                if (msg.rankList.Count >= 3 && msg.rankList[msg.rankList.Count - 3].rank == 98)
                {
                    msg.rankList[msg.rankList.Count - 2] = new RankData();
                    var r1 = new RankData();
                    r1.headUrl = LPCommon.headUrl;
                    r1.userNum = LPCommon.instance.user._number;
                    r1.rank = this._localRank;
                    r1.rankValue = this._myRankValue;
                    msg.rankList[msg.rankList.Count - 1] = r1;
                }
                else if (msg.rankList.Count >= 2 && msg.rankList[msg.rankList.Count - 2].rank == 98)
                {
                    msg.rankList[msg.rankList.Count - 1] = new RankData();
                    var r1 = new RankData();
                    r1.headUrl = LPCommon.headUrl;
                    r1.userNum = LPCommon.instance.user._number;
                    r1.rank = this._localRank;
                    r1.rankValue = this._myRankValue;
                    msg.rankList.Add(r1);
                }
                else
                {
                    msg.rankList.Add(new RankData());
                    var r1 = new RankData();
                    r1.headUrl = LPCommon.headUrl;
                    r1.userNum = LPCommon.instance.user._number;
                    r1.rank = this._localRank;
                    r1.rankValue = this._myRankValue;
                    msg.rankList.Add(r1);
                }
            }
            
            // The page is appended after the tail is reshaped, so the blank row and the player's
            // row end up at the very end of dataLst.
            this.dataLst.AddRange(msg.rankList);
        }
        

        this.beforeCurrentIndex = msg.curPage;
        // _topPage follows the first page loaded (the list then holds only this page) or any lower
        // page. Holding pages 3 and 4 and receiving page 2 sets it to 2.
        if (this.dataLst.Count == msg.rankList.Count || msg.curPage < this._topPage) this._topPage = msg.curPage;
        var count = this.dataLst.Count;
        if (count == 0)
        {
            this.SetObjVisible(false);
            this._tipLabel.text = Localization.Get("lb_00017");
        }
        else
        {
            this.SetObjVisible(true);
            // If rows already exist, _updateItem only updates the count. Otherwise the view is
            // reset to its start and rebuilt for the full list.
            if (this.scrollView.mList.Count > 0)
            {
                base.StartCoroutine(this._updateItem());
            }
            else
            {
                this.scrollView.RemoveAll();
                this.scrollView.panel.clipOffset = new Vector2(0f, 0f);
                this.scrollView.transform.localPosition = this._dragPanelPos;
                // The depth is set one above the owning panel so the list draws over it.
                this.scrollView.panel.depth = this._panel.depth + 1;
                this.scrollView.Init(this.dataLst.Count, delegate (LPUIListItem item, int index)
                {
                    var component = item as ConsumeCoinRankItem;

                    // Rows bind normally unless the last page is held with an estimated rank. In
                    // that case the second-last row calls showShengluehao and the last row shows
                    // the player's entry. For example, with 32 rows, index 30 is the blank row and
                    // 31 is the player's row.
                    if (this.currPage < this.maxPage || this._localRank == -1)
                    {
                        component.SetInfo(this.dataLst[index]);
                    }
                    else if (index < this.dataLst.Count - 2)
                    {
                        component.SetInfo(this.dataLst[index]);
                    }
                    else if (index == this.dataLst.Count - 2)
                    {
                        component.showShengluehao();
                    }
                    else
                    {
                        component.SetInfo(this.dataLst[index]);
                    }
                }, null, true, 0f, 0f, null, null, null);

                this.scrollView.ResetPosition();
                if (!this.scrollView.enabled)
                {
                    this.scrollView.DisableSpring();
                }
            }
        }

        // Scrolls to the player's row only while currPage is still -1. If no row matches, temp
        // stays 0, which is below _pageCount, so nothing moves.
        if (_rankData.myRank >= 1 && currPage == -1)
        {
            var temp = 0;

            for (int i = 0; i < dataLst.Count; i++)
            {
                if (dataLst[i].rank == _rankData.myRank)
                {
                    temp = i;
                    break;
                }
            }

            if (temp >= _pageCount)
            {
                GoToPosition(temp, 20f);
            }
        }

        // Recorded last, so the checks above still see the previous page.
        this.currPage = msg.curPage;
    }

    public override void ReqData()
    {
        base.ReqData();
        // When offline, the tip label is shown in place of the list and no request is sent.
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

    private void OnInitReqContainer()
    {
        // The WaitingData state disables scrolling and shows the loading label until data arrives.
        this.CurrState = Enum_PanelState.WaitingData;
        var reqMessage = new REQ_GetInitRankList();
        reqMessage.rankType = 4;
        NetworkController.instance.HttpAsyncCall(reqMessage, true, false, -1L, "rest/");
    }

    private void SetObjVisible(bool value)
    {
        // The list and the tip label are shown mutually exclusively.
        this.nomalObj.SetActive(value);
        this._tipLabel.gameObject.SetActive(!value);
    }

    public void OnReceiveServerRankList(RES_GetInitRankList msg)
    {
        this.SetPanelData(new object[]
        {
            msg
        });
    }

    public override void SetPanelData(params object[] params_)
    {
        base.SetPanelData(params_);
        // Expects params_[0] to be a RES_GetInitRankList whose firstList holds at least three
        // entries. A top slot whose userId is null keeps its previous content.
        var msg = (RES_GetInitRankList)params_[0];
        this._rankData = msg;
        if (_rankData.firstList[0].userId != null)
        {
            SettingPopup.DownloadPhoto(this._firstPlayerIcon, this._firstPhotoURL, _rankData.firstList[0].headUrl, _rankData.firstList[0].userNum);
            this._firstPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[0].userName, 5);
            var s = string.Format(Localization.Get("lb_leadboard_xiaohaobaoshi"), _rankData.firstList[0].rankValue);
            this._firstPlayerRank.text = s;
        }
        if (_rankData.firstList[1].userId != null)
        {
            SettingPopup.DownloadPhoto(this._secondPlayerIcon, this._secondPhotoURL, _rankData.firstList[1].headUrl, _rankData.firstList[1].userNum);
            this._secondPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[1].userName, 5);
            var s = string.Format(Localization.Get("lb_leadboard_xiaohaobaoshi"), _rankData.firstList[1].rankValue);
            this._secondPlayerRank.text = s;
        }
        if (_rankData.firstList[2].userId != null)
        {
            SettingPopup.DownloadPhoto(this._thirdPlayerIcon, this._thirdPhotoURL, _rankData.firstList[2].headUrl, _rankData.firstList[2].userNum);
            this._thirdPlayerName.text = SettingPopup.CutUotStr(_rankData.firstList[2].userName, 5);
            var s = string.Format(Localization.Get("lb_leadboard_xiaohaobaoshi"), _rankData.firstList[2].rankValue);
            this._thirdPlayerRank.text = s;
        }
        // Uses the same merge rule as SetItemsData; the last-page tail is reshaped further down
        // instead.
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
            dataLst.AddRange(msg.rankList);
        }
        if (dataLst.Count == msg.rankList.Count || msg.curPage < _topPage) _topPage = msg.curPage;

        currPage = msg.curPage;
        maxPage = msg.maxPage;

        // The player's value is stored in LPCommon as well as in _myRankValue.
        LPCommon.instance.consumeCoin = msg.myRankValue;
        this._myRankValue = LPCommon.instance.consumeCoin;
        // A zero or missing top value is replaced by 1 so the division below never divides by zero; 1 also
        // sends the estimate down the random branch.
        this._lastRankValue = dataLst.Count == 0 || dataLst[0].rankValue == 0 ? 1 : dataLst[0].rankValue;

        // The estimate is made only when the server gives no rank (myRank below 1) and none has
        // been estimated since the last clear.
        if (msg.myRank < 1 && this._localRank == -1)
        {
            // RANK_RANDOM is drawn once (0 to 499) and kept in LPCommon, so later estimates reuse
            // it while it is not -1.
            if (LPCommon.RANK_RANDOM == -1)
            {
                LPCommon.RANK_RANDOM = Random.Range(0, 500);
            }

            if (_lastRankValue > 1)
            {
                // The estimate is 100 + (registered users / top value) × max(top − own − 1, 0) +
                // RANK_RANDOM, using integer division. Example: 10000 users, top 500, own 100 and
                // random 30 give 100 + 20×399 + 30 = 8110.
                _localRank = 100 + (LPCommon.instance._key_registered_user_count / this._lastRankValue) * (_lastRankValue - this._myRankValue - 1 < 0 ? 0 : this._lastRankValue - this._myRankValue - 1) + LPCommon.RANK_RANDOM;
            }
            else
            {
                // Fallback: 100 plus a random integer from 0 up to, but not including, the
                // registered user count.
                _localRank = 100 + Random.Range(0, LPCommon.instance._key_registered_user_count);
            }

            // If the first response is already the last page, the tail is reshaped as in
            // SetItemsData. Rank 98 in the third-last slot overwrites the last two rows, rank 98
            // in the second-last slot overwrites one row and appends one, and otherwise two rows
            // are appended.
            if (currPage == maxPage)
            {
                if (dataLst.Count >= 3 && dataLst[dataLst.Count - 3].rank == 98)
                {
                    dataLst[dataLst.Count - 2] = new RankData();
                    var r1 = new RankData();
                    r1.headUrl = LPCommon.headUrl;
                    r1.userNum = LPCommon.instance.user._number;
                    r1.rank = this._localRank;
                    r1.rankValue = this._myRankValue;
                    dataLst[dataLst.Count - 1] = r1;
                }
                else if (dataLst.Count >= 2 && dataLst[dataLst.Count - 2].rank == 98)
                {
                    dataLst[dataLst.Count - 1] = new RankData();
                    var r1 = new RankData();
                    r1.headUrl = LPCommon.headUrl;
                    r1.userNum = LPCommon.instance.user._number;
                    r1.rank = this._localRank;
                    r1.rankValue = this._myRankValue;
                    dataLst.Add(r1);
                }
                else
                {
                    dataLst.Add(new RankData());
                    var r1 = new RankData();
                    r1.headUrl = LPCommon.headUrl;
                    r1.userNum = LPCommon.instance.user._number;
                    r1.rank = this._localRank;
                    r1.rankValue = this._myRankValue;
                    dataLst.Add(r1);
                }
            }
        }

        beforeCurrentIndex = msg.curPage;
        var count = dataLst.Count;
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
                scrollView.panel.clipOffset = new Vector2(0f, 0f);
                scrollView.transform.localPosition = _dragPanelPos;
                scrollView.panel.depth = _panel.depth + 1;
                scrollView.Init(dataLst.Count, delegate (LPUIListItem item, int index)
                {
                    var component = item as ConsumeCoinRankItem;

                    if (this.currPage < this.maxPage || this._localRank == -1)
                    {
                        component.SetInfo(this.dataLst[index]);
                    }
                    else if (index < this.dataLst.Count - 2)
                    {
                        component.SetInfo(this.dataLst[index]);
                    }
                    else if (index == this.dataLst.Count - 2)
                    {
                        component.showShengluehao();
                    }
                    else
                    {
                        component.SetInfo(this.dataLst[index]);
                    }
                }, null, true, 0f, 0f, null, null, null);
                scrollView.ResetPosition();
                if (!scrollView.enabled)
                {
                    scrollView.DisableSpring();
                }
            }
        }

        if (msg.myRank < 1)
        {
            // An estimate above 9999 is shown with a localized text instead of a number.
            var temp = _localRank > 9999 ? Localization.Get("lb_not_serverlist") : _localRank.ToString();
            myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), temp) + " " + Localization.Get("lb_quanfu_refreshtime");
        }
        else
        {
            myRankLabel.text = string.Format(Localization.Get("lb_wodepaiming"), msg.myRank) + " " + Localization.Get("lb_quanfu_refreshtime");
            var temp = 0;

            // Finds the index of the player's server rank; a match at index _pageCount or later is
            // scrolled to.
            for (int i = 0; i < dataLst.Count; i++)
            {
                if (dataLst[i].rank == _rankData.myRank)
                {
                    temp = i;
                    break;
                }
            }

            if (temp >= _pageCount)
            {
                GoToPosition(temp, 20f);
            }
        }

        myRankLabel.gameObject.SetActive(true);
    }

    private void GoToPosition(float index, float strength, System.Action next = null)
    {
        scrollView.DisableSpring();
        var localPosition = scrollView.transform.localPosition;
        // Centres the row in the panel: cellHeight × index + start y − half the panel height.
        // Example: 84 × 10 + 0 − 400/2 = 640.
        localPosition.y = (this._cellHeight * index) + this._dragPanelPos.y - scrollView.panel.height / 2f;
        // Within the last three rows, the target instead aligns the end of the list with the
        // bottom of the panel.
        if (index >= this.dataLst.Count - 3)
        {
            localPosition.y = this._cellHeight * this.dataLst.Count + this._dragPanelPos.y - scrollView.panel.height;
        }
        localPosition.x = Mathf.Round(localPosition.x);
        localPosition.y = Mathf.Round(localPosition.y);
        // SpringPanel animates to the rounded target. When it finishes, it refreshes the view's
        // position and then runs the optional callback.
        SpringPanel.Begin(scrollView.gameObject, localPosition, strength, delegate ()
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

    private IEnumerator _updateItem()
    {
        // Updates the item count first, waits one frame, then moves the view 2 units up.
        scrollView.UpdateItem(dataLst.Count, false);
        yield return null;
        scrollView.MoveRelative(new Vector3(0f, 2f, 0f));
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
            // Unavailable, Initialize and Already enable scrolling and hide the loading label.
            // WaitingData and any other state disable scrolling and show the label.
            switch (base._currState)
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

    public override void Clear()
    {
        // Resets data, paging, the estimate and the scroll view, and unloads unused assets. Unlike
        // ClearCurrentStage, it hides the own-rank label and disables the spring but leaves _dir
        // unchanged. beforeCurrentIndex and _topPage keep their values.
        base.Clear();
        if (dataLst != null)
        {
            dataLst.Clear();
        }
        this.myRankLabel.gameObject.SetActive(false);
        currPage = -1;
        maxPage = 1;
        _localRank = -1;
        // The scroll view is reset only while its panel still exists.
        if (scrollView.panel)
        {
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0f, 0f);
            scrollView.transform.localPosition = _dragPanelPos;
            scrollView.DisableSpring();
        }
        Resources.UnloadUnusedAssets();
    }

    public void ClearCurrentStage()
    {
        this.currPage = -1;
        this.maxPage = 1;
        // A _dir of 0 makes the next OnpageHandler call request page 0.
        this._dir = 0;
        this._localRank = -1;
        if (dataLst != null)
        {
            dataLst.Clear();
        }
        if (this.scrollView.panel)
        {
            this.scrollView.RemoveAll();
            this.scrollView.panel.clipOffset = new Vector2(0f, 0f);
            this.scrollView.transform.localPosition = this._dragPanelPos;
        }
        Resources.UnloadUnusedAssets();
    }
}
