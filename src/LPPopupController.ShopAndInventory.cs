/*
 * Handles server responses for heart subscriptions, welcome and login stamps, stage and share
 * rewards, asset sync, shop lists and inventory. Each handler first checks the message's result or
 * error code. On failure it shows a localized dialog or an item-info toast and returns. On success
 * it updates shared state on LPCommon.instance, refreshes lobby or popup UI, and sends
 * GrowthyController logs. Some handlers do not show UI at once: they store a delegate on
 * LPCommon.instance (welcomeGiftEvent, gotEventReward, WelcomeStampEvent, heartChargeEvent,
 * stampEvent) that something else invokes later, and each assignment replaces any delegate stored
 * before.
 */
using UnityEngine;
using RENVIVIA;
using System;

public partial class LPPopupController : MonoBehaviour
{

	/// <summary>
	/// An expired event gets its own message and any other non-OK code gets the generic failure
	/// message. Only an ERR_OK response is passed on to NewLobbyControl.instance.
	/// </summary>
	private void OnHeartSubscriptionSaleInfo( RES_V180_HeartSubscriptionSaleInfo msg )
	{
		// 오류 응답 처리
        if(msg.resultCode != (int)LINEPOP2_ERROR_CODE.ERR_OK )
        {
            LINEPOP2_ERROR_CODE eErrorCode = (LINEPOP2_ERROR_CODE)msg.resultCode;
            if( eErrorCode == LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_EXPIRED_EVENT )
            {
                LPCommonDialog.ShowOkay( Localization.Get("lb_event_end"), null);
            }
            else
            {
                LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
            }
            return;
        }
		
		NewLobbyControl.instance.OnHeartSubscriptionSaleInfo( msg );
	}
	
    /// <summary>
    /// Not enough ruby opens a yes/no dialog instead of a plain OK dialog. Every other unlisted
    /// code falls to the generic failure message, and all failures return before any logging.
    /// </summary>
    private void OnBuyHeartSubscription( RES_V180_BuyHeartSubscription msg )
    {
		// 구독권구매 응답 처리
        if(msg.resultCode != (int)LINEPOP2_ERROR_CODE.ERR_OK )
        {
			switch( (LINEPOP2_ERROR_CODE)msg.resultCode )
			{
			case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_EXPIRED_EVENT:
				// 이벤트 종료.
                LPCommonDialog.ShowOkay(Localization.Get("lb_event_end"), null);
				break;
			case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_PURCHASED:
				// 이미 구입했습니다.
                LPCommonDialog.ShowOkay(Localization.Get("lb_brown_already_purchased"), null);
				break;
			case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:
				// 재화가 부족합니다.
				LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"),
                    () =>
                    {
                        // Runs only when the player presses yes; the no button has a null
                        // callback, so it only closes the dialog.
                        LobbyUIControl.instance.OnRubyShopButtonClicked();
                    },
                    null, "msg_btn_yes", "msg_btn_no");
				break;
			default:
                LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}
			return;
        }

        GrowthyController.ItemLogDailyHeart(LPCommon.instance.lastLevel);

        // Difference between the server's new ruby total and the locally stored ruby, which this
        // handler does not update: with currentRuby 70 and a stored ruby of 100, iUsePrice is -30.
        int iUsePrice = (msg.currentRuby - LPCommon.instance.ruby);
        GrowthyController.MoneyLogDailyHeart(iUsePrice.ToString(), msg.currentRuby.ToString());

