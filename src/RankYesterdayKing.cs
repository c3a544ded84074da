/*
 * Shows a paged, scrollable ranking of how often players were daily-level king. Init wires
 * OnCheckPaging and OnpageHandler into the drag panel: when the user drags to the first or last
 * loaded row, OnCheckPaging decides whether an earlier or later page exists and sets _dir, and
 * OnpageHandler puts the panel in WaitingData and sends the page request. OnReceiveServerRankList
 * hands the reply to SetPanelData, which merges the page into dataLst, widens the loaded page
 * window _curMinPage.._curMaxPage, and either refreshes the existing list items or builds the
 * list. Clear and ClearCurrentStage reset the paging state so the next reply is treated as the
 * first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

using RENVIVIA;
    public class RankYesterdayKing : BasePanel
    {
        #region 属性字段
        [SerializeField]
        UILabel loadingLabel;

        [SerializeField]
        GameObject nomalObj;

        [SerializeField]
        UILabel _tipLabel;

        [SerializeField]
        RankYesterdayKingItem _myItem;

        [SerializeField]
        UIDragPanelWithPaging scrollView;

		public const int PageCount = 30;

        /// <summary>
        /// Start position of the scroll view, saved in Init and restored whenever the list is
        /// rebuilt or cleared.
        /// </summary>
        private Vector3 _dragPanelPos; 
        /// <summary>
        /// 数据
        /// </summary>
        private RES_GetMasterRankList _rankData;

        /// <summary>
        /// 排行榜数据
        /// </summary>
        private List<DailyLevelKingRank> dataLst;

        /// <summary>
        /// 最大值
        /// </summary>
        private int maxPage = 1;

        /// <summary>
        /// 当前的页码 -1 为初始值
        /// </summary>
        private int currPage =-1;

        /// <summary>
        /// Page number of the previous reply, compared with each new curPage to choose whether rows
        /// replace, precede or follow dataLst; it starts at 0.
        /// </summary>
        private Int16 beforeCurrentIndex;

        UIPanel _panel;

        /// <summary>
        /// Lowest and highest page merged so far; requests ask for one page beyond them, e.g. with
        /// pages 2 and 3 loaded a downward drag asks for 4 and an upward one for 1.
        /// </summary>
        private int _curMinPage;
        private int _curMaxPage;
        private int _pageCount = 4;
        private float _cellHeight = 122;
        /// <summary>
        /// 1 asks for the next page, -1 for the previous one, 0 for the initial page 0.
        /// </summary>
        private int _dir = 0;
        #endregion


        /// <summary>
        /// Must run before ReqData, since it creates dataLst and installs the paging callbacks;
        /// panel has to be a UIPanel, whose depth is later used to put the scroll panel above it.
        /// </summary>
        public override void Init(object panel)
        {
            base.Init(panel);
            currPage = -1;
            dataLst = new List<DailyLevelKingRank>();

            _dragPanelPos = scrollView.transform.localPosition;
            _panel = (UIPanel)panel;

            scrollView.OnCheckPagingHandler = OnCheckPaging;
            scrollView.OnPagingHandler = OnpageHandler;
        }
        /// <summary>
        /// 刷新我的数据
        /// </summary>
        /// <param name="mydata"></param>
        public void SetMyData(DailyLevelKingRank mydata)
        {
            _myItem.SetInfo(mydata, false);
        }
        /// <summary>
        /// The edge row is the last item when _constraintTemp.y is negative and the first
        /// otherwise; its Index is compared with the bounds of dataLst, so mList must not be empty
        /// here.
        /// </summary>
        bool OnCheckPaging()
        {
            var count = scrollView.mList.Count;
            var last = -1;
            if (scrollView._constraintTemp.y < 0f)
            {
                last = scrollView.mList[count - 1].Index;

            }
            else
            {
                last = scrollView.mList[0].Index;

            }

            #region up
            // At the end of the loaded rows a page is requested only if the server reports more,
            // e.g. maxPage 5 and _curMaxPage 3 sets _dir 1 and returns true.
            if (last == dataLst.Count - 1)
            {
                if (_curMaxPage < maxPage)
                {
                    _dir = 1;
                    return true;
                }
            }
            #endregion
            #region down
            else if (last == 0)
            {
                // At the top a previous page exists only while the lowest loaded page is above 1.
                if (_curMinPage > 1)
                {
                    _dir = -1;
                    return true;
                }
            }
            #endregion

            return false;
        }
        void OnpageHandler()
        {
            // WaitingData disables scrolling and shows the loading label while the request is out.
            CurrState = Enum_PanelState.WaitingData;
            var msg = new REQ_GetDailyLevelKingRankList();
            if (_dir == 1)
            {
                msg.curPage = (Int16)(_curMaxPage + 1);
            }
            else if (_dir == -1)
            {
                msg.curPage = (Int16)(_curMinPage - 1);
            }
            else if (_dir == 0)
            {
                // _dir is 0 after Init, Clear or ClearCurrentStage, so the first request always
                // asks for page 0.
                msg.curPage = 0;
            }
            NetworkController.instance.HttpAsyncCall(msg, true, false, -1, "rest/");

        }
        public override void ReqData()
        {
            base.ReqData();
            // Offline, the tip replaces the list and no request is sent.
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
        void SetObjVisible(bool value)
        {
            nomalObj.SetActive(value);
            // The list content and the tip label are never shown together.
            _tipLabel.gameObject.SetActive(!value);
        }
        public void OnReceiveServerRankList(RES_GetDailyLevelKingRankList msg)
        {
            SetPanelData(msg);
        }
        public override void SetPanelData(params object[] params_)
        {
            base.SetPanelData(params_);
            // params_[0] must be a RES_GetDailyLevelKingRankList.
            var msg = (RES_GetDailyLevelKingRankList)params_[0];
            var prevPage = currPage;
            currPage = msg.curPage;
            maxPage = msg.maxPage;

            // A reply for the same page as before replaces the rows (the first load of page 0
            // matches the initial 0), a lower page is inserted in front, and a higher one is
            // appended, e.g. with page 2 loaded a reply for page 1 goes to index 0.
            if (beforeCurrentIndex == msg.curPage)
            {
                dataLst = msg.rankList;
            }
            ///向上滚动加载的
            else if (beforeCurrentIndex > msg.curPage) /// 上拉加载多一页
            {
                dataLst.InsertRange(0, msg.rankList);
            }
            ///向下滚动加载的
            else                              /// 下拉加载多一页
            {
                dataLst.AddRange(msg.rankList);
            }
            beforeCurrentIndex = msg.curPage;

            #region maxPage/minPage

            // prevPage is the page before this reply, so this branch runs on the first reply.
            if (prevPage == -1)
            {
                _curMinPage = msg.curPage;
                _curMaxPage = msg.curPage;
            }
            else
            {
                // Later replies only widen the window, so pages 2 then 1 give _curMinPage 1 and
                // _curMaxPage 2.
                if (msg.curPage <= _curMinPage)
                {
                    _curMinPage = msg.curPage;
                }
                if (msg.curPage >= _curMaxPage)
                {
                    _curMaxPage = msg.curPage;
                }
            }
            #endregion
            var lstCount = dataLst.Count;
            
            // No rows at all shows the "lb_00017" tip instead of the list.
            if (lstCount == 0)
            {
                SetObjVisible(false);
                _tipLabel.text = Localization.Get("lb_00017");
            }
            else
            {
                SetObjVisible(true);
                // With items already built only their count is refreshed; otherwise the list is
                // built from scratch.
                if (scrollView.mList.Count > 0)
                {
                    // Coroutines cannot run on an inactive object, so the refresh is skipped while
                    // hidden.
                    if(this.gameObject.activeSelf)
                    {
                        StopCoroutine(_updateItem());
                        StartCoroutine(_updateItem());
                    }
                }
                else
                {
                    // Rebuilding clears old items, resets the clip offset and position, places the
                    // scroll panel one depth above the owning panel, then creates the items.
                    scrollView.RemoveAll();
                    scrollView.panel.clipOffset = new Vector2(0f, 0f);
                    scrollView.transform.localPosition = _dragPanelPos;

                    scrollView.panel.depth = _panel.depth + 1;
                    scrollView.Init(dataLst.Count, (item, index) =>
                    {

                        // Each item must be a RankYesterdayKingItem and is filled by index from
                        // dataLst, so dataLst must still cover that index when the callback runs.
                        RankYesterdayKingItem e = item as RankYesterdayKingItem;
                        e.SetInfo(dataLst[index]);


                    });
                    scrollView.ResetPosition();
                    scrollView.panel.clipOffset = new Vector2(0f, 0f);
                    scrollView.transform.localPosition = Vector3.zero;
                    // While the scroll view is disabled (WaitingData) its spring is stopped.
                    if (!scrollView.enabled)
                    {
                        scrollView.DisableSpring();
                    }
                }
            }
        }

        /// <summary>
        ///  跳转到某段
        /// </summary>
        /// <param name="index">第几段</param>
        void GoToPosition(float index, float strength, Action next = null)
        {
            // The target y is _cellHeight times index plus the saved start y, rounded, e.g. index
            // 3 with a start y of 0 gives 366; after the spring finishes the current position is
            // updated and next runs once.
            scrollView.DisableSpring();

            Vector3 constraint = scrollView.transform.localPosition;
            constraint.y = _cellHeight * index + _dragPanelPos.y;
            constraint.x = Mathf.Round(constraint.x);
            constraint.y = Mathf.Round(constraint.y);

            SpringPanel.Begin(scrollView.gameObject, constraint, strength, () =>
            {
               
                UpdatePosition();
                if (next != null)
                    next();
                next = null;
            });
        }

        private void UpdatePosition()
        {
            scrollView.UpdateCurrentPosition();
        }
        IEnumerator _updateItem()
        {
            // Updates the item count without resetting, waits one frame, then moves the panel 2
            // units on y.
            scrollView.UpdateItem(dataLst.Count, false);
            yield return null;
            scrollView.MoveRelative(new Vector3(0, 2, 0));
        }

        public override Enum_PanelState CurrState
        {

            get { return base.CurrState; }
            set
            {
                // Only WaitingData and unlisted states disable scrolling and show the loading
                // label; every other state does the reverse.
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

        public override void Clear()
        {
            // Resets paging to the state Init leaves, with currPage -1 and maxPage 1, so the next
            // reply counts as the first; items are removed only when the scroll panel exists.
            base.Clear();
            StopCoroutine(_updateItem());
            if (dataLst != null)
            {
                dataLst.Clear();
            }
            currPage = -1;
            maxPage = 1;
            _curMaxPage = 0;
            _curMinPage = 0;
            _dir = 0;

            if(scrollView.panel)
            {
                scrollView.RemoveAll();
                scrollView.panel.clipOffset = new Vector2(0f, 0f);
                scrollView.transform.localPosition = _dragPanelPos;
            }

        }

        public void ClearCurrentStage()
        {
            // The paging values are reset even when there are no rows, but the list is only
            // cleared when dataLst holds rows.
            currPage = -1;
            maxPage = 1;
            _curMaxPage = 0;
            _curMinPage = 0;
            _dir = 0;
            if(dataLst==null||dataLst.Count==0)
                return;
            dataLst.Clear();
            if (scrollView.panel)
            {
                scrollView.RemoveAll();
                scrollView.panel.clipOffset = new Vector2(0f, 0f);
                scrollView.transform.localPosition = _dragPanelPos;
            }

        }

        public void OnFirstPlayerBtnClick()
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) { return; }
            // _rankData is not assigned in this class: without it there is no first player to show.
            if (_rankData == null || _rankData.firstPlayerMid == null) return;
            LPCommonFriendInfo.OnInfoShow(_rankData.firstPlayerHeadIcon, _rankData.firstPlayerName, _rankData.firstPlayerID);
        }
    }
