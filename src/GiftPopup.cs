/*
 * Drives one popup that shows either a first-recharge reward panel or a novice reward panel,
 * depending on which SetInfo overload the caller uses, while PopupType (set separately) picks the
 * popup name, the accept behaviour and the close behaviour. The first-recharge SetInfo records a
 * button state in btnState, and OnAcceptClick later reads it to open the shop, report the reward
 * as already taken, or send the claim request. For the NEW type, closing goes through the
 * overridden OnClosePopupButtonClicked. Half a second later that override either shows a newly
 * opened function or asks each stage item to check its level move.
 */
using RENVIVIA;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GiftPopup : LPCommonPopup
{
    #region UIMember
    [SerializeField]
    private GameObject _firstRechargeContainer;

    [SerializeField]
    private UILabel btnLabel;
    [SerializeField]
    private GameObject receiveBtn;

    [SerializeField]
    private UILabel shouchongDesc;
    #endregion

    #region UIMember

    [SerializeField]
    private GameObject _greenHandContainer;
    [SerializeField]
    private UIDraggablePanel2 _greenDragPanel;
    [SerializeField]
    private UILabel _greenBtnLabel;

    [SerializeField]
    private Animator _ani;


    public List<RewardItem> _rewardList = new List<RewardItem>(); // 五个奖励物品


    /// <summary>
    /// Set after the first first-recharge SetInfo fills _rewardList, so later calls leave the
    /// reward items untouched; OnDestroy clears it again.
    /// </summary>
    private bool _isInit = false; 

    public RES_NoviceRewardInfo noviceVaule = new RES_NoviceRewardInfo();

    /// <summary>
    /// Button state for the first-recharge panel: -1 until SetInfo runs, 0 when the reward is not
    /// yet claimable, 1 when it can be accepted, 2 when it has already been received.
    /// </summary>
    private int btnState = -1;

    public bool isEveryRewaed = false;

    private popuptype _pouptype;

    public override void OnDestroy()
    {
        base.OnDestroy();

        this.receiveBtn = null;
        this.btnLabel = null;
        btnState = -1;

        this.StopCoroutine("AniDelay");

        _isInit = false;
    }

    /// <summary>
    /// The returned name depends on PopupType and is also passed to NewbieDotController.Send in
    /// OnAcceptClick; any other type falls back to the base name.
    /// </summary>
    public override string GetName()
    {
        if (this.PopupType == popuptype.GIFT)
        {
            return "FirstRechargeGiftPopup";
        }
        else if(this.PopupType == popuptype.NEW)
        {
            return "GreenHandGiftPopup";
        }
        else
        {
            return base.GetName();
        }
    }

    public void InitPopup()
    {
        Logger.Log("GiftPopup InitPopup");
    }

    public void SetInfo(RES_EveryReward value)
    {

    }

    public void SetInfo(RES_NoviceRewardInfo value)
    {

        // Escape is ignored for the novice panel, and the first-recharge overload sets
        // ignoreEscape back to false.
        ignoreEscape = true;

        _firstRechargeContainer.SetActive(false);
        _greenHandContainer.SetActive(true);

        this.noviceVaule = value;
        isEveryRewaed = false;

        // Clearing first lets the panel be rebuilt with exactly value.rewardInfo.Count items, and
        // the callback fills each item from the entry with the same index.
        _greenDragPanel.RemoveAll();

        _greenDragPanel.Init(value.rewardInfo.Count, (LPUIListItem item, int index) =>
        {
            (item as RewardItem).SetInfo(value.rewardInfo[index], false , false , 1f);
            (item as RewardItem).SetSpecial();
        });

        _greenDragPanel.ResetPosition();
        _greenBtnLabel.text = Localization.Get("lb_msg_accept");

        this.StartCoroutine(this.AniDelay());
    }

    private System.Collections.IEnumerator AniDelay()
    {
        yield return new WaitForSeconds(1f);
        _ani.gameObject.SetActive(true);
    }

    public void SetInfo(RES_FirstPaymentRewardInfo value)
    {

        ignoreEscape = false;

        _firstRechargeContainer.SetActive(true);
        _greenHandContainer.SetActive(false);

        // An already received reward wins over canGet: the button is disabled, given the other
        // sprite and put in state 2 whatever value says.
        if (LPCommon.instance.firstChargeRewardReceived)
        {
            this.btnLabel.text = Localization.Get("lb_yi_ling_qu");
            
            this.receiveBtn.GetComponent<UIButton>().enabled = false;
            btnState = 2;
            UISprite sprite = this.receiveBtn.transform.Find("Background").GetComponent<UISprite>();
            sprite.spriteName = "anniuhuiseda";

        }
        else
        {
            // Re-enables the button in case an earlier call disabled it.
            receiveBtn.GetComponent<UIButton>().enabled = true;

            UISprite sprite = this.receiveBtn.transform.Find("Background").GetComponent<UISprite>();
            sprite.spriteName = "anniuhuangseda";

            if (value.canGet)
            {
                this.btnLabel.text = Localization.Get("lb_msg_accept");
                btnState = 1;
            }
            else
            {
                // State 0 leaves btnLabel as it was, and OnAcceptClick then sends the player to
                // the shop instead of claiming.
                btnState = 0;
            }
        }

        // Keeps an open RubyShopPopup in step with the same received and canGet flags.
        if (PopupManager.instance.IsPopupShown<RubyShopPopup>())
        {
            PopupManager.instance.GetPopup<RubyShopPopup>().changeFirstState(LPCommon.instance.firstChargeRewardReceived, value.canGet);
        }

        // Drops the first entry when more than five are given, so six entries become the last
        // five; this changes the list held by the caller.
        if (value.rewardInfo.Count > 5)
        {
            value.rewardInfo.RemoveAt(0);
        }

        // Each _rewardList slot reads the entry at its own index, so rewardInfo needs at least as
        // many entries as _rewardList.
        if (!_isInit)
        {
            int count = this._rewardList.Count;
            for (int i = 0; i < count; i++)
            {
                this._rewardList[i].SetInfo(value.rewardInfo[i], false, true, 1f);
            }

            _isInit = true;
        }

        shouchongDesc.text = Localization.Get("lb_rechage_reward_des_new");
    }

    public void OnCloseButtonClicked()
    {
        if (this.PopupType == popuptype.NEW)
        {
            // Reports each novice reward from index 1 on, skipping entry 0.
            for (int i = 1; i < noviceVaule.rewardInfo.Count; i++)
            {
                GrowthyController.CommonRewardItemEvent(LPCommon.instance.curLevel, noviceVaule.rewardInfo[i].rewardType,
                    (int)noviceVaule.rewardInfo[i].rewardAmount, "giftReward");
            }

            // Registers CheckNextPopupOnStart through SetDelegate before closing, so the next
            // start-up popup check is tied to this close.
            this.SetDelegate(() =>
            {
                LPCommon.instance.CheckNextPopupOnStart();
            }, false);
            OnClosePopupButtonClicked();
        }
        else
        {
            OnClosePopupButtonClicked();
        }

    }

    public popuptype PopupType
    {
        get
        {
            return this._pouptype;
        }
        set
        {
            this._pouptype = value;

            switch (this._pouptype)
            {
                case popuptype.NEW:
                    break;
                case popuptype.GIFT:
                    break;
                case popuptype.EVERYREWARDS:
                    break;
            }
        }
    }


    public void OnAcceptClick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // The novice path claims and closes at once, without the reward events or the delegate
        // that OnCloseButtonClicked adds.
        if (this.PopupType == popuptype.NEW)
        {
            NewbieDotController.Send("popup", "touch", this.GetName(), "getnewbiegift");

            REQ_GetNoviceReward req = new REQ_GetNoviceReward();
            req.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(req, true, false);
            OnClosePopupButtonClicked();
        }
        else if(PopupType == popuptype.GIFT)
        {
            // State 0: ClearDelegate drops any earlier delegate so that only showRubyShopPop is
            // registered, and then the popup closes.
            if (btnState == 0)
            {
                ClearDelegate();
                SetDelegate(showRubyShopPop, false);
                OnCloseButtonClicked();
                return;
            }
            else if (btnState == 2)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_already_rewarded"));
                OnCloseButtonClicked();
                return;
            }


            // Reached with btnState 1, or with -1 if SetInfo never ran; the popup stays open after
            // the request.
            NewbieDotController.Send("popup", "touch", this.GetName(), "getfirstchargegift");

            REQ_GetFirstPaymentReward req = new REQ_GetFirstPaymentReward();
            req.userNo = LPCommon.instance.user._number;
            NetworkController.instance.HttpAsyncCall(req, true, false);
        }
        else
        {
            OnClosePopupButtonClicked();
        }
    }

    private void showRubyShopPop()
    {
        ShopPopup.Show(3).SetDelegate(FuncOpenHelper.instance.OnFirstChargeRewardPopupClosed);
    }

    public void OnDisable()
    {
  
    }
    #endregion


    /// <summary>
    /// The inherited close flag makes repeat calls do nothing, so the novice follow-up is scheduled
    /// only once per close.
    /// </summary>
    public override void OnClosePopupButtonClicked()
    {
        if (!close)
        {
            base.OnClosePopupButtonClicked();

            if (this.PopupType == popuptype.NEW)
            {
                this.GotGreenHandGift();

            }
        }
    }

    private void GotGreenHandGift()
    {
        // Invoke by method name with a 0.5 s delay runs OnGotGreenHandGiftPopupClosed after the
        // close has begun.
        this.Invoke("OnGotGreenHandGiftPopupClosed", 0.5f);
    }

    private void OnGotGreenHandGiftPopupClosed()
    {
        // A pending new function takes priority; otherwise every item in the stage scroll list is
        // cast to HorizontalStage and asked to check its level move.
        if (FuncOpenHelper.instance.HasNewFunc())
        {
            FuncOpenHelper.instance.ShowFuncOpenPopup();
        }
        else
        {
            List<LPUIListItem> arr = HorizontalStageController.instance._scroll.mList;
            int count = arr.Count;
            for (int i = 0; i < count; i++)
            {
                (arr[i] as HorizontalStage).CheckMoveLevel();
            }
        }
    }
}
