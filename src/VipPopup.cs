/*
 * Drives the monthly VIP card popup. SetInfo takes the server's gift record and sets the
 * remaining-time display and countdown. It then derives the button state from whether the card was
 * bought and today's gift taken, fills the pack and daily reward items, and syncs the shop popup
 * and lobby flags. OnReceiveBtnClick acts on that state: it starts a purchase, requests the daily
 * gift or shows an already-received note. ReceiceEveryDay applies a gift claim, and ShowBtnLabel
 * turns the state into button text or hides the button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENVIVIA;
using UnityEngine;

public class VipPopup : LPCommonPopup
{
    private static System.Action _onHide;
    
    public GameObject receiveBtn;

    public UILabel btnLabel;
    [SerializeField]
    private GameObject[] _items;  

    /// <summary>
    /// Error means no action is offered; ShowBtnLabel hides the button in that state.
    /// </summary>
    public VIPBtnState btnState = VIPBtnState.Error;

    public UILabel residueTimeLabel;

    public GameObject everyRewardObj;
    [SerializeField]
    private GameObject _rewardIcon;

    private int coinNum;
    /// <summary>
    /// Remaining card time in seconds, decremented each second by _TimeCountDown.
    /// </summary>
    private long countDownTime;
    /// <summary>
    /// _hasPay keeps the paid flag from the last SetInfo; _clickPay is set once the player presses
    /// Pay.
    /// </summary>
    private bool _hasPay;
    private bool _clickPay;

    public override void OnDestroy()
    {
        base.OnDestroy();
        btnState = VIPBtnState.Error;
        receiveBtn = null;
        btnLabel = null;
    }

    public void SetInfo(RES_VipGiftInfo msg)
    {
        // Runs before _hasPay is updated, so it sees the previous record. The effect plays only on
        // the first refresh after the player pressed Pay on an unpaid card.
        ShowRewardEffect();

        SetDelegate(null, false);
        if (msg.residueTime > 0)
        {
            // residueTime arrives in milliseconds; for example, 90000000 ms becomes 90000 s.
            countDownTime = msg.residueTime / 1000;
            residueTimeLabel.transform.parent.gameObject.SetActive(true);
            residueTimeLabel.text = showTime(countDownTime);

            TimeSpan span1 = TimeSpan.FromSeconds(countDownTime);
            // The per-second countdown starts only when less than a day remains. That is also when
            // the label's parent is hidden, so the time is visible only while a day or more is
            // left.
            if (span1.Days <= 0)
            {
                StartCoroutine(_TimeCountDown());
            }

            if (countDownTime < 24 * 3600)
            {
                residueTimeLabel.transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            countDownTime = 0;
            residueTimeLabel.transform.parent.gameObject.SetActive(false);
        }

        //是否购买设置按钮状态
        float alpha = 1;
        if (msg.hasPay)
        {
            _hasPay = true;
            // Once the card is bought, the pack items are drawn at half alpha.
            alpha = 0.5f;
            _rewardIcon.SetActive(true);

            if (!msg.hasReceive)
            {
                btnState = VIPBtnState.Receive;
            }
            else
            {
                btnState = VIPBtnState.Complete;
                TimeSpan span = TimeSpan.FromMilliseconds(msg.residueTime);
                // After today's gift is taken, a card with less than a day left gets no button
                // instead of the received note.
                if (span.Days <= 0)
                {
                    btnState = VIPBtnState.Error;
                }
            }
        }
        else
        {
            _hasPay = false;
            btnState = VIPBtnState.Pay;
            _rewardIcon.SetActive(false);
        }

        for (int i = 0; i < _items.Length; i++)
        {
            // Each slot in _items takes the pack entry at the same index, so packsDatalst must
            // hold at least as many entries as _items.
            _items[i].GetComponent<RewardItem>().SetInfo(msg.packsDatalst[i], true, false, alpha);
        }

        everyRewardObj.GetComponent<RewardItem>().SetInfo(msg.everyRewardData, true, false, 1f);
        // The daily amount is kept for the Receive button text and the claim dialog.
        coinNum = (int)msg.everyRewardData.rewardAmount;

        ShowBtnLabel();

        // The shop popup and lobby package flags are updated only while the shop popup is open.
        if (PopupManager.instance.IsPopupShown<ShopPopup>())
        {
            PopupManager.instance.GetPopup<ShopPopup>().changgePayState(msg.hasPay, msg.hasReceive);

            if (LobbyUIControl.instance != null)
            {
                LobbyUIControl.instance.res_ShopPackages.isPayment = msg.hasPay;
                LobbyUIControl.instance.res_ShopPackages.isGetToday = msg.hasReceive;
            }
        }
    }

    /// <summary>
    /// 关闭按钮点击
    /// </summary>
    public void OnCloseButtonClicked()
    {
        OnClosePopupButtonClicked();
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    public void OnReceiveBtnClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        // Without a third-party bind, a channel-limited shop blocks every button action, and the
        // dialog leads the player to settings.
        if (!LPCommon.ThirdBindResult && PopupManager.instance.GetPopup<ShopPopup>().IsCurrentChannelLimit())
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_channel_limit"),()=>
            {
                LobbyUIControl.instance.OnSettingButtonClicked();
            });
            return;
        }

        switch (btnState)
        {
            case VIPBtnState.Pay:
                // Marks the click so ShowRewardEffect plays when the next SetInfo reports the
                // purchase.
                _clickPay = true;

                NewbieDotController.Send("popup", "touch", GetName(), "buymonthcard");

                if (Singleton<PurchaseManager>.Instance.CheckCanProcessIapFlow())
                {
                    var purchaseInfo = PurchaseInfo.Reset(PurchaseType.Package, PayType.None, SMSBillingUtil.GetMoney(SMSBillingUtil.Enum_SMS_B_Item.Chaozhilibao) * 10, null, null, SMSBillingUtil.Enum_SMS_B_Item.Chaozhilibao);
                    Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
                }

                break;
            case VIPBtnState.Receive:
                NewbieDotController.Send("popup", "touch", GetName(), "getmonthcardgift");

                REQ_GetEveryDayAward req = new REQ_GetEveryDayAward();
                req.userNo = LPCommon.instance.user._number;

                NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
                break;
            case VIPBtnState.Complete:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_monthcard_hasRec"));
                Logger.Log("has Complete");
                break;
            default:
                Logger.Log("VIT Btn erroe");
                break;
        }


    }

    public string showTime(long Time)
    {
        string date = string.Empty;

        TimeSpan span1 = TimeSpan.FromSeconds(Time);
        // Days are rounded up, so 90000 s (1 day 1 hour) reads as 2 days. Under a day it shows
        // hours and minutes; under an hour, minutes and seconds. Zero or negative time falls to
        // the over text, since a negative span has negative components.
        int day = span1.Days + 1;
        if (span1.Days > 0)
        {
            date = string.Format(Localization.Get("lb_msg_date_d"), day.ToString());
        }
        else if (span1.Days == 0 && span1.Hours > 0)
        {
            date = string.Format(Localization.Get("lb_msg_date_hm"), span1.Hours.ToString(), span1.Minutes.ToString());
        }
        else if (span1.Days == 0 && span1.Hours == 0 && span1.Minutes > 0 && span1.Seconds >= 0)
        {
            date = string.Format(Localization.Get("lb_msg_date_ms"), span1.Minutes.ToString(), span1.Seconds.ToString());
        }
        else if (span1.Days == 0 && span1.Hours == 0 && span1.Minutes == 0 && span1.Seconds > 0)
        {
            date = string.Format(Localization.Get("lb_msg_date_ms"), "0", span1.Seconds.ToString());
        }
        else
        {
            date = Localization.Get("lb_tip_over");
        }
        return date;
    }

    /// <summary>
    /// 倒计时线程
    /// </summary>
    /// <returns></returns>
    IEnumerator _TimeCountDown()
    {
        // Draws the value, waits a second, then decrements. Starting at 3, it shows 3, 2 and 1,
        // then the over text.
        while (countDownTime > 0)
        {
            residueTimeLabel.text = showTime(countDownTime);

            float max = 1;
            yield return new WaitForSeconds(max);

            countDownTime--;
        }

        if (countDownTime <= 0)
        {

            // At zero the button moves to Error, which hides it.
            btnState = VIPBtnState.Error;
            ShowBtnLabel();
            residueTimeLabel.text = showTime(countDownTime);
            yield return null;
        }
    }


    /// <summary>
    /// 奖励物品出现特效
    /// </summary>
    public void ShowRewardEffect()
    {
        if (_hasPay)
        {
            return;
        }

        if (!_clickPay)
        {
            return;
        }

        for (int i = 0; i < _items.Length; i++)
        {
            _items[i].GetComponent<RewardItem>().imageIcon.alpha = 0.5f;
        }
        // Starts the icon at three times its size. Chained tweens then shrink it to 0.9 at 0.2 s,
        // grow it to 1.2 at 0.4 s and settle it at 1 at 0.6 s, each lasting 0.15 s.
        _rewardIcon.transform.localScale = new Vector3(3,3,3);
        _rewardIcon.SetActive(true);

        var ut = _rewardIcon.GetComponent<UITweener>();
        ut.ResetToBeginning();
        ut.PlayForward();

        iTween.ScaleTo(_rewardIcon, iTween.Hash(
            "x", 0.9f,
            "y", 0.9f,
            "delay", 0.2f,
            "time", 0.15f,
            "easetype", iTween.EaseType.linear
            ));

        iTween.ScaleTo(_rewardIcon, iTween.Hash(
            "x", 1.2f,
            "y", 1.2f,
            "delay", 0.4f,
            "time", 0.15f,
            "easetype", iTween.EaseType.linear
            ));

        iTween.ScaleTo(_rewardIcon, iTween.Hash(
            "x", 1f,
            "y", 1f,
            "delay", 0.6f,
            "time", 0.15f,
            "easetype", iTween.EaseType.linear
            ));
    }

    //已领取每月礼包

    public void ReceiceEveryDay()
    {
        // With less than a day left the card ends after this claim, so the button goes to Error
        // and the shop is told the card is neither paid nor claimed. Otherwise both shop flags are
        // set true.
        btnState = VIPBtnState.Complete;
        
        TimeSpan span1 = TimeSpan.FromSeconds(countDownTime);
        if (span1.Days <= 0)
        {
            btnState = VIPBtnState.Error;
        }

        string msg = string.Format(Localization.Get("lb_00030"), coinNum);
        LPCommonDialog.ShowOkay(msg, null);
        ShowBtnLabel();
        if (PopupManager.instance.IsPopupShown<ShopPopup>())
        {
            if (span1.Days < 1)
            {
                PopupManager.instance.GetPopup<ShopPopup>().changgePayState(false, false);
            }
            else
            {
                PopupManager.instance.GetPopup<ShopPopup>().changgePayState(true, true);
            }
        }

        LobbyUIControl.instance.res_ShopPackages.isGetToday = true;
    }

    /// <summary>
    /// 显示按钮文字
    /// </summary>
    private void ShowBtnLabel()
    {
        switch (btnState)
        {
            case VIPBtnState.Pay:
                receiveBtn.SetActive(true);
                btnLabel.text = string.Format(Localization.Get("lb_monthcard_buy"), SMSBillingUtil.GetMoney(SMSBillingUtil.Enum_SMS_B_Item.Chaozhilibao));
                break;
            case VIPBtnState.Receive:
                receiveBtn.SetActive(true);
                btnLabel.text = string.Format(Localization.Get("lb_00031"), coinNum);
                break;
            case VIPBtnState.Complete:
                receiveBtn.SetActive(true);
                btnLabel.text = Localization.Get("lb_00032");
                break;
            case VIPBtnState.Error:
                receiveBtn.SetActive(false);
                break;
            default:
                break;
        }
    }
}
