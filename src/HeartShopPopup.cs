/*
 * Builds and drives the heart shop popup, whose content depends on the server's heart goods
 * response. SetInfo stores the event ids and subscription state from that response and picks one
 * of three layouts: the unlimited-heart panel, the fixed normal goods rows, or a scrolling list
 * built from prefabs for the time-based event. The normal path fills two parallel lists,
 * heartDataList and priceList, which the buy handler later reads by index, so SetInfo has to run
 * before any purchase click. Button handlers play a sound and then either send network requests,
 * open dialogs or start a purchase.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Heart shop popup.
/// </summary>
public class HeartShopPopup : LPCommonPopup {
    public GameObject _heartEnough;
    public GameObject _heartNotEnough;
    public GameObject _heartRefill;
    public UILabel _remainDays;
    public UILabel _remainingTime;
    public UIButton _buyHeartBtn;

    public GameObject _buyHeart;
    public GameObject _unlimitedHeart;

    public UISprite _requestIcon;
    public UILabel _requestLabel;
    public UIButton _requestBtn;

    public UISprite _inviteIcon;
    public UILabel _inviteLabel;
    public UIButton _inviteBtn;

    public UIButton _mailBtn;
    public GameObject _mailbg;
    public UILabel _mailCount;

    public GameObject[] _normalHeartSale;
    public GameObject[] _normalHeartNoSale;
    public GameObject[] _normalHeartRefill;
    public GameObject[] leftBuyInfoObjs;

    public UILabel[] _normalHeartCount;
    public UILabel[] _saleHeartPrice;
    public UILabel[] _saleHeartDiscountPrice;
    public UILabel[] _nosaleHeartPrice;

    public GameObject _heartshopDesc;
    public GameObject[] _heartBuyObjs;
    public GameObject _heartNormalObj;
    public GameObject _heartUnLimitedObj;
    public GameObject _eventDeco;

    public UIScrollView _scroll;
    public GameObject _eventTag;

    /// <summary>
    /// Set by nothing in this class.
    /// </summary>
    private int _goodsId;

    private bool isEnabledTimebaseHeartEvent = false;
    private string timebaseHeartEventId;
    private string heartSaleEventId;
    private int heartSubscriptionRemainDays = 0;
    private bool canRefill = false;
    private bool isButtonSet = false;
    /// <summary>
    /// Heart data with heartType 1, sorted by value ascending; index i here lines up with index i
    /// of priceList and of every row array.
    /// </summary>
    private List<HeartGoodsData> heartDataList = new List<HeartGoodsData>();
    /// <summary>
    /// Sale prices sent by the server, added in the same order as heartDataList, so priceList[i] is
    /// the price of heartDataList[i].
    /// </summary>
    private List<int> priceList = new List<int>();

    public override void OnDestroy()
    {
        // Base teardown runs first; the references are dropped afterwards.
        base.OnDestroy();
        _heartEnough = null;
        _heartNotEnough = null;
        _heartRefill = null;
        _remainingTime = null;
        _buyHeartBtn = null;

        _buyHeart = null;
        _unlimitedHeart = null;

        _requestIcon = null;
        _requestLabel = null;

        _eventTag = null;
        _normalHeartSale = null;
        _normalHeartNoSale = null;
        _normalHeartRefill = null;
        _normalHeartCount = null;
        _saleHeartPrice = null;
        _saleHeartDiscountPrice = null;
        _nosaleHeartPrice = null;
        _heartshopDesc = null;
        _scroll = null;

        _requestBtn = null;

        _inviteIcon = null;
        _inviteLabel = null;
        _inviteBtn = null;

        _mailBtn = null;
        _mailbg = null;
        _mailCount = null;

        _heartNormalObj = null;
        _heartUnLimitedObj = null;
        _eventDeco = null;
    }

    public void InitPopup()
    {
        // Clears any list items left from an earlier time-based layout before the panels are
        // reset.
        DestroyItem();

        // The popup is switched on only while its sub-objects are reset and ends up inactive, so
        // InitPopup leaves it hidden.
        gameObject.SetActive(true);
        _heartshopDesc.SetActive(false);

        _buyHeart.SetActive(false);
        _unlimitedHeart.SetActive(false);

        _eventDeco.SetActive(false);

        _requestBtn.gameObject.SetActive(false);

        _inviteBtn.gameObject.SetActive(false);

        _mailBtn.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

    public void SetHeartPurchaseEnable(bool enable)
    {
        // During a time-based event this method changes nothing, so the refill object and
        // countdown keep whatever state they already had.
        if (isEnabledTimebaseHeartEvent)
        {
            return;
        }
        if (canRefill)
        {
            _heartRefill.SetActive(true);
        }
        else if (enable == true)
        {
            _heartRefill.SetActive(false);

            if (LPCommon.instance.remainingForHeart > 0)
            {
                // Shows the time until the next heart as MM:SS, e.g. 125 seconds becomes "02:05";
                // only the Minutes and Seconds parts are used, so 3725 seconds also reads "02:05".
                TimeSpan elapsed = TimeSpan.FromSeconds(LPCommon.instance.remainingForHeart);
                string formatedTime = string.Format("{0:D2}:{1:D2}", elapsed.Minutes, elapsed.Seconds);
                _remainingTime.text = formatedTime;
                StopCoroutine(UpdateHeartTime());
                // Starts the loop that keeps updating the label every half second while the player
                // has no hearts left.
                StartCoroutine(UpdateHeartTime());
            }

        }
        else
        {
            _heartRefill.SetActive(false);

        }
    }

    /// <summary>
    /// 一括でオン・オフする
    /// </summary>
    /// <param name="objs">設定したいオブジェクト</param>
    /// <param name="active">状態</param>
    private void SetObjActive(GameObject[] objs, bool active = true)
    {
        // Every element must be non-null, since each one is dereferenced.
        for (int i = 0; i < objs.Length; ++i)
        {
            objs[i].SetActive(active);
        }
    }

    public void SetNormalGoods(RES_V190_HeartGoodsList info)
    {
        _buyHeart.SetActive(true);
        heartDataList.Clear();
        priceList.Clear();
        // With a refill available only the refill rows are shown, and no prices are filled and no
        // buy buttons are changed.
        if (canRefill)
        {
            SetObjActive(_normalHeartNoSale, false);
            SetObjActive(_normalHeartSale, false);
            SetObjActive(_normalHeartRefill, true);
        }
        else
        {
            HeartGoodsData data = null;
            // Only heartType 1 entries take part in the normal rows; other types are left for the
            // time-based list.
            foreach (int key in LPCommon.instance._dictHeartData.Keys)
            {
                data = LPCommon.instance._dictHeartData[key];
                if (data.heartType == 1)
                {
                    heartDataList.Add(data);
                }
            }

            // Ascending sort by value, so the smallest pack lands in row 0 and the next in row 1.
            heartDataList.Sort((HeartGoodsData d1, HeartGoodsData d2) =>
            {
                if (d1.value < d2.value)
                {
                    return -1;
                }
                else if (d1.value > d2.value)
                {
                    return 1;
                }
                return 0;
            });

            // An empty or null sale event id means no sale, and only the no-sale rows are shown.
            bool isSale = !string.IsNullOrEmpty(info.heartSaleEventId);

            if (isSale)
            {
                SetObjActive(_normalHeartNoSale, false);
                SetObjActive(_normalHeartSale, true);
                SetObjActive(_normalHeartRefill, false);
            }
            else
            {
                SetObjActive(_normalHeartNoSale, true);
                SetObjActive(_normalHeartSale, false);
                SetObjActive(_normalHeartRefill, false);
            }

            for (int i = 0; i < heartDataList.Count; ++i)
            {
                HeartGoods_V130 good = null;
                // Matches local heart data to the server goods by id, because the server list
                // order is not used.
                foreach (HeartGoods_V130 g in info.heartGoodsList)
                {
                    if (g.id == heartDataList[i].id)
                    {
                        good = g;
                        break;
                    }
                }
                // A missing match stops the whole fill, so rows after it keep old text and
                // priceList stays shorter than heartDataList.
                if (good == null)
                {
                    Logger.Log("SetNormalGoods : Can't find goods.");
                    return;
                }

                if (isSale)
                {
                    // In a sale row the local price is the struck-through original and the server
                    // salePrice is the discounted one.
                    _saleHeartPrice[i].text = heartDataList[i].price.ToString();
                    _saleHeartDiscountPrice[i].text = good.salePrice.ToString();
                }
                else
                {
                    _nosaleHeartPrice[i].text = good.salePrice.ToString();
                }

                priceList.Add(good.salePrice);

                // A negative leftUseNum means no purchase limit, so the button is enabled whatever
                // canBuy says; zero or more defers to canBuy.
                if (good.leftUseNum >= 0)
                {
                    SetBuyButtonState(isSale, i, good.canBuy);
                }
                else
                {
                    SetBuyButtonState(isSale, i, true);
                }
                SetLeftInfoObjState(i, good.leftUseNum);
            }
        }
    }

    /// <summary>
    /// ボタンの状態を制御
    /// </summary>
    /// <param name="isEvent"></param>
    /// <param name="index"></param>
    /// <param name="canBuy"></param>
    private void SetBuyButtonState(bool isEvent, int index, bool canBuy)
    {
        if (isEvent)
        {
            // The button is looked up by the child name "ruby_button" inside the row at the same
            // index as the goods.
            _normalHeartSale[index].transform.Find("ruby_button").GetComponent<UIButton>().isEnabled=canBuy;
        }
        else
        {
            _normalHeartNoSale[index].transform.Find("ruby_button").GetComponent<UIButton>().isEnabled=canBuy;
        }
    }

    /// <summary>
    /// 全部数字次数ラベルの状態を制御
    /// </summary>
    /// <param name="index"></param>
    /// <param name="leftNum"></param>
    private void SetLeftInfoObjState(int index,int leftNum)
    {

        //(1)left_use_numが-1の場合、落略图以外の表示しない。
        bool haveNum = leftNum >= 0;

        // A negative count hides the whole limit display; zero or more shows it with the number
        // written into its "leftLabelNum" child label.
        leftBuyInfoObjs[index].SetActive(haveNum);
        if (haveNum)
        {
            leftBuyInfoObjs[index].transform.Find("leftLabelNum").GetComponent<UILabel>().text = leftNum.ToString();
        }
    }

    public void SetTimeBaseGoods(RES_V190_HeartGoodsList info)
    {
        // Defaults for 0 or 1 goods; counts 2, 3 and 4 or more each override the scroll position,
        // clip height and first item Y below.
        float scrollItemY = 60;
        float regionHeight = 510f;
        float itemStartY = 0f;

        _buyHeart.SetActive(false);

        if (info.heartGoodsList.Count == 2)
        {
            scrollItemY = -65;
            regionHeight = 250f;
            itemStartY = 50;
            _eventDeco.SetActive(true);
            _heartshopDesc.SetActive(true);
        }
        else if (info.heartGoodsList.Count == 3)
        {
            scrollItemY = -10f;
            regionHeight = 365f;
			itemStartY = 110f;
			_eventDeco.SetActive(true);
        }
        else if (info.heartGoodsList.Count >= 4)
        {
            scrollItemY = 40f;
            regionHeight = 510f;
			itemStartY = 195f;
        }

        // Keeps the scroll panel drawn one depth above the popup panel.
        _scroll.panel.depth = panel.depth + 1;
        _scroll.transform.localPosition = new Vector3(3f, scrollItemY, 0f);

        Vector4 region = _scroll.panel.baseClipRegion;
        // Only the height (w) of the clip region changes; its centre and width stay as they were.
        region.w = regionHeight;
        _scroll.panel.baseClipRegion = region;

        // Resets any earlier scroll offset so the list starts at its top.
        _scroll.panel.clipOffset = new Vector2(0f, 0f);

        // Scrolling is only turned on for 5 or more goods; up to 4 fit inside the 510 clip height.
        _scroll.enabled = (info.heartGoodsList.Count > 4);

        int i = 0;
        foreach(HeartGoods_V130 g in info.heartGoodsList)
        {
            GameObject obj = null;

            if (LPCommon.instance._dictHeartData.ContainsKey(g.id))
            {
                Logger.Log("_dictHeartData.ContainsKey id = " + g.id);
                HeartGoodsData data = LPCommon.instance._dictHeartData[g.id];

                if (data.heartType == 1)
                {
                    obj = NGUITools.AddChild(_scroll.gameObject, _heartNormalObj);
                    obj.transform.localScale = Vector3.one;
                    // Items are spaced 120 units downwards from itemStartY, e.g. with 3 goods they
                    // sit at Y 110, -10 and -130.
                    obj.transform.localPosition = new Vector3(0f, itemStartY + i * -120, 0f);
                    obj.name = "heartListItem";
                }
                else
                {
                    obj = NGUITools.AddChild(_scroll.gameObject, _heartUnLimitedObj);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(0f, itemStartY + i * -120, 0f);
                    obj.name = "heartListItem";
                }

                // The prefab must carry a HeartShopListItem, which receives both the server goods
                // and the local data plus both event ids.
                HeartShopListItem script = obj.GetComponent<HeartShopListItem>();
                script.SetInfo(g, data, info.timebaseHeartEventId, info.heartSaleEventId);
            }
            else
            {
                Logger.Log("_dictHeartData.Key not exist!!! = " + g.id);
            }
            // The index also advances for goods skipped for lacking local data, leaving an empty
            // slot at that position.
            ++i;
        }
    }

    public void SetUnlimitHeart()
    {
        _buyHeart.SetActive(false);
        _unlimitedHeart.SetActive(true);
    }

    public void ShowButton()
    {
    }

    /// <summary>
    /// Waits one frame before laying out the request and invite buttons.
    /// </summary>
    private IEnumerator _setButtons()
    {
        yield return null;
        SetButtons();
    }

    public void SetButtons()
    {
        _requestLabel.AssumeNaturalSize();
        Vector3 pos = _requestIcon.transform.localPosition;
        // Centres each icon-and-label pair: a label 120 wide puts the icon at x -60, and the label
        // sits a quarter of the icon width to the right of centre.
        pos.x = -_requestLabel.width / 2f;
        _requestIcon.transform.localPosition = pos;

        pos = _requestLabel.transform.localPosition;
        pos.x = _requestIcon.width / 4f;
        _requestLabel.transform.localPosition = pos;


        // Same centring as the request button, applied to the invite button.
        _inviteLabel.AssumeNaturalSize();
        pos = _inviteIcon.transform.localPosition;
        pos.x = -_inviteLabel.width / 2f;
        _inviteIcon.transform.localPosition = pos;

        pos = _inviteLabel.transform.localPosition;
        pos.x = _inviteIcon.width / 4f;
        _inviteLabel.transform.localPosition = pos;

        isButtonSet = true;
    }

    public void SetInfo(RES_V190_HeartGoodsList info)
    {
        Logger.Log("RES_V190_HeartGoodsList isEnabledTimebaseHeartEvent = " + info.timebaseHeartEventId + " isEnabledHeartSaleEvent = " + info.heartSaleEventId + " heartGoodsList.count = " + info.heartGoodsList.Count +
            ", heartSubscriptionRemainDays = " + info.heartSubscriptionRemainDays + ", isExchangedToday = " + info.isExchangedToday + ", isInfiniteHeartTime = " + info.isInfiniteHeartTime);

        timebaseHeartEventId = info.timebaseHeartEventId;
        heartSaleEventId = info.heartSaleEventId;
        heartSubscriptionRemainDays = info.heartSubscriptionRemainDays;
        // A refill is offered only while the subscription has days left and no exchange was made
        // today; it takes priority over the time-based layout below.
        canRefill = (heartSubscriptionRemainDays > 0) && (info.isExchangedToday == false);

        // Any non-empty time-based event id turns on the event tag and switches off the countdown
        // in SetHeartPurchaseEnable.
        isEnabledTimebaseHeartEvent = !string.IsNullOrEmpty(info.timebaseHeartEventId);
        _eventTag.SetActive (isEnabledTimebaseHeartEvent);

        // The localized format receives the remaining subscription days as its first argument.
        _remainDays.text = string.Format(Localization.Get("lb_brown_remaindays"), heartSubscriptionRemainDays);

        bool isInfinite = info.isInfiniteHeartTime;
        if (isInfinite == true)
        {
            SetUnlimitHeart();
        }
        else
        {
            // SetNormal
            if (canRefill || !isEnabledTimebaseHeartEvent)
            {
                // canRefill and isEnabledTimebaseHeartEvent are set above and read by both calls
                // here, so these assignments have to come first; the countdown only runs when the
                // player has no hearts.
                SetHeartPurchaseEnable(LPCommon.instance.heartCount <= 0);
                SetNormalGoods(info);
            }
            // SetTimeAttack
            else
            {
                SetTimeBaseGoods(info);
            }
        }

        ShowButton();
    }

    private IEnumerator UpdateHeartTime()
    {
        yield return null;
        // The loop ends as soon as the timer reaches zero or a heart is gained, and refreshes the
        // label twice per second until then.
        while (LPCommon.instance.remainingForHeart > 0 && LPCommon.instance.heartCount <= 0)
        {
            yield return new WaitForSeconds(0.5f);

            TimeSpan elapsed = TimeSpan.FromSeconds(LPCommon.instance.remainingForHeart);
            string formatedTime = string.Format("{0:D2}:{1:D2}", elapsed.Minutes, elapsed.Seconds);
            _remainingTime.text = formatedTime; 
        }
     }

    public void OnBuyHeartButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        Logger.Log("LPCommon.instance.ruby = " + LPCommon.instance.ruby);

        // Identifies the pressed row by the grandparent of the clicked object; the first buy
        // object maps to index 0 and any other one is treated as index 1.
        if (UIEventTrigger.current.transform.parent.parent.gameObject == _heartBuyObjs[0])
        {
                // Price and id come from the lists filled by SetNormalGoods, so both need at least
                // two entries; the literal 1 here and 5 below are passed to the purchase info as
                // given.
                Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Reset(PurchaseType.Heart, PayType.Diamond, priceList[0], string.Empty, null, 1, heartDataList[0].id,heartSaleEventId,timebaseHeartEventId));
        }
        else
        {
                Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Reset(PurchaseType.Heart, PayType.Diamond, priceList[1], string.Empty, null, 5, heartDataList[1].id, heartSaleEventId, timebaseHeartEventId));
        }

    }

    public void OnRequestHeartClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // Without a LINE login, the player is sent to the LINE login flow instead of making a
        // request.
        if (LPCommon.instance.lineLogin)
        {
            // get all lineSelect friends
            REQ_GetSentPresentFriends mesg = new REQ_GetSentPresentFriends();
            mesg.nUserNo = LPCommon.instance.user._number;
            // The request carries the user number and mail type 2.
            mesg.nMailType = 2;
            NetworkController.instance.HttpAsyncCall(mesg);
        }
        else
        {
            LineSDKController.instance.LeadLineLogin();
        }
    }

    public void OnInviteButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        // Same login check as the request button; with a login the invited friends request is sent
        // with the user number.
        if (LPCommon.instance.lineLogin)
        {
            // get invite url
            REQ_GetInvitedFriends mesg = new REQ_GetInvitedFriends();
            mesg.nUserNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(mesg);
        }
        else
        {
            LineSDKController.instance.LeadLineLogin();
        }

    }

    public void OnMailButtonClicked()
    {
        // The mail button does nothing when the lobby controller instance is absent.
        if (LobbyUIControl.instance)
        {
            LobbyUIControl.instance.OnMessageButtonClicked();
        }
    }

    public void OnRefillButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        // Refill is offered only when the player has no hearts; otherwise a max-heart message
        // appears and no request is sent.
        if (LPCommon.instance.heartCount <= 0)
        {
            // The exchange request is sent from the dialog callback, so nothing reaches the server
            // until that callback runs.
            LPCommonDialog.ShowOkay(string.Format(Localization.Get("lb_brown_ask_refill"), heartSubscriptionRemainDays), delegate ()
            {
                REQ_V180_HeartExchangeUsingSubscription mesg = new REQ_V180_HeartExchangeUsingSubscription();
                NetworkController.instance.HttpAsyncCall(mesg);
            });
        }
        else
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_error_max_heart"));
        }
    }


    void OnPlayButtonSound()
    {
        Logger.Log("OnPlayButtonSound");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    }

    public void DestroyItem()
    {
        // Removes every child of the scroll object, which holds the items added by
        // SetTimeBaseGoods.
        foreach (Transform child in _scroll.gameObject.transform)
        {
            Destroy(child.gameObject);
        }
    }

    public void OnCloseButtonClicked()
    {
        OnClosePopupButtonClicked();

        // Counts popup closes across sessions in PlayerPrefs; starting at 29, this close makes 30,
        // sends the promotion request and stores 0.
        int closeCount = PlayerPrefs.GetInt("heartShopClose", 0);
        closeCount += 1;

        if(closeCount % 30 == 0)
        {
            REQ_RubyPromotionPopup mesg = new REQ_RubyPromotionPopup();
            mesg.userNo = LPCommon.instance.user._number;
            // The request is sent with promotion popup type 2 and message sequence 0.
            mesg.promotionPopupType = 2;
            mesg.messageSequence = 0;
            NetworkController.instance.HttpAsyncCall(mesg);

            closeCount = 0;
        }
        PlayerPrefs.SetInt("heartShopClose", closeCount);
    }

    public void SetMailCount(int count)
    {
        // A zero or negative count hides the badge and leaves the old number in the label.
        if (count <= 0)
        {
            _mailbg.SetActive(false);
        }
        else
        {
            _mailbg.SetActive(true);
            _mailCount.text = count.ToString();
        }
    }

}