        LPCommonDialog.ShowOkay(Localization.Get("lb_brown_purchase_success"), null);
    }

    /// <summary>
    /// An already-claimed reward is shown as a toast through LPCommonShowItems, not as a dialog.
    /// Only ERR_OK reaches the refill log and the success dialog.
    /// </summary>
    private void OnHeartExchangeUsingSubscription(RES_V180_HeartExchangeUsingSubscription msg)
    {
		// 보상 교환 응답 처리
        if(msg.resultCode != (int)LINEPOP2_ERROR_CODE.ERR_OK )
        {
			switch( (LINEPOP2_ERROR_CODE)msg.resultCode )
			{
			case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_EXPIRED_EVENT:
				// 이벤트 종료.
                LPCommonDialog.ShowOkay(Localization.Get("lb_event_end"), null);
				break;
			case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_REWARDED:
				// 이미 보상 받음.
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_already_rewarded"));
				break;
			default:
                LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}
			return;
        }
		
        GrowthyController.MoneyLogRefillDailyHeart();

        LPCommonDialog.ShowOkay(Localization.Get("lb_brown_refill_success"), null);
    }

    private void OnNotifyWakeUpReward( RES_V170_NotifyWakeUpReward msg )
	{
		Logger.Log("RES_V170_NotifyWakeUpReward");
		// The popup is not shown here; the delegate captures msg and shows the welcome gift popup
		// only when LPCommon invokes welcomeGiftEvent.
		LPCommon.instance.welcomeGiftEvent = delegate() {
			_lobbyUIControl.ShowWelcomeGiftPopup(msg);
		};
    }

    private void OnEventStageReward( RES_V170_EventStageRewardNotify msg )
    {
        Logger.Log("RES_V170_EventStageRewardNotify");
        // The stored delegate receives a continuation. It shows the reward popup and calls next
        // from the popup's callback, skipping the call when next is null, so callers can chain
        // further popups after this one.
        LPCommon.instance.gotEventReward = delegate (System.Action next) {
            _lobbyUIControl.ShowEventRewardPopup(msg, delegate () {
                if( next != null )
                    next();
            });
        };
    }

    private void OnNewbieGetMsg( RES_V170_NewbieStampBonus msg )
    {
        // Nothing is logged when isReward is false.
        if( msg.isReward )
        {
            // rewardDay is zero-based here: a rewardDay of 0 is formatted into lb_00037 as day 1.
            int iDay = (int)msg.rewardDay + 1;
            string day = string.Format(Localization.Get("lb_00037"),iDay);

            GrowthyController.SendSeventDayLog(day);
        }
    }

	private void OnNewbieLoginStamp( RES_V170_NewbieStamp msg )
	{
		bool bHasShow = msg.hasShow;

        // welcomeShow is stored and the lobby stamp UI is refreshed before any early return, so
        // the lobby reflects hasShow even when no popup follows.
        LPCommon.instance.welcomeShow = msg.hasShow;
        NewLobbyControl.instance.ShoworCloseWelcomeStamp();
        
		if( bHasShow )
		{
			return;
		}
		// A first login shows the stamp popup at once only when one of the two static welcome
		// flags is set. Otherwise it stores a WelcomeStampEvent delegate that shows the popup
		// later.
		if(msg.firstLogin)
		{
			Logger.Log("RES_V170_NewbieStamp firstLogin " + msg.firstLogin);
			if(LPCommon.isWelcomeShowNow || LPCommon.FirstOpenWelcome)
			{
				LPCommon.isWelcomeShowNow = false;
				LPCommon.FirstOpenWelcome = false;
                // Both welcome flags are already cleared at this point, so an empty reward list
                // uses up the flags without showing any popup.
                if(msg.rewards.Count != 0)
                {
                    WelcomeStampPopup newPopup = PopupManager.instance.GetPopup<WelcomeStampPopup>();
                    newPopup.InitPopup(msg);
                    newPopup.ShowPopup();
                }
			}
			else
			{
                LPCommon.instance.WelcomeStampEvent = () => {
                    WelcomeStampPopup newPopup = PopupManager.instance.GetPopup<WelcomeStampPopup>();
                    newPopup.InitPopup(msg);
                    newPopup.ShowPopup();
                };
            }
        }
		else
		{
			// On a later login the popup appears only while FirstOpenWelcome is still true.
			// Clearing both flags then keeps it from showing again.
			if(!LPCommon.FirstOpenWelcome)
			{
                Logger.Log("RES_V170_NewbieStamp FirstOpenWelcome &&" + LPCommon.FirstOpenWelcome);
                return;
			}
            Logger.Log("RES_V170_NewbieStamp FirstOpenWelcome **" + LPCommon.FirstOpenWelcome);
            LPCommon.FirstOpenWelcome = false;
            LPCommon.isWelcomeShowNow = false;
            PopupManager.instance.ShowPopup<WelcomeStampPopup>().InitPopup(msg);
		}
    }

	private void OnSendWakeUpMsgToFriend( RES_V170_SendWakeUpMsgToFriend msg )
	{
	}
	
	/// <summary>
	/// The event is marked open before its info is stored.
	/// </summary>
	private void OnWakeUpFriendsEventInfo( RES_V170_WakeUpFriendsEventInfo msg )
	{
		Logger.Log("RES_V170_WakeUpFriendsEventInfo");
		SetWakeUpFriendEventOpen(true);
		SetWakeUpFriendEventInfo(msg);
	}
    
    private void OnMaxChapter( RES_MaxChapter msg )
    {
        Logger.Log("RES_MaxChapter maxchapter = " + msg.maxChapter);
        // maxChapter is cast to int before it is stored on LPCommon.
        LPCommon.instance.maxOpenChapter = (int)msg.maxChapter;
    }

    private void OnLevelClearReward( RES_LevelClearReward msg )
    {
        // This response uses nErrCode rather than resultCode. Any non-zero code stops the handler
        // before the reward logging.
        if(msg.nErrCode != 0)
        {
            Logger.Log("RES_LevelClearReward Error = " + msg.nErrCode);
            LINEPOP2_ERROR_CODE eErrorCode = (LINEPOP2_ERROR_CODE)msg.nErrCode;
            if( eErrorCode == LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_REWARDED )
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_already_rewarded"));
            }
            else
            {
                LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
            }
            return;
        }
        
        // Only levelClearRewardType 1 logs rewards and registers the refresh callback. Other types
        // succeed silently.
        if(msg.levelClearRewardType == 1)
        {
            int iPlayingLevel = LPCommon.instance.lastLevel;
            string playingLevel = iPlayingLevel.ToString();
            GrowthyController.SendStageClearLog( playingLevel );

			// Queues a callback on LevelResultPopup that sets the refresh controller to State_Show
			// when the result flow reaches it.
			PopupManager.instance.GetPopup<LevelResultPopup>().AddResultNext(delegate() {	LPRefreshController.instance.SetRefreshState(RefreshStateDef.State_Show); });
            // Ruby and friend coin rewards go to the money log, with the before amount read from
            // LPCommon, which this loop does not change. Every other reward type goes to the item
            // log.
            for(int i=0; i<msg.rewardList.Count; i++)
            {
                Reward pReward = msg.rewardList[i];
                if(pReward.rewardType == CommonRewardType.CRT_RUBY)
                {
                    int useType = (int)CommonRewardType.CRT_RUBY;
                    // The promotion code uses playingLevel, while the stage clear log above uses
                    // lastLevel.
                    string usePromotionCode = LPCommon.instance.playingLevel.ToString();
                    string amount = pReward.rewardAmount.ToString();
                    int iRubyCount = LPCommon.instance.ruby;
                    string beforeAmount = iRubyCount.ToString();
                    GrowthyController.MoneyStageClearReward((CommonRewardType)useType, usePromotionCode, amount, beforeAmount, string.Empty);
                }
                else if(pReward.rewardType == CommonRewardType.CRT_FRIEND_COIN)
                {
                    int useType = (int)CommonRewardType.CRT_FRIEND_COIN;
                    string usePromotionCode = LPCommon.instance.playingLevel.ToString();
                    string amount = pReward.rewardAmount.ToString();
                    int iFriendCoin = LPCommon.instance.friendCoin;
                    string beforeAmount = iFriendCoin.ToString();
                    GrowthyController.MoneyStageClearReward((CommonRewardType)useType, usePromotionCode, amount, beforeAmount, string.Empty);
                }
                else
                {
                    GrowthyController.ItemNormalStageClearReward(pReward.rewardType, (int)pReward.rewardAmount, string.Empty);
                }
            }
        }
    }

	private void OnRubyPromotionPopup( RES_RubyPromotionPopup msg )
	{		
		// Type 0 acts only when a ContinuePopup is on screen: it sets the popup's delegate to the
		// stage's MissionFail and hides it. Any other type opens the ruby sale popup.
		if(msg.promotionPopupType == 0)
		{
			if( PopupManager.instance.IsPopupShown<ContinuePopup>() )
			{
				ContinuePopup popup = PopupManager.instance.GetPopup<ContinuePopup>();
				popup.SetDelegate( StageControl.instance._stage.MissionFail, false );
				popup.HidePopup();
			}
		}
		else
		{
			_lobbyUIControl.ShowRubySalePopup(msg);
		}
	}

	private void OnLineFriendsRelationReward( RES_LineFriendsRelationReward msg )
	{
		// Errors return silently, with no dialog.
		if(msg.nErrCode != 0)
		{
			return;
		}
		
		string strItemName = ItemUtils.GetItemName(msg.rewardType);
		// lb_admin_reward is formatted with the item name as the first argument and the amount as
		// the second.
		string strInfo = string.Format(Localization.Get("lb_admin_reward"), strItemName, msg.amount.ToString());
		LPCommonShowItems.instance.SetInfo(strInfo);
	}

    /// <summary>
    /// waitingForChargeEvent is reset for every result code, before the check, so the flag clears
    /// even when no reward is given.
    /// </summary>
    private void OnHeartConsumeAchievement(RES_HeartconsumeAchievement msg)
    {
		// 요청 플로우를 처리중이 아니므로 플로우 상수값을 원래대로 되돌린다.
		LPCommon.instance.waitingForChargeEvent = false;

        Logger.Log("msg.resultCode = " + msg.resultCode);
        // 최초 보상
        if (msg.resultCode == 1)
        {
            // PlayerPrefs.Save writes the FreeHeartCharge flag to storage at once instead of
            // waiting for the application to quit.
            PlayerPrefs.SetInt("FreeHeartCharge", 1);
            PlayerPrefs.Save();

            LPCommon.instance.heartChargeEvent = () => {
                _lobbyUIControl.ShowHeartPresentPopup();
            };

            GrowthyController.HeartFullExhausted();
        }
    }

    // 로그인 스탬프
    private void OnLoginStampEvent(RES_LoginStampStatus msg)
    {
        Logger.Log("RES_LoginStampStatus");
        // Only stores the delegate; the login stamp popup appears when LPCommon invokes
        // stampEvent.
        LPCommon.instance.stampEvent = () => {
            ShowLoginStampPopup( msg );
        };
    }

    private void ShowLoginStampPopup( RES_LoginStampStatus info )
    {
        LoginStampPopup popup = PopupManager.instance.GetPopup<LoginStampPopup>();
        // The show callback plays the bonus animation only when the bonus was received and the
        // popup's _bonusSlot reference is present.
        popup.ShowPopup( delegate() {
			if( info.bonusReward.isReceived && popup._bonusSlot )
			{
				popup._bonusSlot._bonusEff.GetComponent<Animation>().Play();
			}
    	}, 0.3f);
        popup.InitPopup(info);
        // Sets CheckNextPopupOnStart as the popup's delegate, so this popup can lead on to the
        // next start-up popup.
        popup.SetDelegate(LPCommon.instance.CheckNextPopupOnStart, false);
    }
    
    private void OnError( RES_Error msg )
    {
        if(msg.nErrorCode != 0)
        {
            // isTutorialError is set for any non-zero code, including codes the switch does not
            // list, which show nothing.
            LPCommon.instance.isTutorialError = true;
            Logger.Log("RES_Error Error = " + msg.nErrorCode);
            LINEPOP2_ERROR_CODE eErrorCode = (LINEPOP2_ERROR_CODE)msg.nErrorCode;
            switch (eErrorCode)
            {
                case LINEPOP2_ERROR_CODE.ERR_EXCEED_DAILY_GAIN_COIN:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_dailyCoin_desc"));
                break;

                case LINEPOP2_ERROR_CODE.ERR_EXCEED_DAILY_COIN_INVITE:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_Coin_InviteItem"));
                break;

                case LINEPOP2_ERROR_CODE.ERR_EXCEED_DAILY_COIN_SEND_HEART:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_dailyCoin_sendHeart"));
                break;

                case LINEPOP2_ERROR_CODE.ERR_EXCEED_DAILY_COIN_SEND_ITEM:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_dailyCoin_receiveItem"));
                break;

                case LINEPOP2_ERROR_CODE.ERR_LINE_VERIFY_INVALIDTOKEN:
                    // An invalid token returns the player to login, but only after they press OK.
                    LPCommonDialog.ShowOkay(Localization.Get("cm_error_invalid_token"), () =>
                    {
                        LPCommon.instance.GotoLogin();
                    });
                break;
            }
        }
    }

    /// <summary>
    /// The heart and friend counts are compared before they are overwritten below, so the
    /// comparison sees the old values. A change in either sends SendUserInfo(true) at the end.
    /// </summary>
    private void OnGameAssetSync(RES_V190_AssetSync msg)
    {
        // 친근도 갱신여부 체크할 Flag
        bool bIsNeedUpdateCoinRank = false;

        // heart가 변경되었는지, 또는
        if (LPCommon.instance.heartCount != msg.heart ||
            // 친구 수가 변경되었는지
            LPCommon.instance.gameFirendsCount != msg.friendCount)
        {
            // 친근도를 갱신
            bIsNeedUpdateCoinRank = true;
        }

        Logger.Log("RES_V190_AssetSync heart = " + msg.heart + " remainTime = " + msg.heartRemainSecs + ", moveBuffRemainMills = " + msg.moveBuffRemainMills);
        LPCommon.instance.heartCount = msg.heart;
        // Unity's null check on _lobbyUIControl decides whether SetHeart gets the UpdateHeart
        // callback or null.
        if (_lobbyUIControl)
            LPCommon.instance.SetHeart(msg.isInfiniteHeartEnabled, msg.isTimeBaseHeartEnabled, msg.heart, msg.heartRemainSecs, _lobbyUIControl.UpdateHeart);
        else
            LPCommon.instance.SetHeart(msg.isInfiniteHeartEnabled, msg.isTimeBaseHeartEnabled, msg.heart, msg.heartRemainSecs, null);
        LPCommon.instance.mailCount = msg.mailCount;
        LPCommon.instance.friendReqCount = msg.friendReqCount;
        LPCommon.instance.activityCount = msg.activityCount;
        LPCommon.instance.achievementCount = msg.achievementCount;
        LPCommon.instance.dayTaskCount = msg.dayTaskCount;
        LPCommon.instance.sprintRewardLastTime = msg.sprintRewardLastTime;
        LPCommon.instance.sprintRewardCount = msg.sprintRewardCount;
        LPCommon.instance.lastNormalLevel = msg.normalMaxLevel;
        LPCommon.instance.lastBrownLevel = msg.brownMaxLevel;
        LPCommon.instance.gameFirendsCount = msg.friendCount;
        LPCommon.instance.brownPlayCount = msg.brownPlayCount;
        LPCommon.instance.isCanSign = msg.canSign;
        LPCommon.instance.isTurntbaleTips = msg.canTurnLottery;
        LPCommon.instance.isEveryDayTips = msg.canEveryDay;
        LPCommon.instance.bShowInviteButton = msg.bShowInviteButton;


        if (_lobbyUIControl)
        {
            _lobbyUIControl.SetMailCount( msg.mailCount);
            _lobbyUIControl.SetFriendCount( msg.friendReqCount);
            // PartnerPopup is updated only if it has already been created.
            if( PopupManager.instance.IsPopupCreated<PartnerPopup>() )
            {
                PopupManager.instance.GetPopup<PartnerPopup>().UpdateCount(msg.friendReqCount);
            }
            _lobbyUIControl.SetActivityCount( msg.activityCount);
            _lobbyUIControl.SetTaskCount( msg.dayTaskCount);
        }
		// The lobby tip setters read the LPCommon flags assigned just above, so those assignments
		// must come first.
		if(NewLobbyControl.instance)
		{
            
            NewLobbyControl.instance.SetAchievementCount( msg.achievementCount);
            NewLobbyControl.instance.SetSprintRewardData( msg.sprintRewardLastTime, msg.sprintRewardCount);
            NewLobbyControl.instance.SetBrownPlayCount( msg.brownPlayCount);
            NewLobbyControl.instance.SetSignTips(LPCommon.instance.isCanSign);
            NewLobbyControl.instance.SetTurntableTips(LPCommon.instance.isTurntbaleTips);
            NewLobbyControl.instance.SetEveryDayTips(LPCommon.instance.isEveryDayTips);
        }
        if (bIsNeedUpdateCoinRank)
        {
            GrowthyController.SendUserInfo(true);
        }
		// The buff time is set for every sync, whether or not any lobby UI exists.
		LPCommon.instance.SetBuffTime(msg.moveBuffRemainMills);
	}
	
	private void OnShareRankingReward(RES_ShareRankingReward msg)
	{
		// The dialog callback only writes a log line.
		System.Action errorAction = delegate(){
			Logger.Log("OnShareRankingReward");};
		
		if(msg.nErrCode != 0)
        {
            Logger.Log("OnShareRankingReward Error = " + msg.nErrCode);
			LINEPOP2_ERROR_CODE eErrorCode = (LINEPOP2_ERROR_CODE)msg.nErrCode;
            switch (eErrorCode)
            {
                case LINEPOP2_ERROR_CODE.ERR_EXCEED_DAILY_GAIN_COIN:
                LPCommonDialog.ShowOkay(Localization.Get("lb_error_max_dailyCoin_share"), errorAction);
                break;

                default:
                LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), errorAction);
                break;
            }
			return;
        }

        // Type 2 logs as a ranking-up share and every other type as a beat-level share; both log
        // the same coin difference.
        if(msg.shareMsgType == 2)
        {
            // Difference between the new friend coin total and the stored one: with nFriendsCoin
            // 150 and a stored friendCoin of 100, the value is 50. It must be computed before
            // friendCoin is overwritten further down.
            int iLastPlayLevel = (int)msg.nFriendsCoin - LPCommon.instance.friendCoin;
            GrowthyController.MoneyLogShereRankingUp(iLastPlayLevel.ToString(), msg.nFriendsCoin.ToString());

        }
        else
        {
            int iLastPlayLevel = (int)msg.nFriendsCoin - LPCommon.instance.friendCoin;
            GrowthyController.MoneyLogShereBeatLevel(iLastPlayLevel.ToString(), msg.nFriendsCoin.ToString());

        }
        Logger.Log("OnShareRankingReward msg.nFriendsCoin = " + msg.nFriendsCoin);
        LPCommon.instance.friendCoin = (int)msg.nFriendsCoin;
    }

    // 상점 데이터
    private void OnHeartShopPopup(RES_V190_HeartGoodsList msg)
    {
        _lobbyUIControl.ShowHeartShopPopup(msg);
    }

    // 상점 구입
    private void OnBuyShopItem(RES_ShopItemsBuy msg)
    {
        // Result code 0 forwards the result to ShopItemBuyPopup, 30301 and 30302 each show their
        // own toast, and any other code shows nothing.
        if(msg.resultCode == 0)
        {
            ShopItemBuyPopup popup = PopupManager.instance.GetPopup<ShopItemBuyPopup>();
            popup.OnReceiveBuyItemResult(msg);

        }
        else if(msg.resultCode == 30301)
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_buy_item_num_error") );
        }
        else if(msg.resultCode == 30302)
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_buy_item_cost_error") );
        }
    }

    private void OnAddRefreshEff(RENVIVIA.IMessage msg, int type)
    {
        LPRefreshController.instance.AddRefreshInfo(msg, type);
    }

    // 하트 갱신
    private void OnRefreshHeart(RES_RefreshHeart msg)
    {
        // Unlike the asset sync handler, this passes _lobbyUIControl.UpdateHeart without checking
        // _lobbyUIControl first.
        LPCommon.instance.SetHeart(msg.isInfiniteHeartEnabled, msg.isTimeBaseHeartEnabled, msg.heart, msg.heartRemainSecs, _lobbyUIControl.UpdateHeart);
    }

    private void OnRefreshMoveBuff(RES_RefreshMoveBuff msg)
    {
        LPCommon.instance.SetBuffTime(msg.moveBuffRemainMills);
    }

    // 상점 목록 변경 보여주기
    private void OnShopItemsListShow(RES_ShopItemsList msg)
    {
        // itemCategory is stored from showType before the branches, which switch on it. Only stype
        // 1 fills lists; any other stype clears the gold list.
        LPCommon.instance.itemCategory = msg.showType;
        if (msg.stype == 1)
        {
            
            // Categories 10 and 9 copy every item without filtering by category, and only 9 opens
            // the list view.
            if (LPCommon.instance.itemCategory == 10)
            {
                LPCommon.instance._shopListItems.Clear();
                for (int i = 0; i < msg.shopItemList.Count; i++)
                {
                    ShopItemData pData = msg.shopItemList[i];
                    LPCommon.instance._shopListItems.Add(pData);
                }
            }
            // 하트 상점 패키지 리스트
            else if (LPCommon.instance.itemCategory == 9)
            {
                LPCommon.instance._shopListItems.Clear();
                for (int i = 0; i < msg.shopItemList.Count; i++)
                {
                    ShopItemData pData = msg.shopItemList[i];
                    LPCommon.instance._shopListItems.Add(pData);
                }
                PopupManager.instance.GetPopup<ShopPopup>().ShowItemListView();
            }
            // 방별 상점 리스트
            else if (LPCommon.instance.itemCategory == 3)
            {
                // Category 3 keeps only items whose own category is 3 before opening the
                // level-start buy view.
                LPCommon.instance._levelStartItems.Clear();
                for (int i = 0; i < msg.shopItemList.Count; i++)
                {
                    ShopItemData pData = msg.shopItemList[i];
                    if (pData.category == 3)
                        LPCommon.instance._levelStartItems.Add(pData);
                }
                PopupManager.instance.GetPopup<LevelStartPopup>().ShowLevelStartItemBuyPopup();
            }
            // 인게임 상점상품 리스트
            else if (LPCommon.instance.itemCategory == 2)
            {
                // Category 2 keeps only items whose category is 4, then rebuilds _dictItemState
                // from that filtered list.
                LPCommon.instance._ingameListItems.Clear();
                for (int i = 0; i < msg.shopItemList.Count; i++)
                {
                    ShopItemData pData = msg.shopItemList[i];
                    if (pData.category == 4)
                        LPCommon.instance._ingameListItems.Add(pData);
                }
                LPCommon.instance._dictItemState.Clear();

                // getLocalTime is divided by 1000 and cast to int, so it can be compared with the
                // items' startTime and endTime.
                long tick = TimeManager.instance.getLocalTime() / 1000;
                int time = (int)tick;
                for (int i = 0; i < LPCommon.instance._ingameListItems.Count; i++)
                {
                    bool mark = false;
                    ShopItemData data = LPCommon.instance._ingameListItems[i];
                    // Both bounds are strict, so an item is not marked at exactly startTime or
                    // endTime.
                    if (time > data.startTime && time < data.endTime)
                    {
                        mark = true;
                    }
                    // A buyLimitCount of 0 or -1 skips the limit check. Otherwise a limit of 3
                    // with 3 already bought leaves 0 remaining and unmarks the item.
                    if (mark == true && data.buyLimitCount != 0 && data.buyLimitCount != -1)
                    {
                        int hasBuyCount = data.buyLimitCount - data.hasBuyCount;
                        if (hasBuyCount <= 0)
                        {
                            mark = false;
                        }
                    }

                    // Two marked items with the same rewardTypeId share one entry in the map.
                    if(mark == true)
                        LPCommon.instance._dictItemState[(int)data.rewardTypeId] = 1;
                }
            }
            else if (LPCommon.instance.itemCategory == 4)
            {
                // Category 4 filters the same way, then takes the first item whose rewardTypeId
                // equals LPCommon's itemType. If none matches, itemData stays null and is passed
                // to InitPopup.
                LPCommon.instance._ingameListItems.Clear();
                for (int i = 0; i < msg.shopItemList.Count; i++)
                {
                    ShopItemData pData = msg.shopItemList[i];
                    if (pData.category == 4)
                        LPCommon.instance._ingameListItems.Add(pData);
                }

                ShopItemData itemData = null;
                for (int i = 0; i < LPCommon.instance._ingameListItems.Count; i++)
                {
                    ShopItemData data = LPCommon.instance._ingameListItems[i];
                    if (data.rewardTypeId == LPCommon.instance.itemType)
                    {
                        itemData = data;
                        break;
                    }
                }
                // The buy popup is set up and opened only when it is not already on screen. Before
                // showing it, the code calls PlayGame(false) and highlights the top UI.
                if(PopupManager.instance.IsPopupShown<ShopItemBuyPopup>() == false)
				{
					StageControl.instance.PlayGame(false);
					LobbyUIControl.instance._topUI.SetHighLight( true, false );
					ShopItemBuyPopup popup = PopupManager.instance.GetPopup<ShopItemBuyPopup>();
					popup.FuckInit();
					popup.InitPopup(itemData);
					// DestroyItem is registered as the popup's delegate.
					popup.SetDelegate(popup.DestroyItem, false);
					popup.ShowPopup(delegate() {
							popup.BlueCloseButtonChangeAnchor();
					}, 0.1f);
				}
            }
        }
        else
        {
            LPCommon.instance._shopListGoldItems.Clear();
        }
    }

    private void OnRefreshInven(RES_RefreshInven msg)
    {
        // The inventory is rebuilt from rewardDic first, because the popup, the lobby view and the
        // converted dictionary below all read from ItemDataManage.
        ItemDataManage.instance.InitInventoryData(msg.rewardDic);

        if( PopupManager.instance.IsPopupShown<InventoryPopup>() )
        {
            InventoryPopup popup = PopupManager.instance.GetPopup<InventoryPopup>();
            popup.UpdateAllData();
        }
        if (_lobbyUIControl)
        {
            _lobbyUIControl.UpdateLevelMainInventory();
        }

        // _dicInventory is replaced by the converted dictionary after the new data is loaded. The
        // stage item counts are then updated only if a StageControl instance exists.
        LPCommon.instance._dicInventory =  ItemDataManage.instance.GetDicItemConversionUSERITEM();
        if (StageControl.instance)
        {
            StageControl.instance._stage.UpdateItemCount();
        }
    }
    
    private void OnUpdateUserInventoryItem(RES_UseInven msg)
    {
        // Codes not listed in the switch show nothing. An item shortage re-requests the inventory
        // from the dialog's OK callback.
        if(msg.nErrCode != 0)
        {
			LINEPOP2_ERROR_CODE eErrorCode = (LINEPOP2_ERROR_CODE)msg.nErrCode;
            switch (eErrorCode)
            {
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_ITEM:
                LPCommonDialog.ShowOkay(Localization.Get("ERR_NOT_ENOUGH_ITEM"), RequestUserInven);
                break;

				case LINEPOP2_ERROR_CODE.ERR_INVALID_MAIL_TYPE:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_exceed_max_item"), null);
				break;

                case LINEPOP2_ERROR_CODE.ERR_LINE_SYNC_CALL_FAILED:
                LPCommonDialog.ShowOkay(Localization.Get("ERR_LINE_SYNC_CALL_FAILED"), null);
                break;

                case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_HEARTCOUNT:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_heart"));
                break;
                case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_REWARDED:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_already_rewarded"));
                break;

                case LINEPOP2_ERROR_CODE.ERR_ALREADY_TIMEBASE_HEART_APPLIED:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_heart_item_using"));
                break;

                case LINEPOP2_ERROR_CODE.ERR_ALREADY_MOVE_BUFF_APPLIED:
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_movebuff_using"));
                break;
            }
        }
        else
        {
            GrowthyController.ItemEventBackpackUse((CommonRewardType)msg.usedRewardId);

            // Using reward id 2 plays the heart collect animation with a count of 1, from
            // Vector3.zero to the lobby heart icon's position.
            if(msg.usedRewardId == 2)
            {
                PopupManager.instance.ShowPopup<HeartCollectCartoonPopup>( delegate() {
                    PopupManager.instance.GetPopup<HeartCollectCartoonPopup>().PlayWithCount( 1, Vector3.zero,LobbyUIControl.instance._heartIcon.transform.position);
                } );
            }
        }
    }
        
    private void RequestUserInven()
    {
        REQ_UserInven msg = new REQ_UserInven();
        // Sends REQ_UserInven to the "rest/" path through
        // NetworkController.instance.HttpAsyncCall.
        NetworkController.instance.HttpAsyncCall(msg, true, false, -1,"rest/");
    }

    /// <summary>
    /// Rebuilds the inventory and refreshes the inventory popup and lobby view like OnRefreshInven.
    /// It does not update _dicInventory or the stage item counts.
    /// </summary>
    private void OnUpdateUserInventory(RES_UserInven msg)
    {
        ItemDataManage.instance.InitInventoryData(msg.rewardDic);

        if( PopupManager.instance.IsPopupShown<InventoryPopup>() )
        {
            InventoryPopup popup = PopupManager.instance.GetPopup<InventoryPopup>();
            popup.UpdateAllData();
        }

        if (_lobbyUIControl)
        {
            _lobbyUIControl.UpdateLevelMainInventory();
        }
    }

}
