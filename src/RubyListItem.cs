/*
 * Fills one shop row in one of two layouts. SetInfo shows a ruby pack: its icon, base and total
 * counts, an optional discount tag and bonus, and a price in yen or dollars depending on
 * LPLocalization.LPLanguage. It also stores the goods data for a later purchase. SetRechargeInfo
 * instead shows a first-recharge or month-card row, and changeFirstState or changgePayState then
 * toggle that row's sprites. OpenPanel and RubyItemButtonClickedSound act according to the stored
 * _itemType and goodsAmount.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
public class RubyListItem : UIDragScrollView {
public UISprite _rubyIcon;

public UILabel _bonus;

public UILabel _preCount;

public UILabel _curCount;

public UILabel _price;

public UnityEngine.GameObject nomalObj;

public UnityEngine.GameObject rechargeObj;

public UISprite _rechargeIcon;

public UISprite _rechargeInfo;

public UILabel _rechargePrice;

public UnityEngine.GameObject zheObj;

string _strPrice;

public UISprite _yuanSprite;

public UISprite _ChaKanSprite;

public UISprite _LingquSprite;

public UnityEngine.GameObject priceObj;

string productID;

string priceJP;

string priceUSD;

uint goodsNo;

uint goodsAmount;

byte goodsType;

uint baseNum;

/// <summary>
/// SetInfo sets this to nomal and SetRechargeInfo sets it to the given type. OpenPanel reacts only
/// to the two recharge types.
/// </summary>
ItemType _itemType;

public enum ItemType : int {nomal, firstRecharge, mouthCard}

void OnDestroy() {
    _rubyIcon = null;
    _bonus = null;
    _preCount = null;
    _curCount = null;
    _price = null;
}

public void SetInfo(RUBYGOODS info, System.Int32 index, System.Byte rubyType = (System.Byte)0) {
    // Switches to the normal layout, which a row that showed the recharge layout needs.
    rechargeObj.SetActive(false);
    nomalObj.SetActive(true);

    _itemType = RubyListItem.ItemType.nomal;
    string text = string.Format(
        "info.productId = {0}, info.nGoodsNo = {1} , nGoodsPriceUSD = {2}, nGoodsPriceJPY = {3}, nGoodsDiscountRatio = {4}, isGoodsDiscount = {5}",
        info.productId,
        info.nGoodsNo,
        info.nGoodsPriceUSD,
        info.nGoodsPriceJPY,
        info.nGoodsDiscountRatio,
        info.isGoodsDiscount
    );

    Logger.Log(text);

    productID = info.productId;

    goodsNo = info.nGoodsNo;

    goodsAmount = info.nGoodsAmount;

    goodsType = rubyType;

    // The clamp limits the sprite to five names. Index 0 gives ruby_shop_001, and index 7 is
    // clamped to 4, giving ruby_shop_005.
    index = Mathf.Clamp(index, 0, 4);

    _rubyIcon.spriteName = "ruby_shop_00" + (index + 1).ToString();

    _rubyIcon.MakePixelPerfect();

    _preCount.gameObject.SetActive(true);

    // The base count leaves out the bonus: a 120 total with a 20 bonus shows 100.
    baseNum = info.nGoodsAmount - info.nBonusItemCount;

    _preCount.text = baseNum.ToString();

    _curCount.transform.localPosition = new Vector3(-30f, -4f, 0f);

    _curCount.text = info.nGoodsAmount.ToString();

    // A zero ratio hides both the discount tag and the bonus. Any other ratio shows the ratio
    // followed by the localized suffix, and shows the bonus count.
    if (info.nGoodsDiscountRatio == 0) {
    _bonus.gameObject.SetActive(false);

    zheObj.SetActive(false);
    } else {
    zheObj.SetActive(true);

    zheObj.transform.Find("Label").GetComponent<UILabel>().text = info.nGoodsDiscountRatio .ToString()+ Localization.Get("lb_zhe");

    _bonus.gameObject.SetActive(true);

    _bonus.text = info.nBonusItemCount.ToString();
    }
    // For Japanese, both strings show yen with group separators. Otherwise _strPrice keeps two
    // decimals and _price drops them, so 1234 gives 1,234.00 and 1,234.
    _strPrice = ((LPLocalization.LPLanguage == UnityEngine.SystemLanguage.Japanese) ? info.nGoodsPriceJPY.ToString("N0") : info.nGoodsPriceUSD.ToString("#,###.00"));

    _price.text = ((LPLocalization.LPLanguage != UnityEngine.SystemLanguage.Japanese) ? info.nGoodsPriceUSD.ToString("#,###") : ("&" + info.nGoodsPriceJPY.ToString("N0")));

    // The localized mark goes only on _strPrice, not on the displayed _price.
    _strPrice = Localization.Get("lb_purchase_language_mark") + _strPrice;

    priceJP = info.nGoodsPriceJPY.ToString();

    priceUSD = info.nGoodsPriceUSD.ToString();
}

public void SetRechargeInfo(ItemType type, bool isPayment, bool isGetToday, bool isReceive, bool canReceive) {
nomalObj.SetActive(false);

rechargeObj.SetActive(true);

_itemType = type;

// Any type other than firstRecharge, nomal included, gets the VIP sprites and the pay-state logic.
bool bFirst = _itemType == ItemType.firstRecharge;
if (bFirst) {

_rechargeIcon.spriteName = "icon_recharge";
} else {

_rechargeIcon.spriteName = "icon_vip";
}

_rechargeIcon.MakePixelPerfect();
if (bFirst) {

_rechargeInfo.spriteName = "icon_text_firstRecharge_info";
} else {

_rechargeInfo.spriteName = "icon_text_vip_info";
}

_rechargeInfo.MakePixelPerfect();
if (!bFirst) {
changgePayState(isPayment, isGetToday);
} else {
changeFirstState(isReceive, canReceive);
}
}

public void changeFirstState(System.Boolean isReceive, System.Boolean canReceive) {
    // Already received shows only the view sprite and clears the price text. Not claimable shows
    // the price. Otherwise the claim sprite shows.
    if (isReceive) {
    _rechargePrice.text = string.Empty;

    _LingquSprite.gameObject.SetActive(false);

    _ChaKanSprite.gameObject.SetActive(true);

    priceObj.gameObject.SetActive(false);
    } else if (!canReceive) {

    _LingquSprite.gameObject.SetActive(false);

    _ChaKanSprite.gameObject.SetActive(false);

    priceObj.gameObject.SetActive(true);

    _rechargePrice.text = "6";
    } else {

    _LingquSprite.gameObject.SetActive(true);

    _ChaKanSprite.gameObject.SetActive(false);

    priceObj.gameObject.SetActive(false);
    }
}

public void changgePayState(System.Boolean isPayment, System.Boolean isGetToday) {
    // Paid with today's reward taken shows the view sprite. Paid but not taken shows the claim
    // sprite. Unpaid shows the price.
    if (isPayment) {
    if (isGetToday) {
    _LingquSprite.gameObject.SetActive(false);

    _ChaKanSprite.gameObject.SetActive(true);

    priceObj.gameObject.SetActive(false);
    } else {

    _LingquSprite.gameObject.SetActive(true);

    _ChaKanSprite.gameObject.SetActive(false);

    priceObj.gameObject.SetActive(false);
    }
    } else {

    _LingquSprite.gameObject.SetActive(false);

    _ChaKanSprite.gameObject.SetActive(false);

    priceObj.gameObject.SetActive(true);

    _rechargePrice.text = "28";
    }
}

public void OpenPanel() {
    Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    // If the network check reports offline, the method stops after the sound has played.
    if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) {
        return;
    }

    if(_itemType == ItemType.firstRecharge) {

        LPCommon.instance.firstChargeRewardView = true;

        LPPopupController.instance.RequestFirstChangeInfo();
    } else if (_itemType == ItemType.mouthCard) {
        // A month-card row requests VIP gift info for the current user.
        var req = new REQ_VipGiftInfo();

        req.userNo = LPCommon.instance.user._number;

        NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
    }
}

void RubyItemButtonClickedSound() {
    Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

    // Blocks any purchase that would push the balance past 99999. With 99950 rubies, a 60-ruby
    // pack gives 100010, so the exceed dialog shows and nothing is bought.
    if (LPCommon.instance.ruby + (long)goodsAmount > 99999L) {
    LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_exceed"), null);

    return;
    }
    // The purchase amount is the total including the bonus. baseNum, the count without the bonus,
    // goes along as an extra argument.
    PurchaseInfo purchaseInfo = PurchaseInfo.Reset(PurchaseType.Diamond, PayType.Diamond, (int)goodsAmount, null, null, new object[] {
        baseNum
    });

    Singleton<PurchaseManager>.Instance.Purchase(purchaseInfo);
}
}
