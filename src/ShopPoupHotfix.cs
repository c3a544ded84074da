/*
 * Shows shop goods in a grid of three cells per row and a purchase popup for a single item.
 * ShopItemListRow maps a row index to three consecutive entries of
 * LPCommon.instance._shopListItems and passes each to a ShopItemListItem, which uses the local
 * clock and the purchase limit to choose between sale and regular pricing. A touch on a row is
 * hit-tested against each cell's screen rectangle, and the matching cell opens a ShopItemBuyPopup,
 * which is reset with FuckInit before InitPopup fills it. The popup steps a quantity, sends a
 * REQ_ShopItemsBuy, and when the result arrives it updates the cached purchase counts and
 * inventory, then either re-initialises itself or closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RENVIVIA;

/// <summary>
/// A list row that shows up to three shop cells and opens the buy popup for the touched one.
/// </summary>
public class ShopItemListRow : LPUIListItem
{
    public ShopItemListItem item1;
    public ShopItemListItem item2;
    public ShopItemListItem item3;

    /// <summary>
    /// Row index last passed to SetRow; the first cell of the row shows entry _row * 3.
    /// </summary>
    private int _row;

    public ShopItemListRow()
    {
    }

    /// <summary>
    /// Fills the three cells from the shared shop list and hides any cell past its end. Example:
    /// row 2 with 7 items gives positions 6, 7 and 8, so only item1 is shown and item2 and item3
    /// are hidden.
    /// </summary>
    public void SetRow(int row)
    {
        _row = row;
        var pos1 = _row * 3;
        var pos2 = _row * 3 + 1;
        var pos3 = _row * 3 + 2;
        // The list count is read once, so every position is checked against the same length.
        var tempCount = LPCommon.instance._shopListItems.Count;

        if(pos1 < tempCount)
        {
            item1.gameObject.SetActive(true);
            item1.SetInfo(LPCommon.instance._shopListItems[pos1]);
        }
        else
        {
            item1.gameObject.SetActive(false);
        }

        if (pos2 < tempCount)
        {
            item2.gameObject.SetActive(true);
            item2.SetInfo(LPCommon.instance._shopListItems[pos2]);
        }
        else
        {
            item2.gameObject.SetActive(false);
        }

        if (pos3 < tempCount)
        {
            item3.gameObject.SetActive(true);
            item3.SetInfo(LPCommon.instance._shopListItems[pos3]);
        }
        else
        {
            item3.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hit-tests the current touch against a 140 by 160 pixel screen rectangle centred on each cell
    /// and opens the popup for the first match. A return follows each match, so at most one popup
    /// opens per touch. The second and third cells also require their GameObject to be active.
    /// </summary>
    public void FuckTouch()
    {
        // The camera for this row's layer turns world positions into screen pixels, the same space
        // as UICamera.currentTouch.pos.
        Camera currentCamera = NGUITools.FindCameraForLayer(gameObject.layer);     
        Vector3 middle1 = item1.gameObject.transform.position;
        Vector3 p1 = currentCamera.WorldToScreenPoint(middle1);
        // The rectangle covers p1.x - 70 to p1.x + 70 and p1.y - 80 to p1.y + 80 around the cell's
        // screen point.
        Rect r1 = new Rect(p1.x - 70.0f, p1.y - 80.0f, 140.0f, 160.0f);
        Vector3 pos = UICamera.currentTouch.pos;

        if(r1.Contains(pos))
        {
            // Sends a tracking event named after the cell's item before the popup opens.
            NewbieDotController.Send("popup", "touch", "shoppopup", ItemUtils.GetItemName(item1.itemRewardType));
            var popup = PopupManager.instance.ShowPopup<ShopItemBuyPopup>();
            // FuckInit sets the quantity back to 1 and clears price and limit state, because
            // InitPopup reads curSetCount when it fills the labels.
            popup.FuckInit();
            popup.InitPopup(item1.GetInfo());
            // Registers the popup's empty DestroyItem; OnClosePopupButtonClicked later replaces it
            // with FuckInit.
            popup.SetDelegate(popup.DestroyItem);
            return;
        }        

        Vector3 middle2 = item2.gameObject.transform.position;
        Vector3 p2 = currentCamera.WorldToScreenPoint(middle2);
        Rect r2 = new Rect(p2.x - 70.0f, p2.y - 80.0f, 140.0f, 160.0f);

        if (item2.gameObject.activeSelf && r2.Contains(pos))
        {
            NewbieDotController.Send("popup", "touch", "shoppopup", ItemUtils.GetItemName(item2.itemRewardType));
            var popup = PopupManager.instance.ShowPopup<ShopItemBuyPopup>();
            popup.FuckInit();
            popup.InitPopup(item2.GetInfo());
            popup.SetDelegate(popup.DestroyItem);
            return;
        }

        Vector3 middle3 = item3.gameObject.transform.position;
        Vector3 p3 = currentCamera.WorldToScreenPoint(middle3);
        Rect r3 = new Rect(p3.x - 70.0f, p3.y - 80.0f, 140.0f, 160.0f);

        if (item3.gameObject.activeSelf && r3.Contains(pos))
        {
            NewbieDotController.Send("popup", "touch", "shoppopup", ItemUtils.GetItemName(item3.itemRewardType));
            var popup = PopupManager.instance.ShowPopup<ShopItemBuyPopup>();
            popup.FuckInit();
            popup.InitPopup(item3.GetInfo());
            popup.SetDelegate(popup.DestroyItem);
            return;
        }
    }
}

/// <summary>
/// One grid cell that shows an item's sprite, amount, currency icon, prices and sale tags.
/// </summary>
public class ShopItemListItem : MonoBehaviour
{
    public UISprite _itemSpr;
    public UISprite _saleTag;
    public UISprite _limitSaleTag;
    public UISprite _hotSaleTag;
    public UISprite _rubyIcon;
    public UISprite _goldIcon;
    public UISprite _eraseLine;
    public UILabel _priceOld;
    public UILabel _priceSale;
    public UILabel _contentCount;

    /// <summary>
    /// Copied from the data in SetInfo; reset to -1 in OnDestroy.
    /// </summary>
    [HideInInspector]
    public int itemTableId;

    /// <summary>
    /// Read by ShopItemListRow.FuckTouch to name the item in the tracking event.
    /// </summary>
    [HideInInspector]
    public CommonRewardType itemRewardType;

    /// <summary>
    /// Local position of the sale price label as placed in the scene. It is the baseline for the
    /// shift applied in SetInfo.
    /// </summary>
    private Vector3 curPricePos;

    /// <summary>
    /// Record the regular and sale prices last shown; they are assigned at the end of SetInfo.
    /// </summary>
    private int itemPriceOld;
    private int itemPriceSale;

    private ShopItemData curData;

    public ShopItemListItem()
    {
    }

    void Awake()
    {
        // Captured before any SetInfo call moves the label. Because of this, repeated SetInfo
        // calls on a reused cell offset from the original spot and do not add up.
        curPricePos = _priceSale.transform.localPosition;
    }

    /// <summary>
    /// Drops widget references and resets the item identity. _limitSaleTag is left as it is.
    /// </summary>
    void OnDestroy()
    {
        _itemSpr = null;
        _saleTag = null;
        _rubyIcon = null;
        _goldIcon = null;
        _priceOld = null;
        _priceSale = null;
        _hotSaleTag = null;
        _contentCount = null;
        _eraseLine = null;

        itemTableId = -1;
        itemRewardType = CommonRewardType.NONE;
    }

    public ShopItemData GetInfo()
    {
        return curData;
    }

    /// <summary>
    /// Decides whether the sale is active and sets up tags and price labels to match. The sale
    /// window is strict: with startTime 100 and endTime 200, the times 100 and 200 show no sale and
    /// 150 does.
    /// </summary>
    public void SetInfo(ShopItemData data)
    {
        curData = data;

        // Local time is divided by 1000 (milliseconds to seconds) before it is compared with the
        // data's start and end times.
        long curUTC = TimeManager.instance.getLocalTime() / 1000;
        int curTime = (int)curUTC;
        bool sale = false;

        if (curTime > data.startTime && curTime < data.endTime)
        {
            sale = true;
        }

        // Both tags are hidden first, so a reused cell keeps no tag from its previous data.
        _saleTag.gameObject.SetActive(false);
        _limitSaleTag.gameObject.SetActive(false);

        if (sale)
        {
            // A buyLimitCount of 0 or -1 is handled as having no per-item limit, so only the plain
            // sale tag is shown.
            if (data.buyLimitCount == 0 || data.buyLimitCount == -1)
            {
                _limitSaleTag.gameObject.SetActive(false);
                _saleTag.gameObject.SetActive(true);
            }
            else
            {
                // Example: a limit of 3 with 3 already bought leaves 0, so the sale is dropped,
                // both tags stay hidden and the regular price is shown.
                int limitLeftCount = data.buyLimitCount - data.hasBuyCount;

                if(limitLeftCount <= 0)
                {
                    sale = false;
                }

                _saleTag.gameObject.SetActive(false);
                _limitSaleTag.gameObject.SetActive(true);

                if(!sale)
                {
                    _limitSaleTag.gameObject.SetActive(false);
                }
            }

        }

        // The hot-sale tag is hidden for every item here.
        _hotSaleTag.gameObject.SetActive(false);
        ItemUtils.SetRewardTypeSprite(data.rewardTypeId, _itemSpr,new Vector2(90.0f,90.0f));
        // costType 1 shows the ruby icon and 2 shows the gold icon; any other value shows neither.
        _rubyIcon.gameObject.SetActive(data.costType == 1);
        _goldIcon.gameObject.SetActive(data.costType == 2);
        _contentCount.text = "x" + data.amount;

        // Both prices are written first; the no-sale branch below overwrites the sale label with
        // the regular price.
        _priceOld.text = "" + data.price;
        _priceSale.text = "" + data.salePrice;

        if(!sale)
        {
            // Without a sale, the single price label moves 33 units left of its Awake position,
            // and the old price and strike line are hidden.
            _priceSale.transform.localPosition = new Vector3(curPricePos.x - 33.0f, curPricePos.y, curPricePos.z);
            _priceSale.text = "" + data.price;
            _priceOld.gameObject.SetActive(false);
            _eraseLine.gameObject.SetActive(false);
        }
        else
        {
            _priceSale.transform.localPosition = curPricePos;
            _priceOld.gameObject.SetActive(true);
            _eraseLine.gameObject.SetActive(true);
        }

        itemTableId = data.itemTableId;
        itemRewardType = data.rewardTypeId;
        itemPriceOld = data.price;
        itemPriceSale = data.salePrice;
    }
}

/// <summary>
/// Popup for buying one item in a chosen quantity. Every widget array is indexed by curLayer: 0 for
/// the black lobby layout and 1 for the blue in-stage layout. Each array therefore needs an entry
/// at index 1 when a StageControl exists.
/// </summary>
public class ShopItemBuyPopup : LPCommonPopup
{
    public UILabel[] _itemName;
    [SerializeField]
    private UILabel[] _itemDesc;
    public UISprite[] _itemSpr;
    public UILabel[] _itemPackCount;
    public UILabel[] _limitText;
    public UILabel[] _canBuyText;
    public UIButton[] _plusBtn;
    public UIButton[] _minusBtn;
    public UIButton[] _plusBtnGrey;
    public UIButton[] _minusBtnGrey;
    public UILabel[] _oldTipText;
    public UILabel[] _oldPriceText;
    public UISprite[] _eraseLine;
    public UISprite[] _beforRubyTag;
    public UISprite[] _beforcurGoldTag;
    public UISprite[] _curRubyTag;
    public UISprite[] _curGoldTag;
    public UILabel[] _curPrice;

    [SerializeField]
    private GameObject _bgBlack;
    [SerializeField]
    private GameObject _bgBlue;
    [SerializeField]
    private GameObject _blueCloseBtn;

    /// <summary>
    /// Purchases still allowed under a buy limit; InitPopup clamps it to zero or more and sets it
    /// only for limited sale items.
    /// </summary>
    private int limitLeftCount;
    /// <summary>
    /// Selected quantity. It starts at 1 and is kept within 1 to 99, or within 1 to limitLeftCount
    /// for limited sale items.
    /// </summary>
    private int curSetCount = 1;
    /// <summary>
    /// Unit price in use: salePrice while the sale is active, otherwise price.
    /// </summary>
    private int curPrice;
    private bool isSaleEnable = false;
    private ShopItemData curShopItem;

    /// <summary>
    /// Index into the widget arrays for the current layout.
    /// </summary>
    private int curLayer;

    /// <summary>
    /// Total price of the last buy request; OnReceiveBuyItemResult reads it for spend logging.
    /// </summary>
    private int growthyTargetPrice;

    public ShopItemBuyPopup()
    {
    }

    /// <summary>
    /// Returns purchase state to its defaults. It is called before InitPopup and, through the
    /// delegate set on close, after the popup closes.
    /// </summary>
    public void FuckInit()
    {
        growthyTargetPrice = 0;
        limitLeftCount = 0;
        curSetCount = 1;
        curPrice = 0;
        isSaleEnable = false;
        curShopItem = null;
    }

    /// <summary>
    /// Clears the serialized widget arrays after the base cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        for (int i = 0; i < _itemName.Length; i++)
        {
            _itemName[i] = null;
        }
        _itemName = null;

        for (int i = 0; i < _itemDesc.Length; i++)
        {
            _itemDesc[i] = null;
        }
        _itemDesc = null;

        for (int i = 0; i < _itemSpr.Length; i++)
        {
            _itemSpr[i] = null;
        }
        _itemSpr = null;

        for (int i = 0; i < _itemPackCount.Length; i++)
        {
            _itemPackCount[i] = null;
        }
        _itemPackCount = null;

        for (int i = 0; i < _limitText.Length; i++)
        {
            _limitText[i] = null;
        }
        _limitText = null;

        for (int i = 0; i < _canBuyText.Length; i++)
        {
            _canBuyText[i] = null;
        }
        _canBuyText = null;

        for (int i = 0; i < _plusBtn.Length; i++)
        {
            _plusBtn[i] = null;
        }
        _plusBtn = null;

        for (int i = 0; i < _minusBtn.Length; i++)
        {
            _minusBtn[i] = null;
        }
        _minusBtn = null;

        for (int i = 0; i < _plusBtnGrey.Length; i++)
        {
            _plusBtnGrey[i] = null;
        }
        _plusBtnGrey = null;

        for (int i = 0; i < _minusBtnGrey.Length; i++)
        {
            _minusBtnGrey[i] = null;
        }
        _minusBtnGrey = null;

        for (int i = 0; i < _oldPriceText.Length; i++)
        {
            _oldPriceText[i] = null;
        }
        _oldPriceText = null;

        for (int i = 0; i < _curRubyTag.Length; i++)
        {
            _curRubyTag[i] = null;
        }
        _curRubyTag = null;

        for (int i = 0; i < _curGoldTag.Length; i++)
        {
            _curGoldTag[i] = null;
        }
        _curGoldTag = null;

        for (int i = 0; i < _curPrice.Length; i++)
        {
            _curPrice[i] = null;
        }
        _curPrice = null;

        _beforRubyTag = null;
        _beforcurGoldTag = null;
    }

    /// <summary>
    /// The popup is modal only while a StageControl instance exists.
    /// </summary>
    public override bool GetIsModal()
    {
        if (StageControl.instance)
        {
            return true;
        }
        return false;
    }

    public void BlueCloseButtonChangeAnchor()
    {
        if (StageControl.instance)
        {
            _blueCloseBtn.GetComponent<UIAnchor>().enabled = true;
        }
    }

    /// <summary>
    /// Chooses the layout, fills the item details and works out sale state, unit price, limit text
    /// and the plus and minus buttons for the current curSetCount. Example: limit 5, bought 2,
    /// quantity 1 inside the window gives limitLeftCount 3, limit text 2, the sale price, and an
    /// active plus button because 3 &gt; 1.
    /// </summary>
    public void InitPopup(ShopItemData data)
    {
        curLayer = 0;

        if (StageControl.instance)
        {
            _bgBlack.SetActive(false);
            _bgBlue.SetActive(true);
            // Inside a stage the blue layout is used, and the close button's anchor is switched
            // on.
            curLayer = 1;

            _blueCloseBtn.GetComponent<UIAnchor>().enabled = true;
        }
        else
        {
            _bgBlack.SetActive(true);
            _bgBlue.SetActive(false);
        }
        curShopItem = data;
        _itemName[curLayer].text = ItemUtils.GetItemName(data.rewardTypeId);
        ItemUtils.SetRewardTypeSprite(data.rewardTypeId, _itemSpr[curLayer], new Vector2(120.0f, 120.0f));
        _itemPackCount[curLayer].text = "x" + data.amount;
        _itemDesc[curLayer].text = ItemUtils.GetItemDesc(data.rewardTypeId);
        _canBuyText[curLayer].text = "" + curSetCount;

        // Same seconds conversion and strict window check as the grid cell, so the cell and the
        // popup agree on sale state.
        long curUTC = TimeManager.instance.getLocalTime() / 1000;
        int curTime = (int)curUTC;
        isSaleEnable = false;

        if (curTime > data.startTime && curTime < data.endTime)
        {
            isSaleEnable = true;
        }

        if(isSaleEnable)
        {
            if (data.buyLimitCount == 0 || data.buyLimitCount == -1)
            {
                _limitText[curLayer].gameObject.SetActive(false);
            }
            else
            {
                // Clamped so an over-bought count never gives a negative remaining value.
                limitLeftCount = data.buyLimitCount - data.hasBuyCount;

                if(limitLeftCount < 0)
                {
                    limitLeftCount = 0;
                }

                _limitText[curLayer].gameObject.SetActive(true);

                // A sold-out limited sale falls back to the regular price with no sale visuals.
                if(limitLeftCount == 0)
                {
                    isSaleEnable = false;
                }
            }
        }

        if (isSaleEnable)
        {
            if (data.buyLimitCount != 0 && data.buyLimitCount != -1)
            {
                // When the selection would use up every remaining purchase, the limit text is
                // hidden and not shown as 0.
                if (limitLeftCount - curSetCount == 0)
                {
                    _limitText[curLayer].gameObject.SetActive(false);
                }
                else
                {
                    _limitText[curLayer].gameObject.SetActive(true);

                    string res = Localization.Get("lb_limit_tips");
                    res = string.Format(res, limitLeftCount - curSetCount);
                    _limitText[curLayer].text = res;
                }

                if (limitLeftCount == 0)
                {
                    curPrice = data.price;
                }
                else
                {
                    curPrice = data.salePrice;
                }
            }
            else
            {
                curPrice = data.salePrice;
            }

            _oldTipText[curLayer].gameObject.SetActive(true);
            _eraseLine[curLayer].gameObject.SetActive(true);
            _beforRubyTag[curLayer].gameObject.SetActive(data.costType == 1);
            _beforcurGoldTag[curLayer].gameObject.SetActive(data.costType == 2);

            _oldPriceText[curLayer].gameObject.SetActive(true);
            _oldPriceText[curLayer].text = "" + data.price;
        }
        else
        {
            _oldTipText[curLayer].gameObject.SetActive(false);
            _beforRubyTag[curLayer].gameObject.SetActive(false);
            _beforcurGoldTag[curLayer].gameObject.SetActive(false);
            _limitText[curLayer].gameObject.SetActive(false);
            _eraseLine[curLayer].gameObject.SetActive(false);
            _oldPriceText[curLayer].gameObject.SetActive(false);
            curPrice = data.price;
        }

        // The currency icon next to the total follows costType, as in the grid cell.
        _curRubyTag[curLayer].gameObject.SetActive(data.costType == 1);
        _curGoldTag[curLayer].gameObject.SetActive(data.costType == 2);
        // The shown total is quantity times unit price, for example 1 × 50 = 50.
        _curPrice[curLayer].text = "" + curSetCount * curPrice;

        // A limited sale enables plus only when more than one purchase is left; otherwise plus
        // stays active and OnClickButtonPlus enforces the 99 cap.
        if(isSaleEnable)
        {
            if (data.buyLimitCount == 0 || data.buyLimitCount == -1)
            {
                _plusBtn[curLayer].gameObject.SetActive(true);
                _plusBtnGrey[curLayer].gameObject.SetActive(false);
            }
            else
            {
                _plusBtn[curLayer].gameObject.SetActive(limitLeftCount > 1);
                _plusBtnGrey[curLayer].gameObject.SetActive(limitLeftCount <= 1);
            }
        }
        else
        {
            _plusBtn[curLayer].gameObject.SetActive(true);
            _plusBtnGrey[curLayer].gameObject.SetActive(false);
        }

        // Minus starts greyed because callers set the quantity to 1 before InitPopup.
        _minusBtnGrey[curLayer].gameObject.SetActive(true);
        _minusBtn[curLayer].gameObject.SetActive(false);
    }

    public void DestroyItem()
    {
        
    }

    /// <summary>
    /// Applies a server purchase result according to LPCommon.instance.itemCategory: 9 and 10 use
    /// the shop list, 3 the level-start items, and 2 and 4 the in-game items. The entry whose
    /// itemTableId equals goodsNo has its hasBuyCount raised by buyCount. ShopItemData is a
    /// reference type, so the shared list entry changes too. If no entry matches, curShopItem stays
    /// the popup's current item.
    /// </summary>
    public void OnReceiveBuyItemResult(RES_ShopItemsBuy result)
    {
        if (LPCommon.instance.itemCategory == 9 || LPCommon.instance.itemCategory == 10)
        {
            for (int i = 0; i < LPCommon.instance._shopListItems.Count; i++)
            {
                ShopItemData tmpData = LPCommon.instance._shopListItems[i];

                if(tmpData.itemTableId == result.goodsNo)
                {
                    tmpData.hasBuyCount += result.buyCount;
                    curShopItem = tmpData;
                    break;
                }
            }

            long curUTC = TimeManager.instance.getLocalTime() / 1000;
            int curTime = (int)curUTC;
            bool sale = false;

            if (curTime > curShopItem.startTime && curTime < curShopItem.endTime)
            {
                sale = true;
            }

            if (sale)
            {
                if (curShopItem.buyLimitCount != 0 && curShopItem.buyLimitCount != -1)
                {
                    limitLeftCount = curShopItem.buyLimitCount - curShopItem.hasBuyCount;

                    // Once a limited sale is used up, the shop item view is rebuilt, but only if
                    // its container is active, so the grid drops the sale pricing.
                    if (limitLeftCount <= 0)
                    {
                        ShopPopup shopPopup = PopupManager.instance.GetPopup<ShopPopup>();

                        if(shopPopup.GetShopItemContainer.gameObject.activeSelf)
                        {
                            shopPopup._itemDragPanel.RemoveAll();
                            shopPopup._isInitDragPanel = true;
                            shopPopup.ShowItemListView();
                        }
                    }
                }
            }

            // For shop-list categories the popup stays open and is rebuilt from the updated counts
            // with a quantity of 1.
            curSetCount = 1;
            InitPopup(curShopItem);
        }
        else if(LPCommon.instance.itemCategory == 3)
        {
            for (int i = 0; i < LPCommon.instance._levelStartItems.Count; i++)
            {
                ShopItemData tmpData = LPCommon.instance._levelStartItems[i];

                if (tmpData.itemTableId == result.goodsNo)
                {
                    tmpData.hasBuyCount += result.buyCount;
                    curShopItem = tmpData;
                    break;
                }
            }

            CommonRewardType rewardType = curShopItem.rewardTypeId;
            if (LPCommon.instance._dicInventory.ContainsKey(rewardType))
            {
                // Inventory grows by buyCount; a new USER_ITEM entry is added when the reward type
                // is not yet in the dictionary.
                LPCommon.instance._dicInventory[rewardType].nRemainCount += (uint)result.buyCount;
            }
            else
            {
                USER_ITEM newItem = new USER_ITEM();
                newItem.nItemType = rewardType;
                newItem.nRemainCount = (uint)result.buyCount;
                LPCommon.instance._dicInventory.Add(rewardType, newItem);
            }

            // Level-start and in-game purchases close the popup and then refresh the lobby or
            // stage item counts.
            OnClosePopupButtonClicked();

            if (LobbyUIControl.instance)
            {
                LobbyUIControl.instance.UpdateLevelMainInventory();
            }
        }
        else if(LPCommon.instance.itemCategory == 4 || LPCommon.instance.itemCategory == 2)
        {
            for (int i = 0; i < LPCommon.instance._ingameListItems.Count; i++)
            {
                ShopItemData tmpData = LPCommon.instance._ingameListItems[i];

                if (tmpData.itemTableId == result.goodsNo)
                {
                    tmpData.hasBuyCount += result.buyCount;
                    curShopItem = tmpData;
                    break;
                }
            }

            CommonRewardType rewardType = curShopItem.rewardTypeId;
            if (LPCommon.instance._dicInventory.ContainsKey(rewardType))
            {
                LPCommon.instance._dicInventory[rewardType].nRemainCount += (uint)result.buyCount;
            }
            else
            {
                USER_ITEM newItem = new USER_ITEM();
                newItem.nItemType = rewardType;
                newItem.nRemainCount = (uint)result.buyCount;
                LPCommon.instance._dicInventory.Add(rewardType, newItem);
            }

            OnClosePopupButtonClicked();

            if (StageControl.instance)
            {
                StageControl.instance._stage.UpdateItemCount();
            }
        }

        // Spend logging runs for every category. The unit count comes from the saved total, for
        // example 300 / 100 = 3, and moneyUseTotal is the current balance minus that total.
        var targetNum = growthyTargetPrice;
        int moneyUseTotal = 0;
        CommonRewardType currencyType = CommonRewardType.NONE;
        if (curShopItem.costType == 1)
        {
            moneyUseTotal = LPCommon.instance.ruby - growthyTargetPrice;
            currencyType = CommonRewardType.CRT_RUBY;

            int count = growthyTargetPrice / curPrice;
            GrowthyController.ItemShopRubyGet(curShopItem.rewardTypeId, count, curShopItem.amount);
        }
        else if(curShopItem.costType == 2)
        {
            moneyUseTotal = LPCommon.instance.friendCoin - growthyTargetPrice;
            currencyType = CommonRewardType.CRT_FRIEND_COIN;

            int count = growthyTargetPrice / curPrice;
            GrowthyController.ItemShopCoinGet(curShopItem.rewardTypeId, count, curShopItem.amount);
        }

        GrowthyController.MoneyUseBuyItemStoreLog(currencyType, targetNum, moneyUseTotal, curShopItem.rewardTypeId);

    }

    /// <summary>
    /// Checks the balance against quantity times unit price and sends the buy request only if it
    /// covers the cost. Example: 3 × 50 needs 150. A ruby shortfall opens LackRubyPopup, a coin
    /// shortfall shows a message, and other cost types skip the check.
    /// </summary>
    public void OnBuyButtonClicked()
    {
        NewbieDotController.Send("popup", "touch", GetName(), "buy");

        int needCosts = curSetCount * curPrice;
        if (curShopItem.costType == 1)
        {
            if(LPCommon.instance.ruby < needCosts)
            {
                PopupManager.instance.ShowPopup<LackRubyPopup>();
                return;
            }
        }
        else if(curShopItem.costType == 2)
        {
            if (LPCommon.instance.friendCoin < needCosts)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_lack_coin"));
                return;
            }
        }

        REQ_ShopItemsBuy req = new REQ_ShopItemsBuy();
        req.userNo = LPCommon.instance.user._number;
        req.nGoodsNo = curShopItem.itemTableId;
        // The quantity is at most 99 through the buttons, so it fits the short field.
        req.buyCount = (short)curSetCount;
        req.price = (int)(curSetCount * curPrice);
        // Saved so the result handler can log the spend once the asynchronous call returns.
        growthyTargetPrice = req.price;

        NetworkController.instance.HttpAsyncCall(req);
    }

    /// <summary>
    /// Ignores repeated close requests. Before the base close it turns off the top UI highlight
    /// unless the shop popup is still shown, and sets FuckInit as the delegate so purchase state is
    /// reset.
    /// </summary>
    public override void OnClosePopupButtonClicked()
    {
        if(close)
        {
            return;
        }

        if (!PopupManager.instance.IsPopupShown<ShopPopup>())
        {
            LobbyUIControl.instance._topUI.SetHighLight(false);
        }
        SetDelegate(FuckInit);

        base.OnClosePopupButtonClicked();
    }

    /// <summary>
    /// Refreshes the limit text and price labels after the quantity changes. The local remaining
    /// count subtracts the current selection: limit 5, bought 2 and quantity 2 show 1, and reaching
    /// 0 hides the text.
    /// </summary>
    private void UpdateCountInfo()
    {
        if (isSaleEnable)
        {
            if (curShopItem.buyLimitCount != 0 && curShopItem.buyLimitCount != -1)
            {
                int limitLeftCount = curShopItem.buyLimitCount - curShopItem.hasBuyCount - curSetCount;

                if (limitLeftCount == 0)
                {
                    _limitText[curLayer].gameObject.SetActive(false);
                }
                else
                {
                    _limitText[curLayer].gameObject.SetActive(true);

                    string res = Localization.Get("lb_limit_tips");
                    res = string.Format(res, limitLeftCount);
                    _limitText[curLayer].text = res;
                }
            }
        }

        // The old price total uses the regular price times quantity, beside the sale total.
        _oldPriceText[curLayer].text = "" + curSetCount * curShopItem.price;
        _curPrice[curLayer].text = "" + curSetCount * curPrice;
        _canBuyText[curLayer].text = "" + curSetCount;
    }

    /// <summary>
    /// Raises the quantity by one within its cap and greys plus when the cap is reached. Without a
    /// limit the cap is 99; with a limit it is limitLeftCount. Example: limitLeftCount 3 and
    /// quantity 2 becomes 3 and greys plus. With one or fewer purchases left the quantity does not
    /// change.
    /// </summary>
    public void OnClickButtonPlus()
    {
        if (isSaleEnable)
        {
            if (curShopItem.buyLimitCount == -1 ||
                curShopItem.buyLimitCount == 0)
            {
                //不限购或者直降秒杀
                curSetCount += 1;
                curPrice = curShopItem.salePrice;

                if (curSetCount >= 99)
                {
                    curSetCount = 99;
                    _plusBtn[curLayer].gameObject.SetActive(false);
                    _plusBtnGrey[curLayer].gameObject.SetActive(true);
                }
            }
            else
            {
                //限购
                if (limitLeftCount > 1)
                {
                    curSetCount += 1;
                    curPrice = curShopItem.salePrice;
                   
                    if (curSetCount >= limitLeftCount)
                    {
                        curSetCount = limitLeftCount;
                        _plusBtn[curLayer].gameObject.SetActive(false);
                        _plusBtnGrey[curLayer].gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            curPrice = curShopItem.price;
            curSetCount += 1;
            if (curSetCount >= 99)
            {
                curSetCount = 99;
                _plusBtn[curLayer].gameObject.SetActive(false);
                _plusBtnGrey[curLayer].gameObject.SetActive(true);
            }
        }
        // After a plus press the quantity is above 1, so minus becomes active.
        _minusBtnGrey[curLayer].gameObject.SetActive(false);
        _minusBtn[curLayer].gameObject.SetActive(true);

        UpdateCountInfo();
    }

    /// <summary>
    /// Lowers the quantity by one and stops at 1, greying minus there. In a limited sale it changes
    /// only while more than one purchase is left, matching OnClickButtonPlus.
    /// </summary>
    public void OnClickButtonMinus()
    {
        if (isSaleEnable)
        {
            if (curShopItem.buyLimitCount == -1 ||
                curShopItem.buyLimitCount == 0)
            {
                curSetCount -= 1;
                curPrice = curShopItem.salePrice;

                if (curSetCount <= 1)
                {
                    curSetCount = 1;
                    _minusBtnGrey[curLayer].gameObject.SetActive(true);
                    _minusBtn[curLayer].gameObject.SetActive(false);
                }
            }
            else
            {
                if (limitLeftCount > 1)
                {
                    curSetCount -= 1;
                    curPrice = curShopItem.salePrice;
                    if (curSetCount <= 1)
                    {
                        curSetCount = 1;
                        _minusBtnGrey[curLayer].gameObject.SetActive(true);
                        _minusBtn[curLayer].gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            curPrice = curShopItem.price;
            curSetCount -= 1;
            if (curSetCount <= 1)
            {
                curSetCount = 1;
                _minusBtnGrey[curLayer].gameObject.SetActive(true);
                _minusBtn[curLayer].gameObject.SetActive(false);
            }
        }
        // After a minus press the quantity is below its cap, so plus becomes active again.
        _plusBtn[curLayer].gameObject.SetActive(true);
        _plusBtnGrey[curLayer].gameObject.SetActive(false);

        UpdateCountInfo();
    }
}
