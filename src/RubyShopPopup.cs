/*
 * Runs a ruby shop popup whose rows sit in a scroll view. InitPopup hides both legal guide labels
 * and the event tag and shows the loading label. changeFirstState and changgePayState pass
 * recharge state changes to the RubyListItem at child position 3 and at child position 4 of the
 * scroll view.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
public class RubyShopPopup : LPCommonPopup {
public UnityEngine.GameObject _rubyListItem;

public UIScrollView _scroll;

public UILabel _specificGoodsLawGuide;

public UILabel _fundingLawGuide;

public UnityEngine.GameObject _eventTag;

public UILabel _loadingLabel;
/// <summary>
/// Lists the two recharge row types, firstRecharge first and mouthCard second.
/// </summary>
RubyListItem.ItemType[] additionalItems = new RubyListItem.ItemType[]
		{
			RubyListItem.ItemType.firstRecharge,
			RubyListItem.ItemType.mouthCard
		};

public override void OnDestroy() {
    base.OnDestroy();
    _rubyListItem = null;
    _scroll = null;
    _specificGoodsLawGuide = null;
    _fundingLawGuide = null;
    _eventTag = null;
}

public void InitPopup() {
    _specificGoodsLawGuide.gameObject.SetActive(false);

    _fundingLawGuide.gameObject.SetActive(false);

    _eventTag.SetActive(false);

    _loadingLabel.gameObject.SetActive(true);
}

public void SetInfo(RES_GetRubyGoodsList info) {
}

public void changeFirstState(System.Boolean isReceive, System.Boolean canReceive) {
    // GetChild(3) throws if the scroll view has fewer than four children. The null check only
    // covers a child that has no RubyListItem.
    RubyListItem component = _scroll.transform.GetChild(3).GetComponent<RubyListItem>();

    if (component != null) {
    component.changeFirstState(isReceive, canReceive);
    }
}

public void changgePayState(System.Boolean isPayment, System.Boolean isGetToday) {
    // The same rule applies here, with index 4 needing at least five children.
    RubyListItem component = _scroll.transform.GetChild(4).GetComponent<RubyListItem>();

    if (component != null) {
    component.changgePayState(isPayment, isGetToday);
    }
}

public void OnCloseButtonClicked() {
    OnClosePopupButtonClicked();
}

public void DestroyItem() {
    // Destroy takes effect after the current frame, so the loop still visits every child.
    foreach (Transform item in this._scroll.gameObject.transform) {
        UnityEngine.Object.Destroy(item.gameObject);
    }
}
}
