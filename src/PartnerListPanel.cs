/*
 * Shows the signed-in user's friend ranking as a paged list in a scroll view. ReqData checks the
 * network and requests the next page through Onpage. Replies reach SetPanelData through
 * OnReceiveGetFriendList; it splices each page into dataLst at its page offset and either builds
 * the scroll view or refreshes its items. OnCheckPaging tells the scroll view when the last loaded
 * row is reached and more pages exist, and OnpageHandler then fetches currPage + 1. Heart and
 * delete replies update the matching dataLst entry and any visible item, and a delete refetches
 * the page that held the removed row.
 */
using UnityEngine;
using System.Collections;
using RENVIVIA;
using System.Collections.Generic;
using LitJson;

public class PartnerListPanel : BasePanel
    {
        /// <summary>
        /// Rows per server page; used to turn a page number into an index in dataLst and back.
        /// </summary>
        public const int PageCount = 30;

        /// <summary>
        /// Starts at 1 with currPage at 0, so the first request asks for page 1 and paging stays
        /// off until a reply sets both values.
        /// </summary>
        int maxPage = 1;

        public GameObject noNetworkObj;
        public GameObject nomalObj;
        public UILabel myGradeLabel;
        private Vector3 _dragPanelPos;
        public UIDragPanelWithPaging scrollView;
        private List<global::RES_GetFriendListData> dataLst;
        public UILabel loadingLabel;

        private int currPage;

        /// <summary>
        /// value must be the owning UIPanel, or the cast throws. Init must run before ReqData or
        /// SetPanelData, since it creates dataLst and saves the scroll start position that
        /// SetPanelData restores.
        /// </summary>
        public override void Init(object value)
        {
            base.Init(value);

            myGradeLabel.gameObject.SetActive(false);
            dataLst = new List<global::RES_GetFriendListData>();
            _dragPanelPos = scrollView.transform.localPosition;
            _panel = (UIPanel)value;
            scrollView.OnCheckPagingHandler = new UIDragPanelWithPaging.ActionPage(OnCheckPaging);
            scrollView.OnPagingHandler = new SpringPanel.OnFinished(OnpageHandler);
        }

        UIPanel _panel;

        /// <summary>
        /// mList holds the items the scroll view currently has. isFront decides whether the last or
        /// the first of them is checked. Example: 30 rows loaded, currPage 1 and maxPage 3; the
        /// check returns true only when the checked item has Index 29.
        /// </summary>
        bool OnCheckPaging()
        {
            int total = scrollView.mList.Count;

            int index = -1;
            if (scrollView.isFront)
            {
                index = scrollView.mList[total - 1].Index;
            }
            else
            {
                index = scrollView.mList[0].Index;
            }

            if (index == dataLst.Count - 1 && currPage < maxPage)
            {
                return true;
            }

            return false;
        }

        public override void ReqData()
        {
            base.ReqData();

            // With no network, the no-network view is shown and the state is set straight to
            // Already, so the loading label stays hidden and no request is sent.
            if (!NetworkProxy.isNetWorkReachable())
            {
                nomalObj.SetActive(false);
                noNetworkObj.SetActive(true);

                CurrState = Enum_PanelState.Already;
                return;
            }

            noNetworkObj.SetActive(false);
            nomalObj.SetActive(true);

            OnpageHandler();
        }


    public void OnRecommendBtnClick()
        {
            // During the tutorial, a click only advances the tutorial step; no sound plays and no
            // popup opens.
            if (TutorialManager.instance.isOnGoing)
            {
                TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_17);
                return;
            }

            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }
            if (LobbyUIControl.instance)
            {
                PopupManager.instance.ShowPopup<PartnerRecoPopup>();
            }

        }
        public void OnAddBtnClick()
        {
            if (TutorialManager.instance.isOnGoing)
            {
                TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_17);
                return;
            }

            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }
            if (LobbyUIControl.instance)
            {
                PopupManager.instance.ShowPopup<PartnerAddPopup>();
            }

        }

        public override void SetPanelData(params object[] params_)
        {
            base.SetPanelData(params_);

            RES_GetFriendList msg = (RES_GetFriendList)params_[0];

            // Pages are 1-based. Example: dataLst has 60 rows and page 2 arrives with 30; start =
            // min(30, 60) = 30, and needRemove = clamp(30, 0, 30) = 30, so rows 30 to 59 are
            // replaced. If page 3 arrives with 25 rows, start = 60 and needRemove = 0, so the rows
            // are appended. A page number beyond the loaded rows is also appended at the end.
            bool needUpdate = (msg.currPage <= currPage);

            int start = Mathf.Min((msg.currPage - 1) * PageCount, dataLst.Count);
            start = Mathf.Max(0, start);
            int needRemove = Mathf.Clamp(msg.lst.Count, 0, Mathf.Max(0, dataLst.Count - start));
            dataLst.RemoveRange(start, needRemove);
            dataLst.InsertRange(start, msg.lst);

            int count = dataLst.Count;

            // A scroll view that already has items is refreshed in place. Otherwise it is rebuilt
            // from its saved position, with a depth one above the owning panel.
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
                scrollView.Init(count, delegate (LPUIListItem item, int index)
                {
                    PartnerListItem partnerItem = item as PartnerListItem;
                    partnerItem.SetInfo(dataLst[index]);
                });

                scrollView.ResetPosition();
                // While WaitingData has scrolling disabled, the spring is also turned off.
                if (!scrollView.enabled)
                {
                    scrollView.DisableSpring();
                }
            }

            int myrank = msg.myRank;
            myGradeLabel.text = string.Format(Localization.Get("lb_wodepaiming"), myrank) + " " + Localization.Get("lb_friend_refreshtime");
            myGradeLabel.gameObject.SetActive(true);

            // These are set after the list is built; OnCheckPaging compares them on the next drag.
            maxPage = msg.maxPage;
            currPage = msg.currPage;

            // 更新LPCommon的好友数量，供Growthy统计
            if (LPCommon.instance.gameFirendsCount != msg.lstCount)
            {
                LPCommon.instance.gameFirendsCount = msg.lstCount;
                GrowthyController.SendUserInfo(true);
            }
        }

        public override void Clear()
        {
        base.Clear();

        // Resetting to 0 makes the next request ask for page 1 again.
        currPage = 0;
        myGradeLabel.gameObject.SetActive(false);
        dataLst.Clear();
        if (scrollView.panel)
        {
            scrollView.RemoveAll();
        }
    }

     /// <summary>
     /// page is 0-based and the request is 1-based: -1 means currPage is used, so currPage 2
     /// requests page 3, while page 0 requests page 1. With showWait false, the state is not
     /// changed, so the list stays scrollable.
     /// </summary>
     void Onpage(bool showWait = true, int page = -1)
        {
            if (showWait)
            {
                CurrState = Enum_PanelState.WaitingData;
            }

            REQ_GetFriendList msg = new REQ_GetFriendList();
            msg.userNo = LPCommon.instance.user._number;
            msg.currPage = (short)((page != -1 ? page : currPage) + 1);
            NetworkController.instance.HttpAsyncCall(msg, blockInput: true, silent: false);
        }


        void OnpageHandler()
        {
            Onpage(true, -1);
        }

    /// <summary>
    /// The new count is applied first; one frame later, the content is moved 2 units along y.
    /// </summary>
    IEnumerator _updateItem()
    {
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
            // The base setter runs first and stores the value in _currState. WaitingData and any
            // unlisted state disable scrolling and show the loading label. Unavailable, Initialize
            // and Already enable scrolling and hide it.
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

    public void OnRecieveAskForHeartMsg(RES_AskForHeart msg)
    {
        int count = dataLst.Count;
        for (int i = 0; i < count; i++)
        {
            // Only the first row with this friendNo is changed, and never the user's own row. The
            // visible item is found by its Index. isReqHeart is stored so that a later SetInfo on
            // a rebound item keeps the button disabled.
            if (dataLst[i].number.Equals(msg.friendNo) && !dataLst[i].number.Equals(LPCommon.instance.user._number))
            {
                int totalShow = scrollView.mList.Count;
                for (int h = 0; h < totalShow; h++)
                {
                    if (scrollView.mList[h].Index == i)
                    {
                        (scrollView.mList[h] as PartnerListItem).SetBtnState(false);
                        break;
                    }
                }
                dataLst[i].isReqHeart = true;
                break;
            }
        }
    }

    public void OnRecieveSendHeartMsg(RES_GiveHeart msg)
    {
        int count = dataLst.Count;
        for (int i = 0; i < count; i++)
        {
            // Same matching as for ask replies. isSendHeart is stored so that SetInfo keeps the
            // send button disabled when the item is rebound.
            if (dataLst[i].number.Equals(msg.friendNo) && !dataLst[i].number.Equals(LPCommon.instance.user._number))
            {
                int totalShow = scrollView.mList.Count;
                for (int h = 0; h < totalShow; h++)
                {
                    if (scrollView.mList[h].Index == i)
                    {
                        (scrollView.mList[h] as PartnerListItem).SetSendBtnState(false);
                        break;
                    }
                }
                dataLst[i].isSendHeart = true;

                break;
            }
        }
    }


    public void OnReceiveGetFriendList(RES_GetFriendList msg)
    {
        SetPanelData(new object[] { msg });
    }

    public void DeleteFriendOver(RES_V220_AddFriend msg)
    {
        int delIndex = -1;

        for (int j = 0; j < dataLst.Count; j++)
        {
            if (dataLst[j].number.Equals(msg.friendNo))
            {
                delIndex = j;
                break;
            }
        }

        if (delIndex != -1)
        {
            // The scroll view and dataLst drop the same index, so item indices stay aligned with
            // dataLst.
            scrollView.RemoveAt(delIndex);
            dataLst.RemoveAt(delIndex);

            // For delIndex 0 to 29 this gives page 0, and Onpage then requests page 1 without
            // showing the waiting state.
            var page = delIndex / PageCount;

            // The reply goes through SetPanelData. For delIndex 45, page 2 is requested, spliced
            // in at start 30, and currPage becomes 2.
            Onpage(false, page);
        }
    }
}
