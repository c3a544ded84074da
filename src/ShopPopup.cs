/*
 * Drives the shop popup, which has four tabs: gift packs (1), hearts (2), rubies (3) and items
 * (4). Show or a tab button sets the tab, ResetButtonState swaps the highlighted buttons, and
 * ResetView shows the matching container and sends that tab's network request. The responses come
 * back through SetGiftView, SetHeartView, SetRubyInfo and ShowItemListView, which fill the labels
 * and cache heartDataList, priceList and rubyGoodsList. The purchase handlers read from those
 * caches by slot index, so the matching response must arrive before a buy click works. Closing
 * resets the tab to 0 and may hand off to the tutorial stage scroll.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Spine.Unity;
using UnityEngine;
using RENVIVIA;
using Debug = UnityEngine.Debug;

public class ShopPopup : LPCommonPopup
{
    #region 自定义拓展
    
    /// <summary>
    /// Spine animation at the top of the popup: the one-shot intro named by _topAniName, then
    /// _topLoopAniName looping.
    /// </summary>
    [SerializeField] private SkeletonAnimation _topAni;
    [SerializeField, SpineAnimation] private string _topAniName;
    [SpineAnimation] [SerializeField] private string _topLoopAniName;
    
    [SerializeField] private GameObject _giftContainer; // 礼包界面
    [SerializeField] private GameObject _heartContainer; // 爱心界面
    [SerializeField] private GameObject _rubyContainer; // 钻石界面
    [SerializeField] private GameObject _itemContainer; // 道具界面
    /// <summary>
    /// List of item rows for tab 4. ShowItemListView rebuilds or re-shows it.
    /// </summary>
    public UIDraggablePanel2 _itemDragPanel; // 拖曳列表
    [SerializeField] private GameObject _giftButton; // 礼包商品按钮
    [SerializeField] private GameObject _giftButtonH;
    [SerializeField] private GameObject _heartButton; // 爱心商品按钮
    [SerializeField] private GameObject _heartButtonH;
    [SerializeField] private GameObject _rubyButton; // 钻石商品按钮
    [SerializeField] private GameObject _rubyButtonH;
    [SerializeField] private GameObject _itemButton; // 道具商品按钮
    [SerializeField] private GameObject _itemButtonH;
    /// <summary>
    /// Parent objects of the two heart buy buttons. OnBuyHeartButtonClicked compares the clicked
    /// button's grandparent with entry 0 to tell the two products apart.
    /// </summary>
    [SerializeField] private GameObject[] _heartBuyObjs;
    [SerializeField] private UILabel[] _saleHeartPriceOld;
    [SerializeField] private UILabel[] _saleHeartPriceNow;
    [SerializeField] private UILabel[] _nosaleHeartPrice;
    [SerializeField] private GameObject[] _normalHeartNoSale;
    [SerializeField] private GameObject[] _normalHeartSale;
    // 界面左下角购买的信息
    [SerializeField] private GameObject[] leftBuyInfoObjs;

    [SerializeField] private GameObject[] _rubyItemContainers;
    [SerializeField] private UILabel[] _rubyItemRubyCount;
    [SerializeField] private UILabel[] _rubyItemRubyPrice;
    [SerializeField] private GameObject _rubyLoadingLabel;
    [SerializeField] private UIButton _firstRechargeButton;// 首充按钮
    [SerializeField] private UILabel _firstRechargeLabel;// 首充按钮信息
    [SerializeField] private UIButton _bigGiftButton;// 大礼包按钮
    [SerializeField] private UILabel _bigGiftLabel;// 大礼包
    [SerializeField] private GameObject _firstChaKanSprite;// 查看按钮
    [SerializeField] private GameObject _firstLingquSprite;// 领取按钮
    [SerializeField] private GameObject _bigChaKanSprite;// 查看按钮
    [SerializeField] private GameObject _bigLingquSprite;// 领取按钮
    [SerializeField] private UIPanel _blockPanel;

    [SerializeField] private GameObject _firstPaymentItem; // 首充项
    [SerializeField] private GameObject _monthCardItem; // 月卡项

    /// <summary>
    /// Local position of the drag panel, captured in Start. It is restored on every rebuild so the
    /// list never opens scrolled.
    /// </summary>
    private Vector3 _dragPanelPos;
    /// <summary>
    /// When true, the next ShowItemListView clears and rebuilds the rows instead of just re-showing
    /// them. Show and the empty-cache request in ResetView set it.
    /// </summary>
    public bool _isInitDragPanel;
    #endregion

    /// <summary>
    /// 1 gift, 2 heart, 3 ruby, 4 item. 0 after the popup is closed, so that no tab counts as
    /// current on the next Show.
    /// </summary>
    private int _viewState; // 当前商店图片的界面

    #region 爱心变量
    /// <summary>
    /// Local heart data with heartType 1, sorted by ascending value. Index 0 and index 1 back the
    /// two heart buy buttons.
    /// </summary>
    private List<HeartGoodsData> heartDataList = new List<HeartGoodsData>();
    /// <summary>
    /// Sale prices from the server, added in the same index order as the heart rows. The buy
    /// handler charges priceList[0] or priceList[1].
    /// </summary>
    private List<int> priceList = new List<int>();
    private string heartSaleEventId;
    private string timebaseHeartEventId;

    private bool canRefill; // 体力是否可以补充
    #endregion

    #region 钻石变量
    /// <summary>
    /// Ruby products from the server. Count greater than 0 means loaded, and ResetView then skips
    /// the request on later visits to tab 3.
    /// </summary>
    private List<RUBYGOODS> rubyGoodsList = new List<RUBYGOODS>();
    #endregion

    /// <summary>
    /// Set in ShowPopup when the tutorial is at step Outside_11. On close it triggers
    /// CheckMoveLevel.
    /// </summary>
    private bool checkMoveNextAfterClose;

    private bool _needHideBottom = false; // >=1.6.4新手阶段（5-5第一次挑战）锁住下方四个按钮

    private int preTopDepth;

    /// <summary>
    /// Read-only view of the current tab, used by Show to decide whether an already open popup
    /// needs to switch tabs.
    /// </summary>
    public int viewState
    {
        get
        {
            return _viewState;
        }
    }

    /// <summary>
    /// Resets the skeleton and plays the intro once on track 0. The Complete handler then calls
    /// ShowSpineLoopAni, which replaces it with the looping animation on the same track.
    /// </summary>
    public void ShowSpineAni()
    {
        _topAni.skeleton.SetToSetupPose();
        var topState = _topAni.state; 
        topState.ClearTracks();
        topState.SetAnimation(0, _topAniName,false);
        topState.Complete += delegate(Spine.AnimationState state,int trackIndex,int loopCount)
        {
            ShowSpineLoopAni();
        };
    }

    private void ShowSpineLoopAni()
    {
        _topAni.skeleton.SetToSetupPose();
        var topState = _topAni.state; 
        topState.ClearTracks();
        topState.SetAnimation(0,_topLoopAniName,true);

    }

    /// <summary>
    /// Entry point for opening the shop on a tab. If the popup is already open, it only switches
    /// tabs when the requested one differs and sends no request. Otherwise it requests the shop
    /// item list, marks the item list for rebuild, sets the popup's y to 15, and opens it through
    /// the matching show method. Opening on tab 2 also advances the tutorial when the open
    /// completes. Any value outside 1–4 selects no tab and skips PopupManager.ShowPopup, but the
    /// animation and top highlight still run.
    /// </summary>
    public static ShopPopup Show(int viewState, bool needHideBottom = false)
    {
        var popup = PopupManager.instance.GetPopup<ShopPopup>();
        popup.needHideBottom = needHideBottom;

        // 显示时自动更新一次协议！
        if (PopupManager.instance.IsPopupShown(popup))
        {
            if(popup.viewState != viewState)
            {
                popup.ChangeViewState(viewState);
            }
            return popup;
        }

        var req = new REQ_ShopItemsList()
        {
            userNo = LPCommon.instance.user._number, 
            stype = 1,
            showType = 10
        };
        NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false);

        // Forces the next ShowItemListView to rebuild, because the list request above refreshes
        // the shared item cache.
        popup._isInitDragPanel = true;
        popup._popup.transform.localPosition = new Vector3(popup._popup.transform.localPosition.x, 15,
            popup._popup.transform.localPosition.z);

        if (viewState == 1)
        {
            // _viewState was set to 0 when the popup was last closed, so the show method's
            // same-tab guard does not skip here. It still returns early when offline.
            popup.showGift();
            PopupManager.instance.ShowPopup(popup, null);
        }
        else if (viewState == 2)
        {
            popup.showHeart();
            PopupManager.instance.ShowPopup(popup, () =>
            {
                TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_11);
            });
        }
        else if (viewState == 3)
        {
            popup.showRuby();
            PopupManager.instance.ShowPopup(popup, null);
        }
        else if (viewState == 4)
        {
            popup.showItem();
            PopupManager.instance.ShowPopup(popup, null);
        }
        popup.ShowSpineAni();
        popup.ShowTopPanel();

        return popup;
    }

    /// <summary>
    /// Captures the drag panel position before any scrolling changes it, and loads the channel list
    /// used by IsCurrentChannelLimit.
    /// </summary>
    void Start()
    {
        _dragPanelPos = _itemDragPanel.transform.localPosition;
        // 加载地区限制数据
        LoadChannelData();
    }

    public override void OnDestroy()
    {
        // Base cleanup runs first, then the popup drops its scene references and data lists.
        base.OnDestroy();

        _giftContainer = null;
        _heartContainer = null;
        _rubyContainer = null;
        _giftButton = null;
        _giftButtonH = null;
        _heartButton = null;
        _heartButtonH = null;
        _rubyButton = null;
        _rubyButtonH = null;
        _itemContainer = null;
        _itemDragPanel = null;
        _itemButton = null;
        _itemButtonH = null;
        _heartBuyObjs = null;
        _saleHeartPriceOld = null;
        _saleHeartPriceNow = null;
        _nosaleHeartPrice = null;
        _normalHeartNoSale = null;
        _normalHeartSale = null;
        _rubyItemContainers = null;
        _rubyItemRubyCount = null;
        _rubyItemRubyPrice = null;
        heartDataList = null;
        priceList = null;
        rubyGoodsList = null;
        _blockPanel = null; 
    }

    /// <summary>
    /// When true, ResetButtonState hides all eight tab buttons so the player cannot switch tabs.
    /// Show sets it on every call.
    /// </summary>
    public bool needHideBottom
    {
        get
        {
            return _needHideBottom;
        }
        set
        {
            _needHideBottom = value;
        }
    }

    /// <summary>
    /// For the current tab, hides the plain button and shows its highlighted "H" copy, and shows
    /// plain buttons for the other three tabs. needHideBottom takes priority and hides all eight.
    /// ResetView always runs afterwards, so every call here also refreshes the tab content and may
    /// send a request.
    /// </summary>
    private void ResetButtonState()
    {
        if (needHideBottom)
        {
            _giftButton.SetActive(false);
            _giftButtonH.SetActive(false);
            _heartButton.SetActive(false);
            _heartButtonH.SetActive(false);
            _rubyButton.SetActive(false);
            _rubyButtonH.SetActive(false);
            _itemButton.SetActive(false);
            _itemButtonH.SetActive(false);
        }
        else if (_viewState == 1)
        {
            _giftButton.SetActive(false);
            _giftButtonH.SetActive(true);
            _heartButton.SetActive(true);
            _heartButtonH.SetActive(false);
            _rubyButton.SetActive(true);
            _rubyButtonH.SetActive(false);
            _itemButton.SetActive(true);
            _itemButtonH.SetActive(false);
        }
        else if(_viewState == 2)
        {
            _giftButton.SetActive(true);
            _giftButtonH.SetActive(false);
            _heartButton.SetActive(false);
            _heartButtonH.SetActive(true);
            _rubyButton.SetActive(true);
            _rubyButtonH.SetActive(false);
            _itemButton.SetActive(true);
            _itemButtonH.SetActive(false);
        }
        else if(_viewState == 3)
        {
            _giftButton.SetActive(true);
            _giftButtonH.SetActive(false);
            _heartButton.SetActive(true);
            _heartButtonH.SetActive(false);
            _rubyButton.SetActive(false);
            _rubyButtonH.SetActive(true);
            _itemButton.SetActive(true);
            _itemButtonH.SetActive(false);
        }
        else if (_viewState == 4)
        {
            _giftButton.SetActive(true);
            _giftButtonH.SetActive(false);
            _heartButton.SetActive(true);
            _heartButtonH.SetActive(false);
            _rubyButton.SetActive(true);
            _rubyButtonH.SetActive(false);
            _itemButton.SetActive(false);
            _itemButtonH.SetActive(true);
        }

        ResetView();
    }
    
    public GameObject GetShopItemContainer
    {
        get { return _itemContainer; }
    }

    /// <summary>
    /// Shows only the current tab's container and loads its data. Gift and heart tabs request fresh
    /// data on every visit. Rubies are requested only while rubyGoodsList is empty, with a loading
    /// label until SetRubyInfo arrives. Items are requested only when the shared cache is empty;
    /// otherwise the rows are built from the cache at once. With _viewState 0 no container changes.
    /// </summary>
    private void ResetView()
    {
        var now = TimeManager.instance.GetLocalDateTime();
        
        if(_viewState == 1)
        {
            _giftContainer.SetActive(true);
            _heartContainer.SetActive(false);
            _rubyContainer.SetActive(false);
            _itemContainer.SetActive(false);
            
            REQ_ShopPackages req = new REQ_ShopPackages();
            req.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false);
        }
        else if(_viewState == 2)
        {
            _giftContainer.SetActive(false);
            _heartContainer.SetActive(true);
            _rubyContainer.SetActive(false);
            _itemContainer.SetActive(false);
            
            REQ_V190_HeartGoodsList req = new REQ_V190_HeartGoodsList();
            req.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false);
        }
        else if(_viewState == 3)
        {
            _giftContainer.SetActive(false);
            _heartContainer.SetActive(false);
            _rubyContainer.SetActive(true);
            _itemContainer.SetActive(false);
            
            if(rubyGoodsList.Count > 0) return;

            REQ_GetRubyGoodsList reqRuby = new REQ_GetRubyGoodsList();
            reqRuby.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(reqRuby, blockInput: true, silent: false);

            _rubyLoadingLabel.SetActive(true);
        }
        else if (_viewState == 4)
        {
            _giftContainer.SetActive(false);
            _heartContainer.SetActive(false);
            _rubyContainer.SetActive(false);
            _itemContainer.SetActive(true);
            
            if (LPCommon.instance._shopListItems.Count == 0)
            {
                // Clears stale rows before the request. The response is expected to call
                // ShowItemListView, which rebuilds because _isInitDragPanel is set.
                _itemDragPanel.RemoveAll();

                var req = new REQ_ShopItemsList()
                {
                    userNo = LPCommon.instance.user._number,
                    stype = 1,
                    showType = 9
                };
                NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false);
                _isInitDragPanel = true;

            }
            else
            {
                ShowItemListView();
            }
        }
    }

    /// <summary>
    /// Lays items out three per row, rounding up. For example, 7 items give 7/3 = 2 rows, and the
    /// remainder 1 adds a third. 6 items give 2 rows, and 0 items give 0 rows. A rebuild resets the
    /// clip offset and position, puts the list one depth above the popup panel and the block panel
    /// one above that, then clears the flag. Later calls only reactivate the panel and reset its
    /// scroll.
    /// </summary>
    public void ShowItemListView()
    {
        if (_isInitDragPanel)
        {
            int count = LPCommon.instance._shopListItems.Count;
           
            _itemDragPanel.RemoveAll();
            _itemDragPanel.panel.clipOffset = new Vector2(0,0);
            _itemDragPanel.transform.localPosition = _dragPanelPos;

            _itemDragPanel.panel.depth = this.panel.depth + 1;
            _blockPanel.depth = panel.depth + 2;
            
            int rowCount = count / 3;
            int y = count % 3;

            if (y != 0)
            {
                rowCount += 1;
            }
            _itemDragPanel.Init(rowCount, delegate(LPUIListItem item, int index)
            {
                // Guards the row callback so indexes outside 0..rowCount-1 are ignored. Each row
                // then fills its own three slots through SetRow.
                if (index >= 0 && rowCount > index)
                {
                    ShopItemListRow row = (ShopItemListRow) item;
                    row.SetRow(index);
                }
            });

            _itemDragPanel.ResetPosition();
            _isInitDragPanel = false;
        }
        else
        {
            if (!_itemDragPanel.gameObject.activeSelf)
            {
                _itemDragPanel.gameObject.SetActive(true);
            }
                
            _itemDragPanel.ResetPosition();
        }
    }

    private void OnDragItemPanelPosUpdate()
    {
    }
    #region 按钮
    /// <summary>
    /// Sets the tab without the offline and same-tab checks used by the show methods, so it always
    /// refreshes the buttons and reloads data.
    /// </summary>
    public void ChangeViewState(int state)
    {
        _viewState = state;

        ResetButtonState();
    }
    #region 爱心
    /// <summary>
    /// Stores both event ids for later purchases, then fills the heart slots. Local heart entries
    /// with type 1 are sorted by value. A non-empty sale event id switches to the sale layout,
    /// which shows the local price struck against the server sale price. For each slot i, the
    /// method looks for the server entry whose id matches heartDataList[i], falling back to the
    /// entry at i. It then records that entry's sale price and remaining buy count. The label
    /// arrays and heartDataList must have at least as many entries as the server list.
    /// </summary>
    public void SetHeartView(RES_V190_HeartGoodsList info)
    {
        heartDataList.Clear();
        priceList.Clear();
        timebaseHeartEventId = info.timebaseHeartEventId;
        heartSaleEventId = info.heartSaleEventId;
        
        // In this branch both heart layouts are hidden and the lists stay empty.
        if (canRefill)
        {
            SetObjActive(_normalHeartNoSale, false);
            SetObjActive(_normalHeartSale, false);
        }
        else
        {
            // 用到的2个爱心
            HeartGoodsData data = null;
            foreach (var k in LPCommon.instance._dictHeartData.Keys)
            {
                data = LPCommon.instance._dictHeartData[k];
                
                if (data.heartType == 1)
                {
                    heartDataList.Add(data);
                }
            } 
            
            heartDataList.Sort((d1, d2) =>
            {
                if (d1.value < d2.value) return -1;
                if (d1.value > d2.value) return 1;
                return 0;
            });    
            
            // 爱心活动
            bool isOpenEvent = !String.IsNullOrEmpty(info.heartSaleEventId);
            if (isOpenEvent)
            {
                // 是活动时段
                SetObjActive(_normalHeartNoSale, false);
                SetObjActive(_normalHeartSale, true);
            }
            else
            {
                // 不是活动时段
                SetObjActive(_normalHeartNoSale, true);
                SetObjActive(_normalHeartSale, false);
            }

            for (int i = 0; i < info.heartGoodsList.Count; i++)
            {
                var serverInfo = info.heartGoodsList[i];
                foreach (var x in info.heartGoodsList)
                {
                    if (x.id == heartDataList[i].id)
                    {
                        serverInfo = x;
                        break;
                    }
                }

                if (serverInfo == null)
                {
                    Logger.Log("SetNormalGoods : Can't find goods.");
                    return;
                }
                if (isOpenEvent)
                {
                    _saleHeartPriceOld[i].text = heartDataList[i].price.ToString();
                    _saleHeartPriceNow[i].text = serverInfo.salePrice.ToString();
                }
                else
                {
                    _nosaleHeartPrice[i].text = serverInfo.salePrice.ToString();
                }

                priceList.Add(serverInfo.salePrice);
                SetLeftInfoObjState(i, serverInfo.leftUseNum);
            }
            
        }
    }

    private void SetObjActive(GameObject[] objs, bool active = true)
    {
        for (int i = 0; i < objs.Length; i++)
            objs[i].SetActive(active);
    }

    /// <summary>
    /// A negative leftNum means the product has no limit, so its info object is hidden. 0 or more
    /// shows the object and writes the count, for example 2 becomes "2".
    /// </summary>
    private void SetLeftInfoObjState(int index, int leftNum)
    {
        bool isLimited = leftNum >= 0;
        leftBuyInfoObjs[index].SetActive(isLimited);
        if (isLimited)
        {
            leftBuyInfoObjs[index].transform.Find("leftLabelNum").GetComponent<UILabel>().text = leftNum.ToString();
        }
    }

    /// <summary>
    /// Finds the child named "Buy_button" in the sale or no-sale layout for the given slot and
    /// enables it or disables it.
    /// </summary>
    private void SetBuyButtonState(bool isEvent, int index, bool canBuy)
    {
        if (isEvent)
        {
            _normalHeartSale[index].transform.Find("Buy_button").GetComponent<UIButton>().isEnabled = canBuy;
        }
        else
        {
            _normalHeartNoSale[index].transform.Find("Buy_button").GetComponent<UIButton>().isEnabled = canBuy;
        }
    }

    #endregion
    #region 钻石
    public bool isExitRubyGoodsList()
    {
        return rubyGoodsList.Count > 0;
    }
    /// <summary>
    /// Replaces the cached list with the response's list and fills up to five fixed slots. Slots
    /// past the list length are hidden. The count label shows base plus bonus, where base is
    /// nGoodsAmount minus nBonusItemCount. For example, amount 120 with bonus 20 shows "100+20",
    /// and bonus 0 shows just "120". The price is formatted with a leading ￥.
    /// </summary>
    public void SetRubyInfo(RES_GetRubyGoodsList info)
    {
        _rubyLoadingLabel.SetActive(false);
        rubyGoodsList = info.lstGoods;
        
        for (int i = 0; i < 5; i++)
        {
            if (i < rubyGoodsList.Count)
            {
                _rubyItemContainers[i].SetActive(true);
                
                if (rubyGoodsList[i].nBonusItemCount > 0)
                {
                    _rubyItemRubyCount[i].text = string.Format("{0}+{1}",(rubyGoodsList[i].nGoodsAmount- rubyGoodsList[i].nBonusItemCount), rubyGoodsList[i].nBonusItemCount);
                }
                else
                {
                    _rubyItemRubyCount[i].text = string.Format("{0}", (rubyGoodsList[i].nGoodsAmount - rubyGoodsList[i].nBonusItemCount));
                }
                _rubyItemRubyPrice[i].text = string.Format("￥{0}", rubyGoodsList[i].nGoodsPriceUSD);
            }
            else
            {
                _rubyItemContainers[i].SetActive(false);
            }
        }

    }
    #endregion
    #region 礼包界面
    /// <summary>
    /// Updates the first-recharge entry, the month card entry and the one-yuan button from one shop
    /// package response.
    /// </summary>
    public void SetGiftView(RES_ShopPackages msg)
    {
        changeFirstState(msg.isReceive, msg.canReceive);
        changgePayState(msg.isPayment, msg.isGetToday);
        ChangeOneYuanGift();
    }

    /// <summary>
    /// Already received: the entry shows the view sprite and hides its label. Not received and not
    /// claimable: the view sprite shows, but the entry's visibility is left unchanged. Claimable:
    /// the entry shows with the claim sprite.
    /// </summary>
    private void changeFirstState(bool isReceive, bool canReceive)
    {
        if (isReceive)
        {
            _firstPaymentItem.SetActive(true);
            _firstLingquSprite.SetActive(false);
            _firstChaKanSprite.SetActive(true);
            _firstRechargeLabel.gameObject.SetActive(false);
        }
        else
        {
            if (!canReceive)
            {
                _firstLingquSprite.SetActive(false);
                _firstChaKanSprite.SetActive(true);
            }
            else
            {
                _firstPaymentItem.SetActive(true);
                _firstLingquSprite.SetActive(true);
                _firstChaKanSprite.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Paid: the month card entry shows the view sprite if claimed today, otherwise the claim
    /// sprite, and its label is hidden in both cases. Not paid: both sprites are hidden and the
    /// label shows.
    /// </summary>
    public void changgePayState(bool isPayment, bool isGetToday)
    {
        if (isPayment)
        {
            _monthCardItem.SetActive(true);
            if (isGetToday)
            {
                _bigLingquSprite.SetActive(false);
                _bigChaKanSprite.SetActive(true);
                _bigGiftLabel.gameObject.SetActive(false);
            }
            else
            {
                _bigLingquSprite.SetActive(true);
                _bigChaKanSprite.SetActive(false);
                _bigGiftLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            _bigLingquSprite.SetActive(false);
            _bigChaKanSprite.SetActive(false);
            _bigGiftLabel.gameObject.SetActive(true);
        }
    }

    #endregion

    #region 动态按钮实现 -
    public void OnClickGiftButton()
    {
        showGift();
        playSound();
    }
    /// <summary>
    /// Tab switch shared with Show. It does nothing when offline or when tab 1 is already current,
    /// so repeated clicks send no duplicate request.
    /// </summary>
    public void showGift()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        
        if (_viewState == 1)
        {
            return;
        }
        _viewState = 1;
        
        ResetButtonState();
    }
    /// <summary>
    /// The button has three states. If the feature is not shown, it reads "coming soon" with one
    /// sprite. If already received, it reads the "have" text with the same sprite. Otherwise it
    /// shows the localized price from SMSBillingUtil with the other sprite.
    /// </summary>
    public void ChangeOneYuanGift()
    {
        if (!FuncOpenHelper.instance.IsFuncShown(FunctionType.ONEYUANGIFT))
        {
            _oneYuanLabel.text = Localization.Get("coming_soon");
            _oneYuanbtnBG.spriteName = "anniuhuise";
            return;
        }

        if (LPCommon.instance.OneYuanReceive)
        {
            _oneYuanLabel.text = Localization.Get("lb_onebuy_btn_have");
            _oneYuanbtnBG.spriteName = "anniuhuise";
        }
        else
        {
            _oneYuanLabel.text = string.Format(Localization.Get("lb_yuan"),SMSBillingUtil.GetMoney(SMSBillingUtil.Enum_SMS_B_Item.YiYuanLiBao));
            _oneYuanbtnBG.spriteName = "anniuhuangse";
        }
    }

    private void playSound()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    }
    // 爱心商店
    public void OnClickHeartButton()
    {
        showHeart();
        playSound();
    }

    public void showHeart()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        
        if (_viewState == 2)
        {
            return;
        }
        _viewState = 2;
        
        ResetButtonState();
    }

    /// <summary>
    /// Advances the tutorial on every ruby tab click, while the item tab does so only when a
    /// tutorial is running.
    /// </summary>
    public void OnClickRubyButton()
    {
        showRuby();
        playSound();
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_11);
    }

    public void OnClickItemButton()
    {
        if (TutorialManager.instance.isOnGoing)
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_11);
        showItem();
        playSound();
    }
    
    public void showItem()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        
        if (_viewState == 4)
        {
            return;
        }
        _viewState = 4;
        
        ResetButtonState();
    }

    public void showRuby()
    {
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        
        if (_viewState == 3)
        {
            return;
        }
        _viewState = 3;
        
        ResetButtonState();
    }
    #endregion
    #endregion
    #region 购买
    /// <summary>
    /// Plays the click sound. The clicked button's grandparent picks the product, and anything
    /// other than _heartBuyObjs[0] is treated as the second one. The first product is refused when
    /// its remaining count label reads "0". Both paths index priceList and heartDataList, so
    /// SetHeartView must have filled entries 0 and 1 first.
    /// </summary>
    public void OnBuyHeartButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (UIEventTrigger.current.transform.parent.parent.gameObject == _heartBuyObjs[0])
        {
            NewbieDotController.Send("popup", "touch", GetName(), "buyheart1");
            if (leftBuyInfoObjs[0].transform.Find("leftLabelNum").GetComponent<UILabel>().text == "0")
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_buy_heart"));
                return;
            }
                
            Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Reset(PurchaseType.Heart, PayType.Diamond, priceList[0], string.Empty, null, 1, heartDataList[0].id, heartSaleEventId, timebaseHeartEventId));
        }
        else
        {
            NewbieDotController.Send("popup", "touch", GetName(), "buyheart2");
            Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Reset(PurchaseType.Heart, PayType.Diamond, priceList[1], string.Empty, null, 5, heartDataList[1].id, heartSaleEventId, timebaseHeartEventId));
        }
    }

    /// <summary>
    /// Sets the reward view flag before requesting first-charge info, so the flag is already set
    /// when the info arrives.
    /// </summary>
    public void OnClickFirstRecharge()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "firstcharge");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;

        LPCommon.instance.firstChargeRewardView = true;
        LPPopupController.instance.RequestFirstChangeInfo();
    }

    public void OnClickVipGift()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "monthcard");
        NewLobbyControl.instance.OnVipGiftBtnClick();
    }

    /// <summary>
    /// Rechecks the feature flag at click time and resets the button to "coming soon" if it is
    /// hidden. Otherwise it requests one-yuan purchase info.
    /// </summary>
    public void OnClickOneYuanBuy()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        if (!FuncOpenHelper.instance.IsFuncShown(FunctionType.ONEYUANGIFT))
        {
            _oneYuanLabel.text = Localization.Get("coming_soon");
            _oneYuanbtnBG.spriteName = "anniuhuise";
            return;
        }

        var req = new REQ_OneYuanBuyInfo() { userNo = LPCommon.instance.user._number};
        NetworkController.instance.HttpAsyncCall(req, blockInput: true, silent: false);
    }
    #endregion
    #region 钻石
    /// <summary>
    /// Product slot 0. Amount -1 marks the list as not loaded, and RubyItemButtonClickedSound then
    /// stops after the sound. A non-empty list must have at least as many entries as the slot
    /// number requires, which is 5 for button 5. basenum is the amount without its bonus.
    /// </summary>
    public void OnClickRubyBuyButton1()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "buyruby1");
        if (Singleton<PurchaseManager>.Instance.CheckCanProcessIapFlow())
        {
            int amount = -1;
            uint basenum = 0;
            if (rubyGoodsList.Count > 0)
            {
                amount = (int)rubyGoodsList[0].nGoodsAmount;
                basenum = rubyGoodsList[0].nGoodsAmount - (uint)rubyGoodsList[0].nBonusItemCount;
            }
            RubyItemButtonClickedSound(amount, basenum);
        }
    }

    public void OnClickRubyBuyButton2()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "buyruby2");
        if (Singleton<PurchaseManager>.Instance.CheckCanProcessIapFlow())
        {
            int amount = -1;
            uint basenum = 0;
            if (rubyGoodsList.Count > 0)
            {
                amount = (int)rubyGoodsList[1].nGoodsAmount;
                basenum = rubyGoodsList[1].nGoodsAmount - (uint)rubyGoodsList[1].nBonusItemCount;
            }
            RubyItemButtonClickedSound(amount, basenum);
        }
    }

    public void OnClickRubyBuyButton3()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "buyruby3");
        if (Singleton<PurchaseManager>.Instance.CheckCanProcessIapFlow())
        {
            int amount = -1;
            uint basenum = 0;
            if (rubyGoodsList.Count > 0)
            {
                amount = (int)rubyGoodsList[2].nGoodsAmount;
                basenum = rubyGoodsList[2].nGoodsAmount - (uint)rubyGoodsList[2].nBonusItemCount;
            }
            RubyItemButtonClickedSound(amount, basenum);
        }
    }

    public void OnClickRubyBuyButton4()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "buyruby4");
        if (Singleton<PurchaseManager>.Instance.CheckCanProcessIapFlow())
        {
            int amount = -1;
            uint basenum = 0;
            if (rubyGoodsList.Count > 0)
            {
                amount = (int)rubyGoodsList[3].nGoodsAmount;
                basenum = rubyGoodsList[3].nGoodsAmount - (uint)rubyGoodsList[3].nBonusItemCount;
            }
            RubyItemButtonClickedSound(amount, basenum);
        }
    }

    public void OnClickRubyBuyButton5()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "buyruby5");
        if (Singleton<PurchaseManager>.Instance.CheckCanProcessIapFlow())
        {
            int amount = -1;
            uint basenum = 0;
            if (rubyGoodsList.Count > 0)
            {
                amount = (int)rubyGoodsList[4].nGoodsAmount;
                basenum = rubyGoodsList[4].nGoodsAmount - (uint)rubyGoodsList[4].nBonusItemCount;
            }
            RubyItemButtonClickedSound(amount, basenum);
        }
    }

    /// <summary>
    /// Checks run in order: offline hint, unloaded list (-1), the 99999 ruby cap, then the channel
    /// limit. For example, 99950 rubies plus a 120 pack gives 100070, so the exceed dialog shows. A
    /// player on a listed channel without a third-party binding gets a dialog that opens settings.
    /// Only after all checks pass does the purchase start, with the full amount and the base
    /// amount.
    /// </summary>
    private void RubyItemButtonClickedSound(int goodsAmount, uint baseNum)
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;

        if (goodsAmount == -1) return;
        if (LPCommon.instance.ruby + goodsAmount > 99999)
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_exceed"));
            return;
        }else if (!LPCommon.ThirdBindResult && IsCurrentChannelLimit())
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_channel_limit"), () => LobbyUIControl.instance.OnSettingButtonClicked());
            return;
        }
        
        var info = PurchaseInfo.Reset(PurchaseType.Diamond, PayType.Diamond, goodsAmount, null, null, baseNum);
        Singleton<PurchaseManager>.Instance.Purchase(info);
    }

    #endregion

    //防止关闭商店界面后按键失灵
    public override void OnClosePopupButtonClicked()
    {
        // Ignores repeated close clicks. Resetting the tab to 0 makes the next Show go through the
        // full tab setup.
        if (close) return;
        _viewState = 0;
        // Registered before the base close so it is in place when that runs. It refreshes the
        // lobby month card button and drops the top highlight.
        SetDelegate(() =>
        {
            if(NewLobbyControl.instance != null)
                NewLobbyControl.instance.updateMonthCardBtn();
            HideTopPanel();
        });
        base.OnClosePopupButtonClicked();

        // Only when the popup was opened during tutorial step Outside_11.
        if (checkMoveNextAfterClose)
        {
            CheckMoveLevel();
        }
    }

    // 金币开启
    public void ShowTopPanel()
    {
        LobbyUIControl.instance._topUI.SetHighLight(true);
    }

    // 没有打开购买界面时  关闭金币界面
    void HideTopPanel()
    {
        // Keeps the top currency highlight while a ShopItemBuyPopup is still open.
        if (!PopupManager.instance.IsPopupShown<ShopItemBuyPopup>())
        {
            LobbyUIControl.instance._topUI.SetHighLight(false);
        }
    }

    public override void ShowPopup(Action completed = null, float completedDelay = 0, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);
        // Checked after the base show, so the tutorial step at open time decides the close
        // behavior.
        checkMoveNextAfterClose = TutorialManager.instance.currStep == TutorialManager.TutorialStep.Outside_11;
    }

    /// <summary>
    /// Calls CheckMoveLevel on every stage currently in the horizontal stage scroll. Each entry
    /// must be a HorizontalStage.
    /// </summary>
    void CheckMoveLevel()
    {
        var list = HorizontalStageController.instance._scroll.mList;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            ((HorizontalStage)list[i]).CheckMoveLevel();
        }
    }
    
    [SerializeField] private UILabel _oneYuanLabel;
    [SerializeField] private UISprite _oneYuanbtnBG;

    /// <summary>
    /// Used as a set of channel ids, where each key maps to itself.
    /// </summary>
    private Dictionary<string, string> _channelIdDic = new Dictionary<string, string>();
    
    // 加载地区限制数据
    public void LoadChannelData()
    {
        // Parses the downloaded ChannelData XML with no resolver, so external references are not
        // fetched. It then rebuilds the channel set from the id attribute of every
        // /ChannelData/channelId/channel node.
        TextAsset ta = LPDownload.instance.Load(LPDownload.eResourceType.XML, "ChannelData") as TextAsset;
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(ta.text);
        _channelIdDic.Clear();
        
        var nodes = xmlDoc.SelectNodes("/ChannelData/channelId/channel");

        if (nodes != null)
        {
            var count = nodes.Count;
            for (int i = 0; i < count; i++)
            {
                var item = nodes[i];
                SaveChannel(item.Attributes["id"].Value);
            }
        }
    }

    /// <summary>
    /// Empty ids are skipped, and a repeated id just overwrites its own entry.
    /// </summary>
    private void SaveChannel(string id)
    {
        if(string.IsNullOrEmpty(id)) return;

        if (_channelIdDic.ContainsKey(id))
        {
            _channelIdDic[id] = id;
        }
        else
        {
            _channelIdDic.Add(id, id);
        }
    }

    /// <summary>
    /// True only when the current third-party channel id is non-empty and appears in the loaded
    /// channel set.
    /// </summary>
    public bool IsCurrentChannelLimit()
    {
        if (_channelIdDic != null && !string.IsNullOrEmpty(LPCommon.ThirdLoginCurrentChannelId) &&
            _channelIdDic.ContainsKey(LPCommon.ThirdLoginCurrentChannelId))
        {
            return true;
        }

        return false;
    }
}
