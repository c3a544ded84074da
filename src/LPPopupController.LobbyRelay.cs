/*
 * Dispatches batches of server responses arriving in the lobby to a handler for each message type,
 * and holds a number of those handlers, which update popups, shared state or billing helpers.
 * OnLobbyRelay walks the batch in arrival order, reads each message's numeric ID and casts the
 * message to the matching response class before calling its handler. Handlers run one after
 * another in the same call, so each one sees what earlier messages in the batch changed. Most
 * handlers share one pattern: check an error field, show a localized toast or dialog on failure,
 * and otherwise pass the payload to a popup obtained from PopupManager. Several handlers act only
 * while their target popup is shown, so a response that arrives while that popup is closed is
 * dropped. Shared results are kept on LPCommon statics and on the LobbyUIControl singleton.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

public partial class LPPopupController : MonoBehaviour {
	
    /// <summary>
    /// 应用服务器返回的消息。
    /// </summary>
	void OnLobbyRelay(RENVIVIA.IMessage[] messages)
    {
		// The tutorial error flag is cleared once per batch, before any handler runs. A handler in
		// this same batch that sets it again therefore leaves its value in place until the next
		// batch arrives.
		LPCommon.instance.isTutorialError = false;
        // Messages are handled strictly in array order. An empty array does nothing beyond the
        // flag reset, and a null array makes the foreach throw before any message is handled.
        foreach (RENVIVIA.IMessage message in messages)
        {
			Logger.Log("OnLobbyRelay msg name = " + message.GetName());
            // Every case label must be a distinct compile-time constant, or the switch does not
            // compile. There is no default branch, so an ID with no matching case is logged above
            // and otherwise ignored.
            switch (message.GetID())
			{
			// Each case casts with `as`, which gives null rather than throwing when the object is
			// not of the named class. The handler then receives null, so the ID and the class must
			// stay paired.
			case RES_V1_CouponEnable.nMsgID:
				this.OnCouponEnable(message as RES_V1_CouponEnable);
				break;

			case RES_UseCoupon.nMsgID:
				this.OnCouponResult(message as RES_UseCoupon);
				break;

			case RES_V140_PurchaseResult.nMsgID:
				this.OnPurchaseResult(message as RES_V140_PurchaseResult);
				break;

			case RES_PurchaseReserve.nMsgID:
				this.OnPurchaseReserve(message as RES_PurchaseReserve);
				break;

			case RES_UseGameInven.nMsgID:
				this.OnUseGameItem(message as RES_UseGameInven);
				break;

			case RES_NoticeInfoList.nMsgID:
				this.OnEventInfoList(message as RES_NoticeInfoList);
				break;

			case RES_V1_ReceivePresentInMailBox.nMsgID:
				this.OnReceivePresentInMailBox(message as RES_V1_ReceivePresentInMailBox);
				break;

			case RES_V220_MessageList.nMsgID:
				this.OnMailList(message as RES_V220_MessageList);
				break;

			case RES_PlayLevelMain.nMsgID:
				this.OnPlayLevelMain(message as RES_PlayLevelMain);
				break;

			case RES_V120_PlayBonusLevelMain.nMsgID:
				this.OnPlayBonusLevelMain(message as RES_V120_PlayBonusLevelMain);
				break;

			case RES_V140_EventPlayLevelMain.nMsgID:
				this.OnPlayEventLevelMain(message as RES_V140_EventPlayLevelMain);
				break;

			case RES_V120_PlayBonusLevelReward.nMsgID:
				this.OnPlayBonusLevelReward(message as RES_V120_PlayBonusLevelReward);
				break;

			case RES_V130_GetGameGoodsListByItemType.nMsgID:
				this.OnGameGoodsListByItemType(message as RES_V130_GetGameGoodsListByItemType);
				break;

			case RES_V130_BuyGameItemGoods.nMsgID:
				this.OnBuyGameGoodsInGame(message as RES_V130_BuyGameItemGoods);
				break;

			case RES_V160_EventStatus.nMsgID:
				this.OnEventStatus(message as RES_V160_EventStatus);
				break;

			case RES_MaintanenceWarning.nMsgID:
				this.OnMaintanenceWarning(message as RES_MaintanenceWarning);
				break;

			case RES_V180_LevelStart.nMsgID:
				this.OnLevelStart(message as RES_V180_LevelStart);
				break;

			case RES_V1_PlayChargeHeartAndItem.nMsgID:
				this.OnPlayChargeHeartAndItem(message as RES_V1_PlayChargeHeartAndItem);
				break;

			case RES_V120_TreasureBoxOpenEnableInfo.nMsgID:
				this.OnTreasureBoxOpenEnableInfo(message as RES_V120_TreasureBoxOpenEnableInfo);
				break;

			case RES_V120_TreasureBoxOpen.nMsgID:
				this.OnTreasureBoxOpen(message as RES_V120_TreasureBoxOpen);
				break;

			case RES_OneKeyTreasureBoxOpen.nMsgID:
				this.OnOneKeyTreasureBoxOpen(message as RES_OneKeyTreasureBoxOpen);
				break;

			case RES_GetRubyGoodsList.nMsgID:
				this.OnRubyShopList(message as RES_GetRubyGoodsList);
				break;

			// Main, bonus and event levels each have their own result message and handler; they
			// are not merged into one case.
			case RES_V200_PlayLevelResult.nMsgID:
				this.OnPlayLevelResult(message as RES_V200_PlayLevelResult);
				break;

			case RES_V200_BonusLevelResult.nMsgID:
				this.OnPlayBonusLevelResult(message as RES_V200_BonusLevelResult);
				break;

			case RES_V200_EventLevelResult.nMsgID:
				this.OnPlayEventLevelResult(message as RES_V200_EventLevelResult);
				break;

			case RES_V120_UserVerify.nMsgID:
				this.OnUserVerify(message as RES_V120_UserVerify);
				break;

			case RES_GetSentPresentFriends.nMsgID:
				this.OnGetSentPresentFriends(message as RES_GetSentPresentFriends);
				break;

			case RES_SendPresentMail.nMsgID:
				this.OnSendPresentMail(message as RES_SendPresentMail);
				break;

			case RES_InviteFriend.nMsgID:
				this.OnInviteFriend(message as RES_InviteFriend);
				break;

			case RES_GetInvitedFriends.nMsgID:
				this.OnGetInvitedFriends(message as RES_GetInvitedFriends);
				break;

			case RES_GetPromotionList.nMsgID:
				this.OnGetPromotionList(message as RES_GetPromotionList);
				break;

			case RES_FriendRanking.nMsgID:
				this.OnFriendRanking(message as RES_FriendRanking);
				break;

			case RES_UserStageLobbyInfo_v244.nMsgID:
				this.OnUserStageLobbyInfo(message as RES_UserStageLobbyInfo_v244);
				break;

			case RES_V170_EventStageInfo.nMsgID:
				this.OnEventStageInfo(message as RES_V170_EventStageInfo);
				break;

			case RES_V170_EventStageLobbyInfo.nMsgID:
				this.OnEventStageLobbyInfo(message as RES_V170_EventStageLobbyInfo);
				break;

			case RES_V170_EventStageJoin.nMsgID:
				this.OnEventStageJoin(message as RES_V170_EventStageJoin);
				break;

			case RES_StageOpenEnableInfo.nMsgID:
				this.OnStageOpenEnableInfo(message as RES_StageOpenEnableInfo);
				break;

			case RES_StageOpenPriceInfo.nMsgID:
				this.OnStageOpenPriceInfo(message as RES_StageOpenPriceInfo);
				break;

			case RES_StageOpen.nMsgID:
				this.OnStageOpen(message as RES_StageOpen);
				break;

			case RES_NoticeList.nMsgID:
				this.OnNoticePopup(message as RES_NoticeList);
				break;

			case RES_GameDataSync.nMsgID:
				this.OnGameDataSync(message as RES_GameDataSync);
				break;

			case RES_DailyPopType.nMsgID:
				this.OnDailyEventPopup(message as RES_DailyPopType);
				break;

			case RES_GetAchivementList.nMsgID:
				this.OnAchivementList(message as RES_GetAchivementList);
				break;

			case RES_RequestStoreReview.nMsgID:
				this.OnRequestStoreReview(message as RES_RequestStoreReview);
				break;

			case RES_StoreReviewFinishReward.nMsgID:
				this.OnStoreReviewFinishReward(message as RES_StoreReviewFinishReward);
				break;

			case RES_GetCoinBalance.nMsgID:
				this.OnGetCoinBalance(message as RES_GetCoinBalance);
				break;

			case RES_UserInven.nMsgID:
				this.OnUpdateUserInventory(message as RES_UserInven);
				break;

			case RES_UseInven.nMsgID:
				this.OnUpdateUserInventoryItem(message as RES_UseInven);
				break;

			case RES_RefreshInven.nMsgID:
				this.OnRefreshInven(message as RES_RefreshInven);
				break;

			case RES_V190_HeartGoodsList.nMsgID:
				this.OnHeartShopPopup(message as RES_V190_HeartGoodsList);
				break;

			case RES_ShopItemsList.nMsgID:
				this.OnShopItemsListShow(message as RES_ShopItemsList);
				break;

			// These three refresh messages share OnAddRefreshEff. It receives the message uncast,
			// together with a kind number: 1 for RES_NewAddInven, 2 for RES_RefreshRuby and 3 for
			// RES_RefreshFriendCoin. That handler has to pick the message class from the number,
			// so the numbers here and there must stay in step.
			case RES_NewAddInven.nMsgID:
				this.OnAddRefreshEff(message, 1);
				break;

			case RES_RefreshRuby.nMsgID:
				this.OnAddRefreshEff(message, 2);
				break;

			case RES_RefreshFriendCoin.nMsgID:
				this.OnAddRefreshEff(message, 3);
				break;

			case RES_RefreshHeart.nMsgID:
				this.OnRefreshHeart(message as RES_RefreshHeart);
				break;

			case RES_RefreshMoveBuff.nMsgID:
				this.OnRefreshMoveBuff(message as RES_RefreshMoveBuff);
				break;

			case RES_ShopItemsBuy.nMsgID:
				this.OnBuyShopItem(message as RES_ShopItemsBuy);
				break;
			case RES_ShareRankingReward.nMsgID:
				this.OnShareRankingReward(message as RES_ShareRankingReward);
				break;
			case RES_V190_AssetSync.nMsgID:
				this.OnGameAssetSync(message as RES_V190_AssetSync);
				break;
			// Server errors go through the same loop as ordinary responses. An error in the middle
			// of a batch does not stop the messages after it from being handled.
			case RES_Error.nMsgID:
				this.OnError(message as RES_Error);
				break;

			case RES_LoginStampStatus.nMsgID:
				this.OnLoginStampEvent(message as RES_LoginStampStatus);
				break;

			case RES_HeartconsumeAchievement.nMsgID:    //心构成就
				this.OnHeartConsumeAchievement(message as RES_HeartconsumeAchievement);
				break;

			case RES_V130_BuyHeartGoods.nMsgID:    //心回路购买
				this.OnBuyHeart(message as RES_V130_BuyHeartGoods);
				break;

			case RES_LineFriendsRelationReward.nMsgID:    //朋友等级任务完成信息广播
				this.OnLineFriendsRelationReward(message as RES_LineFriendsRelationReward);
				break;

			case RES_RubyPromotionPopup.nMsgID:    //钻石促销
				this.OnRubyPromotionPopup(message as RES_RubyPromotionPopup);
				break;

			case RES_LevelClearRewardList.nMsgID:    //奖励信息表
				this.OnLevelClearRewardList(message as RES_LevelClearRewardList);
				break;

			case RES_V170_EventStageRewardNotify.nMsgID:    //事件
				this.OnEventStageReward(message as RES_V170_EventStageRewardNotify);
				break;

			case RES_LevelClearReward.nMsgID:    //在一定的关卡中请求奖励获得额外的奖励
				this.OnLevelClearReward(message as RES_LevelClearReward);
				break;

			case RES_MaxChapter.nMsgID:
				this.OnMaxChapter(message as RES_MaxChapter);
				break;

			case RES_V170_WakeUpFriendsEventInfo.nMsgID:
				this.OnWakeUpFriendsEventInfo(message as RES_V170_WakeUpFriendsEventInfo);
				break;

			case RES_V170_SendWakeUpMsgToFriend.nMsgID:
				this.OnSendWakeUpMsgToFriend(message as RES_V170_SendWakeUpMsgToFriend);
				break;

			case RES_V170_NewbieStamp.nMsgID:
				this.OnNewbieLoginStamp(message as RES_V170_NewbieStamp);
				break;

			case RES_V170_NewbieStampBonus.nMsgID:
				this.OnNewbieGetMsg(message as RES_V170_NewbieStampBonus);
				break;

			case RES_V170_NotifyWakeUpReward.nMsgID:    //点击唤醒回忆信获得金币
				this.OnNotifyWakeUpReward(message as RES_V170_NotifyWakeUpReward);
				break;

			case RES_V170_EventDataSync.nMsgID:    //获得事件
				this.OnEventDataSync(message as RES_V170_EventDataSync);
				break;

			case RES_V180_GiftBoxInfoOnLobby.nMsgID:
				this.OnGiftBoxInfoOnLobby(message as RES_V180_GiftBoxInfoOnLobby);
				break;

			case RES_V180_GiftBoxInfo.nMsgID:
				this.OnGiftBoxInfo(message as RES_V180_GiftBoxInfo);
				break;

			case RES_V180_AlreadyGiftRecvFriends.nMsgID:
				this.OnAlreadyGiftRecvFriends(message as RES_V180_AlreadyGiftRecvFriends);
				break;

			case RES_V180_BuyGiftBox.nMsgID:
				this.OnBuyGiftBox(message as RES_V180_BuyGiftBox);
				break;

			case RES_V180_HeartSubscriptionSaleInfoOnLobby.nMsgID:
				this.OnHeartSubscriptionSaleInfoOnLobby(message as RES_V180_HeartSubscriptionSaleInfoOnLobby);
				break;

			case RES_V180_HeartSubscriptionSaleInfo.nMsgID:
				this.OnHeartSubscriptionSaleInfo(message as RES_V180_HeartSubscriptionSaleInfo);
				break;

			case RES_V180_BuyHeartSubscription.nMsgID:
				this.OnBuyHeartSubscription(message as RES_V180_BuyHeartSubscription);
				break;

			case RES_V180_HeartExchangeUsingSubscription.nMsgID:
				this.OnHeartExchangeUsingSubscription(message as RES_V180_HeartExchangeUsingSubscription);
				break;

			case RES_TimeSync.nMsgID:
				this.OnTimeSync(message as RES_TimeSync);
				break;
				
			case RES_CheckTurnTable.nMsgID:
				this.OnCheckTurntable(message as RES_CheckTurnTable);
				break;
				
			case RES_V200_WeeklyMissionStatus.nMsgID:
				this.OnWeeklyMissionStatus(message as RES_V200_WeeklyMissionStatus);
				break;

			case RES_V200_GiveUp.nMsgID:
				this.OnGiveup(message as RES_V200_GiveUp);
				break;

			case RES_V200_WeeklyMissionRewardNotify.nMsgID:
				this.OnWeeklyMissionRewardNotify(message as RES_V200_WeeklyMissionRewardNotify);
				break;
				
			case RES_NoviceRewardInfo.nMsgID:
				this.OnNoviceReward(message as RES_NoviceRewardInfo);
				break;

			case RES_GetNoviceReward.nMsgID:
				this.OnReceiveBeginnerReward(message as RES_GetNoviceReward);
				break;

			case RES_FirstPaymentRewardInfo.nMsgID:
				this.OnReceiveFirstChargeInfo(message as RES_FirstPaymentRewardInfo);
				break;
				
			case RES_GetFirstPaymentReward.nMsgID:
				this.OnReceiveGetFirstChargeReward(message as RES_GetFirstPaymentReward);
				break;

			case RES_AskForHeart.nMsgID:
				this.OnReceiveAskForHeartMsg(message as RES_AskForHeart);
				break;

			case RES_GetFriendList.nMsgID:
				this.OnReceiveGetFriendList(message as RES_GetFriendList);
				break;

			case RES_FriendRequestList.nMsgID:
				this.OnReceiveFriendRequestList(message as RES_FriendRequestList);
				break;

			case RES_V220_AddFriend.nMsgID:
				this.OnReceiveAddFriend(message as RES_V220_AddFriend);
				break;

			case RES_SearchFriend.nMsgID:
				this.OnReceiveSearchFriend(message as RES_SearchFriend);
				break;

			case RES_SendAddFriend.nMsgID:
				this.OnReceiveAddFriendMsg(message as RES_SendAddFriend);
				break;

			case RES_SendAddAllFriend.nMsgID:
				this.OnReceiveAddAllFriend(message as RES_SendAddAllFriend);
				break;

			case RES_RecommendFriends.nMsgID:
				this.OnReceivereCommendFriends(message as RES_RecommendFriends);
				break;

			case RES_GetLevelRankList.nMsgID:
				this.OnReceiveGetLevelRankList(message as RES_GetLevelRankList);
				break;

			case RES_GetRankList.nMsgID:
				this.OnReceiveGetRankList(message as RES_GetRankList);
				break;

			case RES_GetInitRankList.nMsgID:
				this.OnReceiveLeaderBaordLevelRank(message as RES_GetInitRankList);
				break;

			// These two cases use bare numeric IDs rather than an nMsgID constant, yet both cast
			// to RES_Create_Order_V236. The first only stores the goods id on SMSBillingUtil,
			// while the second hands the whole message to it. Neither literal may equal any nMsgID
			// in this switch.
			case 11300:		//SMS创建订单
				SMSBillingUtil.fixedGoodsId = (message as RES_Create_Order_V236).goodsId;
				break;

			case 10671:		//Android平台的服务器向客户端发送订单ID
				SMSBillingUtil.ServerToClientSendOrderID(message as RES_Create_Order_V236);
				break;

			case RES_ModifyUserName.nMsgID:
				this.OnReceiveModifyUserName(message as RES_ModifyUserName);
				break;

			case RES_GetModifyNickInfo.nMsgID:
				this.OnReceoveUserNameTimes(message as RES_GetModifyNickInfo);
				break;

			case RES_VipGiftInfo.nMsgID:
				this.OnReceiveVipGiftInfo(message as RES_VipGiftInfo);
				break;

			case RES_GetEveryDayAward.nMsgID:
				this.OnReceiveGetEveryDayAward(message as RES_GetEveryDayAward);
				break;

			case RES_ModifyUserImage.nMsgID:
				this.OnReceiveGetModifyUserImage(message as RES_ModifyUserImage);
				break;

			case RES_SignInfo.nMsgID:
				this.OnReceiveSignInfo(message as RES_SignInfo);
				break;

			case RES_RepairSign.nMsgID:
				this.OnReceiveRepairSign(message as RES_RepairSign);
				break;

			case RES_Sign.nMsgID:
				this.OnReceiveSign(message as RES_Sign);
				break;

			case RES_Advice.nMsgID:
				this.OnReceiveBugResult(message as RES_Advice);
				break;

			case RES_ActivityStatus.nMsgID:
				this.OnReceiveBugStateResult(message as RES_ActivityStatus);
				break;

			case RES_EveryReward.nMsgID:
				this.OnReceiveEveryReward(message as RES_EveryReward);
				break;

			case RES_Notice.nMsgID:
				this.OnReceiveNotice(message as RES_Notice);
				break;

			case RES_ServerTime.nMsgID:
				this.OnReceiveServerTime(message as RES_ServerTime);
				break;
				
			case RES_NoviceGuide.nMsgID:
				this.OnReceiveNoviceGuide(message as RES_NoviceGuide);
				break;
				
			case RES_V220_ActivityInfo.nMsgID:
				this.OnReceiveActivityInfo(message as RES_V220_ActivityInfo);
				break;

			case RES_V236_ActivityInfo.nMsgID:
				this.OnReceiveV236ActivityInfo(message as RES_V236_ActivityInfo);
				break;

			case RES_ReceiveActivity.nMsgID:
				this.OnReceiveReceiveActivity(message as RES_ReceiveActivity);
				break;

			case RES_RefreshActivityTipsDate.nMsgID:
				this.OnReceiveRefreshActivityTipsDate(message as RES_RefreshActivityTipsDate);
				break;

			case RES_ReadActivity.nMsgID:
				this.OnReceiveReadActivity(message as RES_ReadActivity);
				break;

			case RES_Support.nMsgID:
				this.OnReceiveSupport(message as RES_Support);
				break;

			case RES_OfflineDataSync.nMsgID:
				this.OnReceiveOfflineDataSync(message as RES_OfflineDataSync);
				break;

			// Order query results go straight to the static SMSBillingUtil, not to a method of
			// this controller.
			case RES_Query_Order.nMsgID:			//SMS订单查询结
				SMSBillingUtil.ServerToClientOrder(message as RES_Query_Order);
				break;

			case RES_Share.nMsgID: 
				// The share result is handled by a coroutine started on this MonoBehaviour. The
				// loop carries on once the coroutine first yields, and Unity stops the coroutine
				// if this component's GameObject is deactivated or destroyed.
				StartCoroutine(OnGameShareResult(message as RES_Share));
				break;

			case RES_V1_ReceivePresentInMailAllBox.nMsgID:
				this.OnLPReceivePresentInMailAllBox(message as RES_V1_ReceivePresentInMailAllBox);
				break;

			case RES_V1_ReceivePresentInMailAllFriendBox.nMsgID:
				this.OnLPReceiveFriInMailAllBox(message as RES_V1_ReceivePresentInMailAllFriendBox);
				break;

			case RES_V1_ReceivePresentInMailAllHeartBox.nMsgID:
				this.OnLPReceiveHeartInMailAllBox(message as RES_V1_ReceivePresentInMailAllHeartBox);
				break;

			case RES_AchievementList.nMsgID:
				OnLPReceiveAchievementList(message as RES_AchievementList);
				break;

			// Turntable messages (info, execute, task reward, notices, records, share) each go to
			// their own handler; none of them is shown in this file.
			case RES_GetTurnTableInfo.nMsgID:
				OnReceiveTurnTableInfo(message as RES_GetTurnTableInfo);
				break;

			case RES_CheckVersion.nMsgID:
                OnReceviveCheckVersion(message as RES_CheckVersion);
                break;
			case RES_GetReviewVersionUrl.nMsgID:
				OnReceviveGetReviewVersionUrl(message as RES_GetReviewVersionUrl);
                break;
			case RES_GetVersionStatus.nMsgID:
				OnReceiveVersionStatus(message as RES_GetVersionStatus);
                break;
				
			case RES_AcceptTurnTableTaskReward.nMsgID:
				OnReceiveAcceptTurnTableTaskReward(message as RES_AcceptTurnTableTaskReward);
                break;

			case RES_ExecuteTurnTable.nMsgID:
				OnReceiveExecuteTurnTable(message as RES_ExecuteTurnTable);
                break;

			case RES_GetAcceptedMaterialRewards.nMsgID:
				OnReceiveGetAcceptedMaterialRewards(message as RES_GetAcceptedMaterialRewards);
                break;

			case RES_AcceptMaterialReward.nMsgID:
				OnReceiveAcceptMaterialReward(message as RES_AcceptMaterialReward);
                break;

			case RES_GetTurnTableNotice.nMsgID:
				OnReceviveGetTurnTableNotice(message as RES_GetTurnTableNotice);
                break;

			case RES_GetTurnTableMaterialRewardRecords.nMsgID:
				OnReceviveGetTurnTableMaterialRewardRecords(message as RES_GetTurnTableMaterialRewardRecords);
                break;

			case RES_ShareTurnTableActivity.nMsgID:
				OnReceiveShareTurnTableActivity(message as RES_ShareTurnTableActivity);
                break;
			case RES_GetAchievementReward.nMsgID:    //成绩版接受按钮
				this.OnReceiveGetAchievementReward(message as RES_GetAchievementReward);
				break;
			case RES_Tips.nMsgID:
				this.OnReceiveTips(message as RES_Tips);
				break;
			case RES_AdvanceLevelList.nMsgID:
				this.OnReceiveAdvance(message as RES_AdvanceLevelList);
				break;
			case RES_PlayAdvanceLevelMain.nMsgID:
				this.OnPlayAdvanceLevelMain(message as RES_PlayAdvanceLevelMain);
				break;
			case RES_PlayAdvanceLevelResult.nMsgID:
				this.OnPlayAdvancenLevelResult(message as RES_PlayAdvanceLevelResult);
				break;
			case RES_GetAdvanceReward.nMsgID:
				this.OnGetAdvanceRewardResult(message as RES_GetAdvanceReward);
				break;
			case RES_DayTaskList.nMsgID:
				this.OnGetDayTaskListResult(message as RES_DayTaskList);
				break;
			case RES_GetDayTask.nMsgID:
				this.OnGetDayTaskResult(message as RES_GetDayTask);
				break;
			case RES_GetConnectedUrl_V236.nMsgID:
				this.OnGetConnectUrlResult(message as RES_GetConnectedUrl_V236);
				break;
			case RES_GiveHeart.nMsgID:
				this.OnGiveHeartResult(message as RES_GiveHeart);
				break;
				
			case RES_ShowUserInfo.nMsgID:
				this.OnShowUserInfoResult(message as RES_ShowUserInfo);
				break;
			
				case RES_GetGoldMedalRankList.nMsgID:
                    this.OnReceiveGetGoldMedalRankList(message as RES_GetGoldMedalRankList);
                    break;
				case RES_GetMasterRankList.nMsgID:
					this.OnReceiveGetMasterRankList(message as RES_GetMasterRankList);
                    break;
				case RES_GetConsumeCoinRankList.nMsgID:
					this.OnReceiveGetConsumeCoinRankList(message as RES_GetConsumeCoinRankList);
                    break;
				case RES_ShopPackages.nMsgID:
					this.OnReceiveShopPackages(message as RES_ShopPackages);
                    break;
				case RES_SprintRewardList.nMsgID:
					this.OnSpritRewardList(message as RES_SprintRewardList);
                    break;
				case RES_GetSprintReward.nMsgID:
					this.OnSpritRewardItem(message as RES_GetSprintReward);
                    break;
				case RES_TestPayment.nMsgID:
					this.OnReceiveTestPayment(message as RES_TestPayment);
                    break;
				case RES_FunctionOpen.nMsgID:
					this.OnFunctionOpen (message as RES_FunctionOpen);
					break;
				case RES_GetMapRewardInfo.nMsgID:    //得到地图闯关奖励反应
					this.OnGetMapRewardInfo(message as RES_GetMapRewardInfo);
					break;
				case RES_ReceiveMapRewardMedalReward.nMsgID:    //地图关卡奖励请求响应
					this.OnReceiveMapRewardMedalReward (message as RES_ReceiveMapRewardMedalReward);
					break;
				case RES_GetStageOpenFriendHelpTimes.nMsgID:    //召唤好友的让关卡奖励获得计数
					this.OnGetStageOpenFriendHelpTimes(message as RES_GetStageOpenFriendHelpTimes);
					break;
				case RES_GetStageOpenFriendHelpList.nMsgID:
					this.OnGetStageOpenFriendHelpList(message as RES_GetStageOpenFriendHelpList);
					break;
				case RES_StageOpenReqFriendHelp.nMsgID:   //关卡级奖励的请求关卡打开的反应
					this.OnReceiveStageOpenReqFriendHelp(message as RES_StageOpenReqFriendHelp);
					break;
				// Item sync is handed to the LPCommon singleton rather than to a method of this
				// controller.
				case RES_ItemSync.nMsgID:   //金币通知
					LPCommon.instance.OnItemSync(message as RES_ItemSync);
					break;
				case RES_MapRewardReceiveStatus.nMsgID:   //地图关卡奖励领取状态的响应
					this.OnReceiveMapRewardReceiveStatus(message as RES_MapRewardReceiveStatus);
					break;
				case RES_V244_OpenDailyLevel.nMsgID:   //每日关卡开发反应
					this.OnReceiveOpenDailyLevel_V244(message as RES_V244_OpenDailyLevel);
					break;
				case RES_GetDailyLevelRankList.nMsgID:   //关卡排名列表[日]反应
					this.OnReceiveDailyLevelRankList(message as RES_GetDailyLevelRankList);
					break;
				case RES_GetDailyLevelKingRankList.nMsgID:   //昨日关卡排名列表[昨日]反应
					this.OnReceiveGetDailyLevelKingRankList(message as RES_GetDailyLevelKingRankList);
					break;
				case RES_PlayDailyLevelLevelMain.nMsgID:   //每日关卡Play Controller
					this.OnPlayEveryDayLevelMain(message as RES_PlayDailyLevelLevelMain);
					break;
				case RES_DailyLevelLevelStart.nMsgID:
					this.OnEveryDayLevelStart(message as RES_DailyLevelLevelStart);
					break;
				case RES_PlayDailyLevelLevelResult.nMsgID:
					this.OnPlayEveryDayLevelResult(message as RES_PlayDailyLevelLevelResult);
					break;
				case RES_SyncLoginData.nMsgID:
					this.OnSyncLoginData(message as RES_SyncLoginData);
					break;
				case RES_RegionUserInfoList.nMsgID:
					this.OnReceiveRegionUserInfoList(message as RES_RegionUserInfoList);
					break;
				case RES_DailyLevelRewardReceive.nMsgID:
					this.OnReceiveDailyRewardReceive(message as RES_DailyLevelRewardReceive);
					break;
				case RES_FriendInvitationOpen.nMsgID:
					this.OnReceiveFriendInvitationOpen(message as RES_FriendInvitationOpen);
					break;
				case RES_FriendInvitationReceive.nMsgID:
					this.OnReceiveFriendInvitationReceive(message as RES_FriendInvitationReceive);
					break;
				case RES_ThankFriendInvitation.nMsgID:
					this.OnReceiveThankFriendInvitation(message as RES_ThankFriendInvitation);
					break;

			// Platform info is handled like the friend invitation cases above it; the change in
			// indentation has no effect on the switch.
			case RES_GetPlatformInfo.nMsgID:  //游戏相关信息查询反应
                this.OnReceivePlatformInfo(message as RES_GetPlatformInfo);
                break;
			case RES_OneYuanBuyInfo.nMsgID:
				this.OnReceiveOneYuanBuyInfo(message as RES_OneYuanBuyInfo);
				break;
            }
        }
    }
	/// <summary>
	/// Four specific error codes each map to their own localized toast through LPCommonShowItems.
	/// Any other code, zero included, takes the last branch: the thank-you part of
	/// InviteFriendpopup is hidden first, then GanEnYaoQingpopup is closed. Example: code 30332
	/// shows "lb_invete_msg_3" and leaves both popups as they were.
	/// </summary>
	public void OnReceiveThankFriendInvitation(RES_ThankFriendInvitation msg)
	{
		if (msg.nErrCode == 30330)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_1"));
		}else if (msg.nErrCode == 30331)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_2"));
		}else if (msg.nErrCode == 30332)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_3"));
		}else if (msg.nErrCode == 30333)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_4"));
		}else
		{
			PopupManager.instance.GetPopup<InviteFriendpopup>().HideGanEn();
			PopupManager.instance.GetPopup<GanEnYaoQingpopup>().OnClosePopupButtonClicked();
		}
	}
	/// <summary>
	/// Uses the same code-to-message table as OnReceiveThankFriendInvitation. Every other code,
	/// zero included, calls InviteFriendpopup.ReceiveComplete. Example: code 30330 shows
	/// "lb_invete_msg_1" and the invite popup is not touched.
	/// </summary>
	public void OnReceiveFriendInvitationReceive(RES_FriendInvitationReceive msg)
	{
		if(msg.nErrCode == 30330)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_1"));
		}else if (msg.nErrCode == 30331)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_2"));
		}else if (msg.nErrCode == 30332)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_3"));
		}else if (msg.nErrCode == 30333)
		{
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_invete_msg_4"));
		}else
		{
			PopupManager.instance.GetPopup<InviteFriendpopup>().ReceiveComplete();
		}
	}
	public void OnReceiveFriendInvitationOpen(RES_FriendInvitationOpen msg)
	{
		// The popup is filled through setInfo before ShowPopup, so its data is in place by the
		// time it appears. The callback passed to ShowPopup is empty.
		InviteFriendpopup popup = PopupManager.instance.GetPopup<InviteFriendpopup>();
		popup.setInfo(msg);
		PopupManager.instance.ShowPopup(popup, () =>
		{
		});
	}


	/// <summary>
	/// A non-zero code closes RefreshEffPopup without a reward, while zero runs its OnReceiveReward
	/// path. Both branches fetch the popup without checking whether it is shown.
	/// </summary>
	public void OnReceiveDailyRewardReceive(RES_DailyLevelRewardReceive msg)
	{
		if(msg.nErrCode != 0)
		{
			PopupManager.instance.GetPopup<RefreshEffPopup>().CloseMyPopup();
		}else
		{
			PopupManager.instance.GetPopup<RefreshEffPopup>().OnReceiveReward();
		}
	}

	public void OnReceiveRegionUserInfoList(RES_RegionUserInfoList msg)
	{
		// Hands the server's user list straight to OppoLoginPopup.UpdateAccount without checking
		// whether that popup is shown.
		PopupManager.instance.GetPopup<OppoLoginPopup>().UpdateAccount(msg.userList);
	}

    /// <summary>
    /// Updates EveryDayLevelPopup only while it is shown. Otherwise the response is discarded, and
    /// nothing here keeps it for later.
    /// </summary>
    public void OnReceiveOpenDailyLevel_V244(RES_V244_OpenDailyLevel msg)
    {
        if (PopupManager.instance.IsPopupShown<EveryDayLevelPopup>())
		{
			PopupManager.instance.GetPopup<EveryDayLevelPopup>().SetInfo(msg);
		}
    }

	public void OnReceiveDailyLevelRankList(RES_GetDailyLevelRankList msg)
	{
		// The log prints the numeric message ID, not the name.
		Logger.Log("OnReceiveDailyLevelRankList" + msg.GetID());
		// Today's rank list reaches the popup only while it is shown, the same guard as the
		// open-daily-level response.
		if (PopupManager.instance.IsPopupShown<EveryDayLevelPopup>())
		{
			PopupManager.instance.GetPopup<EveryDayLevelPopup>().OnReceiveKingTodayRankList(msg);
		}
    }

	public void OnReceiveGetDailyLevelKingRankList(RES_GetDailyLevelKingRankList msg)
	{
		Logger.Log("OnReceiveGetDailyLevelKingRankList" + msg.GetID());
		// Yesterday's rank list uses the same shown-popup guard and goes to
		// OnReceiveKingYestodayRankList.
		if (PopupManager.instance.IsPopupShown<EveryDayLevelPopup>())
		{
			PopupManager.instance.GetPopup<EveryDayLevelPopup>().OnReceiveKingYestodayRankList(msg);
		}
    }
	
	public void OnReceiveTestPayment(RES_TestPayment msg)
	{
		// Only the order number and goods ID are passed on; the rest of the message is not read.
		SMSBillingUtil.TestPaymentHander(msg.orderNo, msg.goodsID);
	}
	
	/// <summary>
	/// The package list is cached on LobbyUIControl only when that singleton exists; with no
	/// LobbyUIControl instance the message has no effect at all. When the cache is written, an open
	/// ShopPopup gets its gift view rebuilt from the message; otherwise the lobby's month card
	/// button is refreshed through NewLobbyControl.
	/// </summary>
	public void OnReceiveShopPackages(RES_ShopPackages msg)
	{
		if (LobbyUIControl.instance != null)
		{
			LobbyUIControl.instance.res_ShopPackages = msg;
			if (PopupManager.instance.IsPopupShown<ShopPopup>())
			{
				PopupManager.instance.GetPopup<ShopPopup>().SetGiftView(msg);
			}else
			{
				NewLobbyControl.instance.updateMonthCardBtn();
			}

		}
	}
	
	public void OnGiveHeartResult(RES_GiveHeart msg)
	{
		// A non-zero error is cast to LINEPOP2_ERROR_CODE. ERR_ALREADY_GIVE_HEART shows a toast.
		// ERR_NOT_FRIEND shows an OK dialog that hides PartnerPopup once it is confirmed. Any
		// other code shows nothing. Every error returns before the success steps below.
		if (msg.error != 0) {
			switch ((LINEPOP2_ERROR_CODE)(msg.error)) {
			case LINEPOP2_ERROR_CODE.ERR_ALREADY_GIVE_HEART:
					LPCommonShowItems.instance.SetInfo (Localization.Get ("lb_err_aleady_give_heart"));
					break;
				case LINEPOP2_ERROR_CODE.ERR_NOT_FRIEND:
					LPCommonDialog.ShowOkay (Localization.Get ("lb_00009"), () => {
						PopupManager.instance.HidePopup<PartnerPopup> (false, false);
				});
					break;

			}
			return;
		}
		
		// On success the send is first reported to GrowthyController with the friend number as a
		// string. After that, PartnerPopup and the friend-info panel are each checked on their
		// own, so both update when both are open.
		GrowthyController.SocialSendHeart(msg.friendNo.ToString());

		if (PopupManager.instance.IsPopupShown<PartnerPopup>()) {
			PopupManager.instance.GetPopup<PartnerPopup>().OnRecieveSendHeartMsg(msg);
		}
		if (LPCommonFriendInfo.instance.IsShow()) {
			LPCommonFriendInfo.instance.OnReceiveSendMsg(msg);
		}
	}
	
	public void OnShowUserInfoResult(RES_ShowUserInfo msg)
	{
		// resultcode is an int, so the enum value is converted with Convert.ToInt32 before
		// comparing. Only ERR_FAILED shows the deleted-user dialog and skips the panel. Any other
		// value is passed to SetInfo.
		if (msg.resultcode == Convert.ToInt32(LINEPOP2_ERROR_CODE.ERR_FAILED))
		{
			LPCommonDialog.ShowOkay(Localization.Get("lb_err_user_delete"), null);
			return;
		}
		LPCommonFriendInfo.instance.SetInfo(msg);
	}

    private void OnGetConnectUrlResult(RES_GetConnectedUrl_V236 msg)
    {
        // Passes the whole connect URL response to the Intro singleton's startDownLoad.
        Intro.instance.startDownLoad(msg);
    }

	/// <summary>
	/// Runs as a coroutine that waits one frame and ends without reading msg. Share messages are
	/// routed to OnGameShareResult, not to this method.
	/// </summary>
	public IEnumerator OnReceiveShare(RES_Share msg)
	{
		yield return null;
	}
    /// <summary>
    /// 接收发送信息的响应。 
    /// </summary>
    public void OnReceiveNotice(RES_Notice msg)
    {
    }

    /// <summary>
    /// 显示服务器发来的维护信息。 
    /// </summary>
    public void OnReceiveSupport(RES_Support msg)
    {
        // The maintenance text carries line breaks as a backslash followed by n. Replacing each
        // such pair with a real newline lets the dialog show several lines. Example: A, backslash,
        // n, B becomes A, newline, B.
        string text = msg.MaintenanceContent.ToString().Replace("\\n", "\n");

		// Plain OK dialog; with a null callback, nothing runs after it is dismissed.
		LPCommonDialog.ShowOkay (text, null);
    }

	public void OnReceiveOfflineDataSync(RES_OfflineDataSync msg)
	{
        // Zero shows a success toast. Among non-zero codes, only ERR_FAILED does any work.
        // ERR_CANNOT_FIND_USER and every code not listed end without feedback.
        if (msg.nErrorCode != 0)
        {
             switch ((LINEPOP2_ERROR_CODE)(msg.nErrorCode))
			{
				case  LINEPOP2_ERROR_CODE.ERR_FAILED:
					StorageUser userdata;
					userdata = new StorageUser();
					// With no offline user name recorded, the handler returns before clearing
					// anything or showing a dialog, so this failure is silent.
					if (LPCommon.UserName_OffLine == null || string.IsNullOrEmpty(LPCommon.UserName_OffLine))
					{
						return;
					}

					// The saved file is cleared and isClearData is set before the dialog opens.
					// The local data is therefore already gone whichever button the player picks.
					userdata.ClearFileContent(LPCommon.UserName_OffLine);
					LPCommon.isClearData = true;
					// Yes goes back to login through LPCommon.instance.GotoLogin, and No calls
					// Application.Quit, which Unity ignores inside the Editor.
					LPCommonDialog.ShowYesNo(Localization.Get("lp_err_offlinedata"),
                        
                        () =>
                        {
                            LPCommon.instance.GotoLogin();
                        },
                          () =>
                        {
						   
						   Application.Quit();
                        }, "msg_btn_yes", "msg_btn_no");
				break;
				// Listed with no action, so it behaves the same as any code not in this switch.
				case  LINEPOP2_ERROR_CODE.ERR_CANNOT_FIND_USER:
				break;
			}	
		}else
		{			
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_offlinedata_sync_success"));
		}
	}
	
	/// <summary>
	/// The dispatcher routes this message here and the method does nothing with it.
	/// </summary>
	private void OnReceiveRefreshActivityTipsDate (RES_RefreshActivityTipsDate msg)
	{
	}
    /// <summary>
    /// The first activity info received is only stored on LPCommon._activityInfoV236 and shows
    /// nothing. Each later one overwrites the stored value and opens ActivityPopup filled with it,
    /// with ignoreEscape cleared on the popup that SetInfo returns. Example: the first message is
    /// cached silently, and the second replaces it and shows the popup.
    /// </summary>
    public void OnReceiveV236ActivityInfo(RES_V236_ActivityInfo msg)
	{
        if (LPCommon._activityInfoV236 == null)
        {
            LPCommon._activityInfoV236 = msg;
        }else
        {
            LPCommon._activityInfoV236 = msg;
            PopupManager.instance.ShowPopup<ActivityPopup>().SetInfo(msg).ignoreEscape = false;
        }
	}
}
