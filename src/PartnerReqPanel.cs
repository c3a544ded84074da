/*
 * Shows incoming partner requests as a paged, scrolling list and sends accept or ignore requests
 * for one row or for all rows. PartnerReqPanel asks for pages of 30 rows and splices each response
 * into dataLst at that page's offset. It binds rows to PartnerReqListItem through the scroll
 * view's Init callback. Each item holds one request's number, name, icon URL and mid, loads its
 * photo while enabled, and sends the single-row operations. Add-friend responses either drop one
 * row and refetch its page or clear the whole view, while currPage and maxPage decide when
 * scrolling asks for more.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RENVIVIA;

/// <summary>
/// One row of the list; SetInfo must run before the photo and click handlers have any data to use.
/// </summary>
public class PartnerReqListItem : LPUIListItem
{
    public UILabel nameLabel
        ;
    /// <summary>
    /// Sent as friendNo for single-row operations; it holds the same value as friendID.
    /// </summary>
    public long itemNo { get; private set; }

    public UISprite photo;
    [SerializeField]
    UITexture _photoURL;

    public string friendSprite { get; private set; }

    public string friendName { get; private set; }

    public long friendID { get; private set; }
    public string friendMid { get; private set; }

    void OnDestroy()
    {
        nameLabel = null;
        photo = null;
        _photoURL = null;
        friendSprite = null;
        friendName = null;
        friendMid = null;
    }

    public void OnPassClick()
    {
        Logger.Log("LPCommon.instance. last level" + LPCommon.instance.lastLevel);
        // Players at level 1 or below only get a hint and no request is sent; the offline check
        // comes after this test.
        if (LPCommon.instance.lastLevel <= 1)
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_level_enough"));
        }
        else
        {
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }


            REQ_V220_AddFriend send = new REQ_V220_AddFriend();
            send.userNo = LPCommon.instance.user._number;
            // OnReceiveAddFriend treats type 0 like type 2, as a result for one row.
            send.operateType = 0;
            send.friendNo = itemNo;
            NetworkController.instance.HttpAsyncCall(send, true, false, -1, "rest/");

            // Reported as soon as the call is queued, not when the response arrives.
            GrowthyController.AcceptAddFriend(friendMid);
        }
    }

    public void OnIgnoreClick()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        REQ_V220_AddFriend send = new REQ_V220_AddFriend();
        send.userNo = LPCommon.instance.user._number;
        // Type 2 acts on this one request only, and unlike accepting it reports nothing to
        // GrowthyController.
        send.operateType = 2;
        send.friendNo = itemNo;
        NetworkController.instance.HttpAsyncCall(send, true, false, -1, "rest/");
    }
    public void SetInfo(RES_FriendReqListData data)
    {
        itemNo = data.number;
        // Only the label is shortened, through CutUotStr with 5; friendName keeps the full name
        // for the info popup.
        nameLabel.text = SettingPopup.CutUotStr(data.name, 5);
        friendName = data.name;
        friendID = data.number;
        friendSprite = data.iconUrl;
        friendMid = data.mid;
        // The old texture is dropped before the new download starts, so a reused row does not keep
        // the previous photo.
        SetDefaultTexture();
        DownloadPhoto();
    }
    public void OnFriendBtnClick()
    {
        LPCommonFriendInfo.OnInfoShow(friendSprite, friendName, friendID);
    }


    void OnDisable()
    {
        // Only in play mode, the photo is reset and the download keyed by this icon URL is
        // cancelled, so a row disabled mid-download drops it.
        if (Application.isPlaying)
        {
            SetDefaultTexture();
            if (string.IsNullOrEmpty(friendSprite)) return;

            if (DownLoadUrl.instance)
                DownLoadUrl.instance.CancelDownload(friendSprite, _photoURL);
        }
    }




    void OnEnable()
    {
        // Re-enabled rows restart the download that OnDisable cancelled.
        DownloadPhoto();
    }
    public void DownloadPhoto()
    {
        // Rows without an icon URL keep the default sprite.
        if (string.IsNullOrEmpty(friendSprite)) return;
        SettingPopup.DownloadPhoto(photo, _photoURL, friendSprite, friendID);
    }


    public void SetDefaultTexture()
    {
        // The downloaded texture is destroyed outright, with asset destruction allowed, and its
        // reference cleared; the photo sprite is then shown again as the fallback.
        if (!MUtilUnity.IsNullOrDestroyed(_photoURL.mainTexture))
        {
            Texture t = _photoURL.mainTexture;

            if (t)
            {
                Object.DestroyImmediate(t, true);
                _photoURL.mainTexture = null;
            }
        }

        if (photo)
        {
            photo.gameObject.SetActive(true);
        }
    }




}



public class PartnerReqPanel : BasePanel
{
    /// <summary>
    /// Rows per page, used to turn a 1-based page number into a dataLst offset: page 2 starts at
    /// index 30.
    /// </summary>
    public const int PageCount = 30;

    public GameObject noDataObj;
    public GameObject nomalObj;
    public GameObject passBtn;
    public GameObject ingnoreBtn;

    public UIDragPanelWithPaging scrollView;

    public UILabel noDataDesc;
    public UILabel loadingLabel;

    Vector3 _dragPanelPos;
    /// <summary>
    /// All loaded requests in server order; a scroll view row index maps straight to an index here.
    /// </summary>
    List<RES_FriendReqListData> dataLst;

    /// <summary>
    /// maxPage is taken from each response; currPage is the highest page applied so far and is 0
    /// before the first one.
    /// </summary>
    int maxPage = 1;
    int currPage;
    UIPanel _panel;


    override public void Init(object value)
    {
        base.Init(value);
        // Passing (false, false) hides the buttons, the list and the no-data object alike until
        // data arrives.
        SetObjVisible(false, false);

        dataLst = new List<RES_FriendReqListData>();
        _dragPanelPos = scrollView.transform.localPosition;


        // value must be a UIPanel, because its depth later places the scroll view one layer above
        // it.
        _panel = (UIPanel)value;

        scrollView.OnCheckPagingHandler = OnCheckPaging;




        scrollView.OnPagingHandler = OnpageHandler;
    }




    bool OnCheckPaging()
    {
        // Looks at the last visible row when scrolling toward the front and at the first
        // otherwise, and asks for another page only when that row is the last loaded one and
        // maxPage is not reached yet.
        int i = scrollView.mList.Count;
        int index = -1;
        if (scrollView.isFront)
        {
            index = scrollView.mList[i - 1].Index;
        }
        else
        {
            index = scrollView.mList[0].Index;
        }

        if (index == dataLst.Count - 1 && currPage < maxPage)
            return true;

        return false;
    }



    void OnpageHandler()
    {
        Onpage();
    }

    void Onpage(bool showWait = true, int page = -1)
    {
        // Through CurrState, WaitingData locks scrolling and shows the loading label.
        if (showWait)
            CurrState = Enum_PanelState.WaitingData;

        REQ_FriendRequestList send = new REQ_FriendRequestList();
        send.userNo = LPCommon.instance.user._number;

        // Page numbers sent are 1-based: with page -1 it asks for currPage + 1, so the first call
        // (currPage 0) asks for page 1, and an explicit 0-based page p asks for p + 1.
        send.currPage = (short)((page != -1 ? page : currPage) + 1);


        NetworkController.instance.HttpAsyncCall(send, true, false, -1, "rest/");
    }


    public override void ReqData()
    {
        base.ReqData();
        if (!NetworkProxy.isNetWorkReachable())
        {
            SetObjVisible(false, true);
            noDataDesc.text = Localization.Get("lb_haoyouqingqiumeiwang");
        }
        else
        {
            OnpageHandler();
        }
    }







    public void OnPassClick()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        REQ_V220_AddFriend send = new REQ_V220_AddFriend();
        send.userNo = LPCommon.instance.user._number;
        send.operateType = 1;//全通过
        send.friendNo = -1;
        NetworkController.instance.HttpAsyncCall(send, true, false, -1, "rest/");


        // Only requests already loaded into dataLst are reported; pages never fetched are not.
        for (int j = 0; j < dataLst.Count; j++)
        {
            GrowthyController.AcceptAddFriend(dataLst[j].mid);
        }
    }

    public void OnIgnoreClick()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }
        REQ_V220_AddFriend send = new REQ_V220_AddFriend();
        send.userNo = LPCommon.instance.user._number;
        // OnReceiveAddFriend clears the whole view for type 3, as it does for type 1.
        send.operateType = 3;
        send.friendNo = -1;
        NetworkController.instance.HttpAsyncCall(send, true, false, -1, "rest/");
    }


    public override void SetPanelData(params object[] params_)
    {
        base.SetPanelData(params_);

        var data = (RES_FriendRequestList)params_[0];

        // A response for a page at or below currPage counts as a refetch and leaves currPage
        // unchanged.
        bool isFirst = data.currPage <= currPage;

        // The page is spliced in place: with 45 rows loaded and 30 arriving for page 2, start is
        // 30 and len is min(30, 15) = 15, so rows 30 to 44 are replaced and the list grows to 60;
        // a refetch of page 1 with 59 rows loaded replaces rows 0 to 29.
        int start = Mathf.Min((data.currPage - 1) * PageCount, dataLst.Count);
        start = Mathf.Max(0, start);

        int len = Mathf.Clamp(data.lst.Count, 0, Mathf.Max(0, dataLst.Count - start));

        dataLst.RemoveRange(start, len);
        dataLst.InsertRange(start, data.lst);


        int count = dataLst.Count;

        if (count == 0)
        {
            SetObjVisible(false, true);
            noDataDesc.text = Localization.Get("lb_meiyouxinqingqiu");
        }
        else
        {
            SetObjVisible(true, true);
            // Existing rows are refreshed in place; only an empty scroll view is rebuilt from
            // scratch with its clip offset and position reset.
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

                // The callback binds each recycled item to dataLst by index, so dataLst must stay
                // in step with the view.
                scrollView.Init(dataLst.Count,
                    (LPUIListItem item, int index) =>
                    {
                        var buildHeroItem = item as PartnerReqListItem;
                        buildHeroItem.SetInfo(dataLst[index]);
                    }, null
                );

                scrollView.ResetPosition();
                if (!scrollView.enabled)
                {
                    scrollView.DisableSpring();
                }
            }
        }
        maxPage = data.maxPage;


        if (!isFirst)
            currPage = data.currPage;
    }

    IEnumerator _updateItem()
    {
        scrollView.UpdateItem(dataLst.Count);
        // Waits one frame after UpdateItem before nudging the view by 2 units.
        yield return null;
        scrollView.MoveRelative(new Vector3(0, 2, 0));
    }





    /// <summary>
    /// value drives the buttons and the list; noDataObj gets the opposite when reverse is true and
    /// the same value otherwise.
    /// </summary>
    void SetObjVisible(bool value, bool reverse = true)
    {
        ingnoreBtn.SetActive(value);
        passBtn.SetActive(value);
        nomalObj.SetActive(value);
        if (reverse)
        {
            noDataObj.SetActive(!value);
        }
        else
        {
            noDataObj.SetActive(value);
        }
    }

    public override void Clear()
    {
        base.Clear();

        dataLst.Clear();
        // With currPage back at 0, the next Onpage asks for page 1; maxPage keeps its value until
        // the next response.
        currPage = 0;
        SetObjVisible(false, false);

        if (scrollView.panel)
            scrollView.RemoveAll();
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
            // Switches on the state after the base setter has run: Unavailable, Initialize and
            // Already allow scrolling, while WaitingData and any other state lock it behind the
            // loading label.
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


    #region network event
    public void OnReceiveFriendRequestList(RES_FriendRequestList msg)
    {
        SetPanelData(msg);
    }
    public void OnReceiveAddFriend(RES_V220_AddFriend msg)
    {
        // Types 0 and 2 drop one row, 1 and 3 clear the view, and 4 changes nothing.
        switch (msg.operateType)
        {
            case 0:
            case 2:
                int index = -1;
                for (int i = 0; i < dataLst.Count; i++)
                {
                    if (dataLst[i].number.Equals(msg.friendNo))
                    {
                        index = i;
                        break;
                    }
                }

                // The row is found by friend number; when it is not loaded, nothing is removed or
                // refetched.
                if (index != -1)
                {
                    // Both are removed at the same index so that later rows keep matching dataLst.
                    scrollView.RemoveAt(index);
                    dataLst.RemoveAt(index);

                    // The page of the removed row is fetched again to fill the gap. Index 30 gives
                    // page 1; the request adds 1, so page 2 is asked for.
                    int page = index / PageCount;

                    // No wait state is set, so the list stays scrollable while the gap is
                    // refilled.
                    Onpage(false, page);
                }
                break;
            case 1:
            case 3:
                // Only the view and the visible objects change here; dataLst keeps its entries
                // until the next SetPanelData or Clear.
                scrollView.RemoveAll();
                SetObjVisible(false, true);

                noDataDesc.text = Localization.Get("lb_meiyouxinqingqiu");
                break;
            case 4:
                break;
        }
    }
    #endregion
}
