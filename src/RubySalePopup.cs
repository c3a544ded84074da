/*
 * Shows a ruby sale popup whose look depends on promotionPopupType: type 1 shows _sally and an
 * expiry period, and type 2 shows _leonard. SetInfo builds one RubyListItem row under the scroll
 * view for each goods entry. InitPopup hides both figures and destroys rows left from an earlier
 * SetInfo. Closing may ask for confirmation and may also close an open ContinuePopup and fail the
 * stage mission.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
public class RubySalePopup : LPCommonPopup {
public UnityEngine.GameObject _rubyListItem;

public UnityEngine.GameObject _sally;

public UnityEngine.GameObject _leonard;

public UILabel _period;

public UIScrollView _scroll;

public System.Action _nextAction;

byte _popupType;

public override void OnDestroy() {
    base.OnDestroy();
    _rubyListItem = null;
    _sally = null;
    _leonard = null;
    _scroll = null;
    _period = null;
    _nextAction = null;
}

public void InitPopup() {
    _sally.SetActive(false);

    _leonard.SetActive(false);

    DestroyItem();
}

public void SetInfo(RES_RubyPromotionPopup info) {
    _scroll.panel.depth = this.panel.depth + 1;

    _scroll.transform.localPosition = new Vector3(2f, -130f, 0f);

    _scroll.panel.clipOffset = new UnityEngine.Vector2(0f, 0f);

    // Scrolling is enabled only when there are more than three rows.
    _scroll.enabled = (info.rubyGoods.Count > 3);

    _popupType = info.promotionPopupType;

    _sally.SetActive(_popupType == 1);

    _leonard.SetActive(_popupType == 2);
    if (_popupType == 1) {
        Logger.Log("info.expireDate = " + info.expireDate);

        // expireDate counts milliseconds from the Unix epoch, shifted by TimeUtils.gzHour hours.
        // An expireDate of 3600000 with a gzHour of 8 shows 01/01 09:00.
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours((double)TimeUtils.gzHour);

        DateTime dateTime2 = dateTime.AddMilliseconds((double)info.expireDate);

        _period.text = Localization.Get("lb_rubysale_period") + " ~ " + dateTime2.ToString("MM/dd HH:mm");
    }
    Logger.Log("info.rubyGoods = " + info.rubyGoods.Count);

    int num = 0;
    foreach (RUBYGOODS current in info.rubyGoods) {
        GameObject gameObject = NGUITools.AddChild(this._scroll.gameObject, this._rubyListItem);

        gameObject.transform.localScale = Vector3.one;

        // Rows stack downward 115 units apart, starting at y=115, so the third row (num 2) sits at
        // -115.
        gameObject.transform.localPosition = new Vector3(0f, (float)(115 + num * -115), 0f);

        gameObject.name = "rubyListItem";

        RubyListItem component = gameObject.GetComponent<RubyListItem>();

        // The popup type becomes the row's rubyType.
        component.SetInfo(current, num, _popupType);

        num++;
    }
}

public void OnCloseButtonClicked() {
    Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
    bool bShowContinuePopup = PopupManager.instance.IsPopupShown<ContinuePopup>();
    // Type 1 asks for confirmation only when a ContinuePopup is open and otherwise closes at once.
    // Type 2 always asks. On yes, the delegate handed to SetDelegate calls MissionFail only when a
    // ContinuePopup was open.
    if (_popupType == 1) {
    if (bShowContinuePopup) {
    LPCommonDialog.ShowYesNo(Localization.Get("lb_rubysale_close_sally"), delegate {
            SetDelegate(delegate {
                StageControl.instance._stage.MissionFail();
            }, false);

            PopupManager.instance.GetPopup<ContinuePopup>().OnClosePopupButtonClicked();
            OnClosePopupButtonClicked();
            }, null, "msg_btn_yes", "msg_btn_no", 0);
    } else {
        OnClosePopupButtonClicked();
    }
    } else if (_popupType == 2) {
    LPCommonDialog.ShowYesNo(Localization.Get("lb_rubysale_close_leonard"), delegate {
        SetDelegate(delegate {
            if (bShowContinuePopup) {
                StageControl.instance._stage.MissionFail();
            }
            }, false);

            if (bShowContinuePopup) {
                PopupManager.instance.GetPopup<ContinuePopup>().OnClosePopupButtonClicked();
            }
            OnClosePopupButtonClicked();
            }, null, "msg_btn_yes", "msg_btn_no", 0);
    }

    // Cleared on every close click, even for a type other than 1 or 2, which closes nothing.
    _nextAction = null;
}

/// <summary>
/// Runs the stored follow-up once and then clears it, so a second call does nothing.
/// </summary>
public void CheckNextAction() {
    if (_nextAction != null) {
    _nextAction();

    _nextAction = null;
    }
}

public void DestroyItem() {
    // Destroy takes effect after the current frame, so the loop still visits every child.
    foreach (Transform item in this._scroll.gameObject.transform) {
        UnityEngine.Object.Destroy(item.gameObject);
    }
}
}
