/*
 * Handles server replies for coupons, ruby purchases, in-game item use, weekly missions and
 * advance levels, and sends the level-start request that matches each game mode. Reward receipts
 * from mail are logged through GrowthyController, with rubies and friend coins going to money logs
 * and other rewards to item logs. Most handlers read or write the shared LPCommon.instance state
 * and show LPCommonDialog or LPCommonShowItems messages when a reply carries a nonzero error code.
 * A purchase passes through two replies: OnPurchaseReserve stores the product id in
 * _reserveProductID, and OnPurchaseResult logs the purchase with that id and then clears it.
 */
using System;
using UnityEngine;
using RENVIVIA;

public partial class LPPopupController : MonoBehaviour
{
	/// <summary>
	/// Returns the product id stored by a successful OnPurchaseReserve; OnPurchaseResult sets it
	/// back to an empty string after it logs a successful purchase.
	/// </summary>
	public string reserveProductID{ get{ return _reserveProductID; } }

	/// <summary>
	/// Picks one Growthy log call from the mail type and, within most cases, from whether the
	/// reward is ruby, friend coin or an item. friMid is used only by the social and heart cases. A
	/// mail type with no case here logs nothing.
	/// </summary>
	private void GrowthyMailSend(MailType mtype, CommonRewardType rewardType, int rewardAmount, string friMid = "")
	{
		switch(mtype)
		{
			case MailType.MT_GAMEOVEN:
			// The oven case ignores rewardType and rewardAmount and always logs one heart at the
			// current level.
			GrowthyController.ItemEventOvenOpen(LPCommon.instance.curLevel, CommonRewardType.CRT_HEART, 1, string.Empty);		// item
		break;
			
			case MailType.MT_DAILY_LEVEL: //Level Daily Rewards 및 Level Clear Rewards
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.MoneyDailyRewardLog(CommonRewardType.CRT_RUBY, rewardAmount);		//money
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.MoneyDailyRewardLog(CommonRewardType.CRT_FRIEND_COIN, rewardAmount);		//money
			else
				GrowthyController.ItemDailyRewardGet(rewardType, rewardAmount);		//item
			break;
			
			case MailType.MT_STAGE_OPEN:
			GrowthyController.SocialChapterOpenReceive(friMid);
			break;
			
			case MailType.MT_SIGN:
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.SignRewardLog(CommonRewardType.CRT_RUBY, rewardAmount);		//money
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.SignRewardLog(CommonRewardType.CRT_FRIEND_COIN, rewardAmount);		//money
			else
				GrowthyController.GetSignItemEvent(LPCommon.instance.curLevel, rewardType, rewardAmount, string.Empty);		//item
			break;
			
			case MailType.MT_MAP_REWARD:
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.GetStageSettlementLog(string.Empty, CommonRewardType.CRT_RUBY, rewardAmount);		//money
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.GetStageSettlementLog(string.Empty, CommonRewardType.CRT_FRIEND_COIN, rewardAmount);		//money
			else
				GrowthyController.GetStageSettlementItemEvent(LPCommon.instance.curLevel, rewardType, rewardAmount, string.Empty);		//item
			break;
			
			case MailType.MT_HEART_REQ:
			Logger.Log("get friend request heart friend_MID :" + friMid);
			GrowthyController.SocialAcceptRequestHeart(friMid);
			break;
			
			case MailType.MT_HEART:
			GrowthyController.SocialReceiveHeart(friMid);
			// The heart count is read from LPCommon when this runs, so the log carries whatever
			// total the client holds at that moment.
			int curHeart = LPCommon.instance.heartCount;
			GrowthyController.MoneyLogReceiveHeart(curHeart.ToString());
			break;
			
			case MailType.MT_GAMEITEM:
			GrowthyController.SocialReceiveItem(friMid);
			break;
			
			case MailType.MT_WELCOME_NEWBIE:
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.MoneyGet7DaysLoginRewardLog(rewardType, rewardAmount);
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.MoneyGet7DaysLoginRewardLog(rewardType, rewardAmount);
			else
				GrowthyController.Item7DaysLoginRewardGet(rewardType, rewardAmount);
			break;
			
			case MailType.MT_ACHIEVEMENT:
			if(rewardType == CommonRewardType.CRT_RUBY) 
			   GrowthyController.MoneyAchievementReward(CommonRewardType.CRT_RUBY, rewardAmount, string.Empty);
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN) 
			   GrowthyController.MoneyAchievementReward(CommonRewardType.CRT_FRIEND_COIN, rewardAmount, string.Empty);
			else
			   GrowthyController.ItemEventAchievementGet(LPCommon.instance.curLevel, rewardType, rewardAmount, string.Empty);		//item
			break;
			
			case MailType.MT_DAILY_MISSION_REWARD:
			case MailType.MT_DAYTASK:
			if(rewardType == CommonRewardType.CRT_RUBY) 
			   GrowthyController.MoneyDailyMissionReward(CommonRewardType.CRT_RUBY, rewardAmount, string.Empty); 
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN) 
			   GrowthyController.MoneyDailyMissionReward(CommonRewardType.CRT_FRIEND_COIN, rewardAmount, string.Empty); 
			else
			   GrowthyController.ItemEventDailyMissionGet(LPCommon.instance.curLevel, rewardType, rewardAmount, string.Empty);		//item
			break;
			
			case MailType.MT_WEEKLY_MISSION_REWARD:
			if(rewardType == CommonRewardType.CRT_RUBY) 
				GrowthyController.MoneyWeeklyMissionReward(CommonRewardType.CRT_RUBY, rewardAmount, string.Empty);
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN) 
				GrowthyController.MoneyWeeklyMissionReward(CommonRewardType.CRT_FRIEND_COIN, rewardAmount, string.Empty);
			else
				GrowthyController.ItemEventWeeklyMissionGet(LPCommon.instance.curLevel, rewardType, rewardAmount, string.Empty);		//item
			break;
			
			// The roulette, advance, level-clear and share cases also pass the current ruby or
			// friend coin balance, read from LPCommon when the log is sent.
			case MailType.MT_TRUN_TABLE_LOTTERY_REWARD:
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.MoneyGetRouleteReward(CommonRewardType.CRT_RUBY, string.Empty, rewardAmount.ToString(), LPCommon.instance.ruby.ToString());
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.MoneyGetRouleteReward(CommonRewardType.CRT_FRIEND_COIN, string.Empty, rewardAmount.ToString(), LPCommon.instance.friendCoin.ToString());
			else
				GrowthyController.ItemGetRouletteReward(rewardType, rewardAmount);
			break;
			
			case MailType.MT_ADVANCE:
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.MoneyAmusementParkReward(CommonRewardType.CRT_RUBY, string.Empty, rewardAmount.ToString(), LPCommon.instance.ruby.ToString());
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.MoneyAmusementParkReward(CommonRewardType.CRT_FRIEND_COIN, string.Empty, rewardAmount.ToString(), LPCommon.instance.friendCoin.ToString());
			else
				GrowthyController.ItemBrownReward(rewardType, rewardAmount);
			break;
			
			case MailType.MT_ADMIN:
			case MailType.MT_SYSTM:
			case MailType.MT_COUPON:
			// Admin, system and coupon mails are logged only while LPCommon._isGift is true;
			// otherwise these mail types produce no log.
			if(LPCommon._isGift == true)
			{
				if(rewardType == CommonRewardType.CRT_RUBY)
					GrowthyController.MoneySystemRewardLog(CommonRewardType.CRT_RUBY, rewardAmount);		//money
				else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
					GrowthyController.MoneySystemRewardLog(CommonRewardType.CRT_FRIEND_COIN, rewardAmount);		//money
				else
					GrowthyController.ItemEventAdminGet(LPCommon.instance.curLevel, rewardType, rewardAmount, string.Empty);		//item
			}
			break;
			
			case MailType.MT_INVITE:
			// The invite case ignores the reward arguments and logs only the current heart total.
			int totInviteHeart = LPCommon.instance.heartCount;
			GrowthyController.MoneyLogAdminRewardHeart(totInviteHeart.ToString());
			break;
			
			case MailType.MT_INVITE_REWARD:
			GrowthyController.InviteFriendGetHeart();
			break;
			
			case MailType.MT_LEVEL_CLEAR_REWARD_MAIL:
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.MoneyStageClearReward(CommonRewardType.CRT_RUBY, string.Empty, rewardAmount.ToString(), LPCommon.instance.ruby.ToString(), string.Empty);
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.MoneyStageClearReward(CommonRewardType.CRT_FRIEND_COIN, string.Empty, rewardAmount.ToString(), LPCommon.instance.friendCoin.ToString(), string.Empty);
			else
				GrowthyController.ItemNormalStageClearReward(rewardType, rewardAmount, string.Empty);
			break;
			
			case MailType.MT_SHARE:
			case MailType.MT_SPRITREWARD:
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.MoneyStageShareRewardLog(rewardType, rewardAmount, LPCommon.instance.ruby);		//money
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.MoneyStageShareRewardLog(rewardType, rewardAmount, LPCommon.instance.friendCoin);		//money
			else
				GrowthyController.ItemStageShareRewardLog(rewardType, rewardAmount);		//item
			break;
			
			case MailType.MT_EVENT_REWARD:
			case MailType.MT_NOTICE_REWARD:
			case MailType.MT_FROM_LINE_OFFICIAL:
			case MailType.MT_COMEBACK:
			case MailType.MT_COMEBACK_REQ_SEND_REWARD:
			case MailType.MT_EVENT_LEVEL_CLEAR_REWARD:
			// Every event-style mail passes "4" as its type argument, and only MT_COMEBACK passes
			// "8". The chosen value goes unchanged to whichever money or item log runs below.
			string type = "4";
			if(mtype == MailType.MT_COMEBACK)
				type = "8";
			
			if(rewardType == CommonRewardType.CRT_RUBY)
				GrowthyController.MoneyLogEventRewardRuby(rewardAmount.ToString(), LPCommon.instance.ruby.ToString(), type);		//money
			else if(rewardType == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.MoneyLogEventRewardCoin(rewardAmount.ToString(), LPCommon.instance.friendCoin.ToString(), type);		//money
			else
				GrowthyController.CommonRewardItemEvent(LPCommon.instance.curLevel, rewardType, rewardAmount, type);
			break;
		}
	}

	void OnCouponEnable(RES_V1_CouponEnable msg)
	{
		Logger.Log("OnCouponEnable isCouponEnable = " + msg.isCouponEnable);
		// Stores the server's coupon-enabled flag on LPCommon so other code can read it.
		LPCommon.instance.isCouponEnable = msg.isCouponEnable;
	}

	void OnCouponResult(RES_UseCoupon msg)
	{
		Logger.Log("OnCouponResult nErrCode ~~~~~~~~~~~~~~~~~~s= " + msg.nErrCode);

		// Known coupon errors show a short info message, and any other nonzero code shows the
		// generic failure dialog. All error paths return here, so nothing is logged and the coupon
		// popup stays open.
		if(msg.nErrCode != 0)
		{
			switch((LINEPOP2_ERROR_CODE)msg.nErrCode)
			{
				case LINEPOP2_ERROR_CODE.ERR_COUPON_NUMBER_IS_INVALID:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_coupon_fail"));
				break;

				case LINEPOP2_ERROR_CODE.ERR_COUPON_IS_EXPIRED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_coupon_end"));
				break;

				case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_REWARDED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_already_rewarded")); // 이미 접수된 쿠폰입니다.
				break;

				case LINEPOP2_ERROR_CODE.ERR_COUPON_IS_ALREADY_USED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_coupon_alreadyuse"));
				break;

				case LINEPOP2_ERROR_CODE.ERR_COUPON_INVALID_COUNTRY:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_coupon_nouse"));
				break;

				case LINEPOP2_ERROR_CODE.ERR_ALREADY_USE_COUPON_TYPE:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_cdk_same_type_uesed"));
				break;

				default:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}
			return;
		}

		// 입력하신 쿠폰번호는 접수 되었습니다.\n다음 보상이 지급 예정입니다.\n\n%s x %d개
		// pharse1, pharse2
		//입력하신 쿠폰번호는 접수 되었습니다.\n다음 보상이 지급 예정입니다.\n
		// %s x %d개\n

		string strAlert = string.Empty;
		// Trailing newlines are trimmed before the split, so the success string must keep at least
		// two lines. The first line is the header, and the second is a format string that takes an
		// item name and an amount.
		string[] arrayStr = Localization.Get("lobby_coupon_success").TrimEnd('\n').Split('\n');

		strAlert += arrayStr[0] + "\n";

		// Each reward adds one formatted entry ending in ';' after the header. Two rewards give
		// the header, a newline, then two entries, each ending with a semicolon. The loop reads
		// rewardInfo up to rewardCount entries.
		for(int i = 0; i < msg.rewardCount; i++)
			strAlert += string.Format(arrayStr[1], ItemUtils.GetItemName(msg.rewardInfo[i].rewardType), msg.rewardInfo[i].rewardAmount) + ";";

		// When no CouponInputPopup exists the logs send "xx" as the coupon code. Otherwise they
		// send the text typed into that popup.
		string keyBoardText = "xx";

		if(PopupManager.instance.IsPopupCreated<CouponInputPopup>() == true)
			keyBoardText = PopupManager.instance.GetPopup<CouponInputPopup>()._keyboardText;

		//Coupon Growthy Log
		bool isSendItemEvent = false;
		for(int i = 0; i < msg.rewardCount; i++)
		{
			// Ruby, heart and friend coin rewards each have their own coupon log. Every other
			// type, including the time-based heart and move-buff items, goes to
			// CommonRewardItemEvent tagged "Use Coupon", with the amount cast from uint to int.
			CommonRewardType reward = msg.rewardInfo[i].rewardType;
			uint rewardCount = msg.rewardInfo[i].rewardAmount;
			
			if(reward == CommonRewardType.CRT_RUBY)
				GrowthyController.CouponGetRuby(keyBoardText, rewardCount.ToString());
			else if(reward == CommonRewardType.CRT_HEART)
			{
				GrowthyController.CouponGetHeart(keyBoardText, rewardCount.ToString());
				isSendItemEvent = true;
			}
			else if(reward == CommonRewardType.CRT_FRIEND_COIN)
				GrowthyController.CouponGetFriendCoin(keyBoardText, rewardCount.ToString());
			else if(reward == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR || reward == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR ||
				reward == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR || reward == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
			{
				isSendItemEvent = true;
				GrowthyController.CommonRewardItemEvent(LPCommon.instance.curLevel, reward, (int)rewardCount, "Use Coupon");
			}
			else
				GrowthyController.CommonRewardItemEvent(LPCommon.instance.curLevel, reward, (int)rewardCount, "Use Coupon");
		}

		// Pressing OK on the success dialog hides the coupon popup.
		LPCommonDialog.ShowOkay(strAlert, 
			() => 
			{
				PopupManager.instance.HidePopup<CouponInputPopup>(false, false);
			}
		);
		// CancelWait runs right after the dialog appears, without waiting for the player to press
		// OK.
		PopupManager.instance.GetPopup<CouponInputPopup>().CancelWait();
	}

	void OnPurchaseResult(RES_V140_PurchaseResult msg)
	{
		Logger.Log("RES_PurchaseResult");
		
		RES_V140_PurchaseResult result = msg;

		// A failed purchase shows only the generic failure dialog and returns, so
		// _reserveProductID and the ruby balance stay unchanged.
		if(msg.nErrCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}

		// The purchase is logged before the reserved id is cleared on the next line, so the log
		// still carries the product id stored by OnPurchaseReserve.
		GrowthyController.PurchaseRubyItem(result.purchasedCount.ToString(), result.currentRuby.ToString(), _reserveProductID);

		_reserveProductID = string.Empty;
		// The server's ruby total replaces the local balance instead of being added to it.
		LPCommon.instance.ruby = (int)result.currentRuby;

		RubySalePopup popup = PopupManager.instance.GetPopup<RubySalePopup>();
		// When the ruby sale popup is open, it first runs CheckNextAction, and the recharge
		// dialog's OK then closes it. When it is not open, only the dialog appears.
		if(PopupManager.instance.IsPopupShown(popup) == true)
		{
			popup.CheckNextAction();
			LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_recharge"), ()=>
				{
					PopupManager.instance.HidePopup(popup, false, false);
				}
			);
		}
		else
		{
			LPCommonDialog.ShowOkay(Localization.Get("lb_rubyshop_recharge"), null);
		}
	}

	void OnPurchaseReserve(RES_PurchaseReserve msg)
	{
		Logger.Log("RES_PurchaseReserve");
		
		RES_PurchaseReserve result = msg;

		if(msg.nErrCode != 0)
		{
			// Both Sally package errors close the ruby sale popup when OK is pressed. Any other
			// code shows the generic failure dialog. On every error the stored product id is left
			// as it was.
			switch((LINEPOP2_ERROR_CODE)msg.nErrCode)
			{
				case LINEPOP2_ERROR_CODE.ERR_SALLY_PACKAGE_EXPIRED:
				LPCommonDialog.ShowOkay(Localization.Get("lb_sally_period_alert"),() =>
					{
						PopupManager.instance.HidePopup<RubySalePopup>(false, false);
					}
				);
				break;

				case LINEPOP2_ERROR_CODE.ERR_SALLY_LEONARD_PACKAGE_ALREADY_PURCHASED:
				LPCommonDialog.ShowOkay(Localization.Get("lb_rubysale_already_purchase"),() =>
					{
						PopupManager.instance.HidePopup<RubySalePopup>(false, false);
					}
				);
				break;

				default:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}

			return;
		}

		// The product id is kept until OnPurchaseResult logs the purchase with it.
		_reserveProductID = result.productId;
	}

	private void OnUseGameItem(RES_UseGameInven msg)
	{
		Logger.Log("RES_UseGameInven = " + msg.nErrCode);
		// Code 20045 is handled like 0 and goes down the success path below.
		if(msg.nErrCode != 0 && msg.nErrCode != 20045)
		{
			switch((LINEPOP2_ERROR_CODE)msg.nErrCode)
			{
				case LINEPOP2_ERROR_CODE.ERR_INVALID_ITEMTYPE:
				LPCommonDialog.ShowOkay(Localization.Get("ERR_INVALID_ITEMTYPE"), null);
				break;

				case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_ITEM:
				LPCommonDialog.ShowOkay(Localization.Get("ERR_NOT_ENOUGH_ITEM"), null);
				// When the server reports too few items, the inventory is rebuilt from
				// ItemDataManage and the stage's item counts are refreshed so they match the
				// server.
				LPCommon.instance._dicInventory = ItemDataManage.instance.GetDicItemConversionUSERITEM();

				if(StageControl.instance != null)
					StageControl.instance._stage.UpdateItemCount();

				break;

				case LINEPOP2_ERROR_CODE.ERR_USE_ITEM_LIMIT:
				// The limit message uses the item currently selected on the stage, converted to a
				// reward type, to look up its limit count in startGameInfo.
				CommonRewardType item = BaseTypes.InGameItemTypeToRewardType(StageControl.instance._stage.selectedItem);
				string name = BaseTypes.RewardTypeToDesc(item).Trim();
				MapExtraItemLimit res = LPCommon.instance.startGameInfo.GetItemLimit(item);
				LPCommonDialog.ShowOkay(string.Format(Localization.Get("ERR_USE_ITEM_LIMIT"), name, res.limitCount.ToString()), null);
				break;

				case LINEPOP2_ERROR_CODE.ERR_ALREADY_TIMEBASE_HEART_APPLIED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_heart_item_using"));
				break;

				case LINEPOP2_ERROR_CODE.ERR_ALREADY_MOVE_BUFF_APPLIED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_movebuff_using"));
				break;

				default:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}
			// After any error the stage, if present, is told that the item use failed, and then
			// the method returns.
			if(StageControl.instance != null)
				StageControl.instance._stage.ExecuteUsingItem(false);
			
			return;
		}
		
		// On success the inventory is rebuilt and the use is recorded as one unit of the code from
		// GetCodeItemType. The stage then refreshes its counts and applies the item. Finally the
		// failure popup is hidden and the use is logged against playingLevel.
		LPCommon.instance._dicInventory = ItemDataManage.instance.GetDicItemConversionUSERITEM();
		
		if(StageControl.instance != null)
		{
			string type = GrowthyController.GetCodeItemType(msg.usedRewardId, 0);
			StageControl.instance.AddUseItem(type, 1);
			
			StageControl.instance._stage.UpdateItemCount();
			StageControl.instance._stage.ExecuteUsingItem(true);
		}
		
		PopupManager.instance.HidePopup<FailureUseItemPopup>(false, false);
		GrowthyController.ItemEventUse(LPCommon.instance.playingLevel, msg.usedRewardId);
	}

	void OnCheckTurntable(RES_CheckTurnTable msg)
	{
		// The turntable button's state is set directly from the server reply.
		LPCommon.instance.SetTurntableBtnState(msg);
	}

  void OnWeeklyMissionStatus(RES_V200_WeeklyMissionStatus msg)
  {
    LobbyUIControl.instance.ShowWeeklyMissionPopup(msg);
  }

  void OnWeeklyMissionRewardNotify(RES_V200_WeeklyMissionRewardNotify msg)
  {
    // The mission name is built from the reply's mission fields so that the log and the reward
    // notice describe the same mission.
    string missionName = WeeklyMissionPopup.GetWeeklyMissionName(
      msg.missionType, msg.blockType, msg.hyperType, msg.targetLevelCondition, msg.missionLevelRangeBegin, msg.goal);
      
   GrowthyController.SendWeeklyMissionLog(missionName);
      
   LobbyUIControl.instance.ShowWeeklyRewardNotify(msg);
  }

	void OnGiveup(RES_V200_GiveUp msg)
  {
  }

	/// <summary>
	/// Re-initialises PopupManager, unloads downloaded assets when LPDownload exists, and resets
	/// events. Passing true resets all events.
	/// </summary>
	public void ResetRoot(bool resetAllEvent = false)
	{
		Logger.Log("ResetRoot");

		PopupManager.instance.Init();

		if(LPDownload.instance != null)
			LPDownload.instance.UnloadAllAsset();

		LPCommon.instance.ResetEvent(resetAllEvent);
	}

	public void GotoLevelLobby()
	{
		// The lobby view is set before the scene change. The playing level and stage are set to -1
		// only after ChangeScene is called.
		LPCommon.instance._lobbyView = LOBBY_VIEW.LEVEL_LOBBY;
		LPCommon.ChangeScene("NewLobby", null);
		LPCommon.instance.playingLevel = -1;
		LPCommon.instance.playingStage = -1;
	}

	/// <summary>
	/// Each request casts the level to ushort or short. In an unchecked context an out-of-range
	/// value wraps, so for example 70000 becomes 4464 as a ushort.
	/// </summary>
	private void RequestPlayLevelMain(int level)
	{
		REQ_PlayLevelMain req = new REQ_PlayLevelMain();
		req.nPlayLevel = (ushort)level;
		NetworkController.instance.HttpAsyncCall(req, true, false);
	}

	public void RequestPlayEveryDayLevel()
	{
		REQ_PlayDailyLevelLevelMain req = new REQ_PlayDailyLevelLevelMain();
		NetworkController.instance.HttpAsyncCall(req, true, false);
	}

	/// <summary>
	/// The chosen level is stored in LPCommon and BeerParkController before the request is sent.
	/// GotoCurrentLevel later reads curSelectLevel while the advance panel is shown.
	/// </summary>
	public void RequestPlayAdvanceLevelMain(int level)
	{
		LPCommon.instance.beerSelectedLevel = level;
		BeerParkController.instance.curSelectLevel = level;
		REQ_PlayAdvanceLevelMain req = new REQ_PlayAdvanceLevelMain();
		req.levelID = (short)level;
		NetworkController.instance.HttpAsyncCall(req, true, false);
	}

	public void RequestPlayBonusLevelMain(int bonusLevel)
	{
		REQ_V120_PlayBonusLevelMain req = new REQ_V120_PlayBonusLevelMain();
		req.nPlayBonusLevel = (short)bonusLevel;
		NetworkController.instance.HttpAsyncCall(req, true, false);
	}

	public void RequestPlayEventLevelMain(int eventLevel)
	{
		REQ_V140_EventPlayLevelMain req = new REQ_V140_EventPlayLevelMain();
		req.nUserNo = LPCommon.instance.user._number;
		req.nPlayLevel = (ushort)eventLevel;
		NetworkController.instance.HttpAsyncCall(req, true, false);
	}

	public void GotoLevel(int level)
	{
		Logger.Log("GotoLevel = " + level);

		// Normal levels go through the advance request while _advanceProcessState is true.
		// BearPark levels send a request only while that flag is true and otherwise do nothing.
		// EveryDay ignores the level number, and any mode without a case returns to the level
		// lobby.
		GameMode mode = LPCommon.instance.GetGameModeByLevel(level);
		switch(mode)
		{
			case GameMode.Normal:
			if(LPCommon._advanceProcessState == false)
				RequestPlayLevelMain(level);
			else
				RequestPlayAdvanceLevelMain(level);
			break;

			case GameMode.BearPark:
			if(LPCommon._advanceProcessState == true)
				RequestPlayAdvanceLevelMain(level);
			break;

			case GameMode.Bonus:
			RequestPlayBonusLevelMain(level);
			break;

			case GameMode.Event:
			RequestPlayEventLevelMain(level);
			break;

			case GameMode.EveryDay:
			RequestPlayEveryDayLevel();
			break;

			default:
			GotoLevelLobby();
			break;
		}
	}

	public void GotoCurrentLevel()
	{
		// While the advance panel is shown, the level chosen in BeerParkController is replayed.
		// Otherwise the map from startGameInfo is used.
		GotoLevel(LPCommon._advancePanelIsShow == true ? BeerParkController.instance.curSelectLevel : LPCommon.instance.startGameInfo.mapID);
	}

	public void GotoNextLevel()
	{
		// The next level is always mapID plus one, for example 25 becomes 26. GotoLevel then picks
		// the request from that level's mode or falls back to the lobby.
		GotoLevel(LPCommon.instance.startGameInfo.mapID + 1);
	}
	
	public void RequestNoticeInfo()
	{
		REQ_NoticeList req = new REQ_NoticeList();
		req.nUserNo = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(req, true, false);
	}

	public void RequestGameDataSync()
	{
		REQ_GameDataSync req = new REQ_GameDataSync();
		req.userNo = LPCommon.instance.user._number;
		// Unlike the other requests here, this call passes false and true as HttpAsyncCall's two
		// flags.
		NetworkController.instance.HttpAsyncCall(req, false, true);
	}

	public void OnReceiveAdvance(RES_AdvanceLevelList msg)
	{
		// The advance level list reply is passed unchanged to BeerParkController.
		BeerParkController.instance.RequestAdvanceLevelListMsg(msg);
	}

	void OnPlayAdvanceLevelMain(RES_PlayAdvanceLevelMain msg)
	{
		Logger.Log("OnPlayAdvanceLevelMain");

		if(msg.errorCode != 0)
		{
			switch((LINEPOP2_ERROR_CODE)msg.errorCode)
			{
				case LINEPOP2_ERROR_CODE.ERR_NOT_ADVANCE_TIME:
				LPCommonDialog.ShowOkay(Localization.Get("lb_beerpark_serverbusy"), null);
				break;

				case LINEPOP2_ERROR_CODE.ERR_ADVANCE_LEVEL_CLEAR:
				// For a cleared advance level, pressing OK requests a fresh advance level list for
				// the current user.
				LPCommonDialog.ShowOkay(Localization.Get("lb_err_yly_advance_level_clear"),() =>
					{
						REQ_AdvanceLevelList req = new REQ_AdvanceLevelList();
						req.userNo = LPCommon.instance.user._number;
						NetworkController.instance.HttpAsyncCall(req, true, false);
					}
				);
				break;

				default:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}

			return;
		}

		// On success the advance level popup is shown with the server's reply.
		_lobbyUIControl.ShowAdvanceLevelMainPopup(msg);
	}
}
