/*
 * Handles server responses for activities, sign-in, profile edits, VIP gifts, friends,
 * leaderboards and the first-charge and one-yuan offers, turning each message into UI updates and
 * shared state. Most handlers follow one pattern: a non-zero error field is cast to
 * DRAVARIA2_ERROR_CODE and mapped to a localized toast (LPCommonShowItems) or dialog
 * (LPCommonDialog), and unlisted codes are silently ignored. On success, data is forwarded to the
 * matching popup through PopupManager, usually only if that popup is already shown. State kept
 * across calls lives in LPCommon, including the friend request count, first-charge flags and
 * login-time flags that make the first response of a kind silent.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public partial class LPPopupController : MonoBehaviour
{
	//活动领取
	public void OnReceiveReceiveActivity(RES_ReceiveActivity msg)
	{
        // Any non-zero iErrorCode counts as failure. The value 30314 gets its own message and
        // every other non-zero code falls back to the second one. The reward path runs only on
        // zero.
        if(msg.iErrorCode !=0)
        {
            if (msg.iErrorCode == 30314)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_activity_Finish"));
            }
            else
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_activity_UnFinish"));
            }
        }
        else
        {
            // ActivityPopup is fetched without an IsPopupShown check, so the reward update reaches
            // it whether or not it is visible.
            PopupManager.instance.GetPopup<ActivityPopup>().OnReceiveReward();
        }
    }

	//活动状态info
	public void OnReceiveActivityInfo(RES_V220_ActivityInfo msg)
	{

    }

	public void OnReceiveReadActivity(RES_ReadActivity msg)
	{
		// Forwards the read acknowledgement unchanged, with no error check here, so ActivityPopup
		// must handle any error state itself.
		PopupManager.instance.GetPopup<ActivityPopup>().OnReceiveReadActivity(msg);

    }

	public void OnReceiveNoviceGuide(RES_NoviceGuide msg)
	{
		Logger.Log("On Receive Novice Guide");
	}

	public void OnReceiveServerTime(RES_ServerTime msg)
	{
		// Restarts the time manager from the server's clock. OnTimeSync below does the same from a
		// different message field, so whichever reply arrives last sets the running time.
		TimeManager.instance.StartTimeRunning(msg.serverTime);
	}

	private void OnTimeSync(RES_TimeSync msg)
	{
		TimeManager.instance.StartTimeRunning(msg.serverTimeStamp);
	}

    public void OnReceiveEveryReward(RES_EveryReward msg)
    {
        Logger.Log("OnReceiveEveryReward beginnerEveryRewardEvent");
        // No popup is shown here. The handler only stores a closure that captures msg, and the
        // gift popup appears whenever beginnerEveryRewardEvent is invoked elsewhere. A later
        // message replaces any earlier closure, so only the newest reward is kept.
        LPCommon.instance.beginnerEveryRewardEvent = () =>
        {
            GiftPopup popup = PopupManager.instance.ShowPopup<GiftPopup>();
            popup.SetInfo(msg);
            popup.PopupType = popuptype.EVERYREWARDS;

        };
    }

    public void OnReceiveBugStateResult(RES_ActivityStatus msg)
    {
        // Copies two server feature switches into static LPCommon fields. Other code reads them to
        // decide whether the bug-report and CD-key features are available.
        LPCommon.BugOpen = msg.bugState;
        LPCommon.CDKeyOpen = msg.CDKeyState;
    }

    public void OnReceiveBugResult(RES_Advice msg)
    {
        PopupManager.instance.GetPopup<BugPopup>().OnReceiveBug(msg);
    }
    
    public void OnReceiveRepairSign(RES_RepairSign msg)
    {
        if (msg.nErrCode != 0)//错误
        {
            // The raw integer is cast straight to the enum. Codes without a case below fall into
            // default and show nothing to the player.
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.nErrCode;
            switch(errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:
                    // A ruby shortfall offers a yes/no dialog whose yes callback opens the ruby
                    // shop, instead of a plain message.
                    LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), ()=> 
                    {
                        LobbyUIControl.instance.OnRubyShopButtonClicked();
                    });
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_SIGN_NO_NEED_REPAIR:
                    LPCommonDialog.ShowOkay(Localization.Get("lb_sign_no_repair"), null);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // A successful repair is applied only while SignInPopup is open. If it was closed
            // before the reply arrived, the result is dropped here.
            if (PopupManager.instance.IsPopupShown<SignInPopup>())
            {
                PopupManager.instance.GetPopup<SignInPopup>().SetRepairSignInfo(msg);
            }
        }
    }

    public void OnReceiveSignInfo(RES_SignInfo msg)
    {
        // ShowPopup both opens the sign-in popup and returns it, so receiving sign info always
        // brings the popup up.
        PopupManager.instance.ShowPopup<SignInPopup>().SetInfo(msg);
    }

    public void OnReceiveSign(RES_Sign msg)
    {

        if(msg.nErrCode != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.nErrCode;
            switch(errorCode)
            {
                // An already-signed reply shows a notice and still passes msg to ReceiveSignShow,
                // so the popup's state matches the server even though the request failed.
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_SIGN:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_sigin_error"));
                    PopupManager.instance.GetPopup<SignInPopup>().ReceiveSignShow(msg);//更新状态
                    break;
                default:
                    break;
            }
        }
        else
        {
            // As on the error path, the popup is reached through GetPopup without checking whether
            // it is shown.
            PopupManager.instance.GetPopup<SignInPopup>().ReceiveSignShow(msg);
        }
        
    }

    public void OnReceoveUserNameTimes(RES_GetModifyNickInfo msg)
    {
        // The rename-count info is applied only to an open SettingPopup. Otherwise it is
        // discarded.
        if(PopupManager.instance.IsPopupShown<SettingPopup>())
        {
            PopupManager.instance.GetPopup<SettingPopup>().SetInfoNameTimes( msg);
        }
    }

    public void OnReceiveModifyUserName(RES_ModifyUserName msg)
    {
        Logger.Log("msg state" + msg.error);
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_MODIFY_NICK:
                    LPCommonDialog.ShowOkay(Localization.Get("lb_00035 "), null);
                    
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_ILLEGAL_CHARACTER:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00034"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:
                    LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), () =>
                    {
                        LobbyUIControl.instance.OnRubyShopButtonClicked();
                    });
                    break;
                default:
                    break;
            }
            // This runs for every non-zero error, including codes with no message of their own, so
            // an open settings popup always reverts to the previous name after a failed rename.
            if (PopupManager.instance.IsPopupShown<SettingPopup>())
            {
                PopupManager.instance.GetPopup<SettingPopup>().ReturnOldName();
            }
        }
        else
        {
            // The global nickname is updated from the server's reply before the popup is told, so
            // the popup can read the new value from LPCommon.
            LPCommon.Nick = msg.name;
            if (PopupManager.instance.IsPopupShown<SettingPopup>())
            {
                PopupManager.instance.GetPopup<SettingPopup>().OnReceiveChangeName();
            }
        }
    }

    public void OnReceiveGetModifyUserImage(RES_ModifyUserImage msg)
    {
        // The image field is parsed as an integer head ID. int.Parse throws on non-numeric text,
        // and in that case neither HeadID nor the popup is updated.
        LPCommon.HeadID = int.Parse(msg.userSpriteUrl);

        if (PopupManager.instance.IsPopupShown<SettingPopup>()) {
            PopupManager.instance.GetPopup<SettingPopup>().OnReceiveChangeIcon();
        }
    }

    public void OnReceiveVipGiftInfo(RES_VipGiftInfo msg)
    {
        // Like sign info, VIP gift info always opens VipPopup via ShowPopup before filling it.
        PopupManager.instance.ShowPopup<VipPopup>().SetInfo(msg);
    }

    public void OnReceiveGetEveryDayAward(RES_GetEveryDayAward msg)
    {
        Logger.Log("msg state" + msg.error);
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_GET_EVERY_DAY_AWARD:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00028"));
                    break;
                // An expired VIP gift uses a dialog that must be dismissed, while an
                // already-claimed award uses a toast.
                case DRAVARIA2_ERROR_CODE.ERR_VIP_GIFT_EXPIRE:
                    LPCommonDialog.ShowOkay(Localization.Get("lb_00029"), null);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // The success call goes through GetPopup without a shown check, so VipPopup receives
            // it even when hidden.
            PopupManager.instance.GetPopup<VipPopup>().ReceiceEveryDay();
        }
    }

    void OnReceiveAskForHeartMsg(RES_AskForHeart msg)
    {
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_NOT_FRIEND:
                    // When the target is no longer a friend, pressing OK also closes PartnerPopup,
                    // so the player leaves the stale friend list.
                    LPCommonDialog.ShowOkay(Localization.Get("lb_00009"), () =>
                    {
                        PopupManager.instance.HidePopup<PartnerPopup>();
                    });
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_ASK_FOR_HEART_UPPER_LIMIT:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00010"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_ASK_FOR_HEART:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00011"));
                    break;
                default:
                    break;
            }
        }
        else
        {
            // On success a social analytics event is sent with the friend number as a string. Then
            // every open view that shows friends is refreshed: PartnerPopup and the
            // LPCommonFriendInfo panel are checked separately, and either, both or neither may
            // update.
            GrowthyController.SocialRequestHeart(msg.friendNo.ToString());

            if (PopupManager.instance.IsPopupShown<PartnerPopup>())
            {
                PopupManager.instance.GetPopup<PartnerPopup>().OnRecieveAskForHeartMsg(msg);
            }
            if (LPCommonFriendInfo.instance.IsShow())
            {
                LPCommonFriendInfo.instance.OnReceiveInivateMsg(msg);
            }
        }
    }

    void OnReceiveAddAllFriend(RES_SendAddAllFriend msg)
    {
        if (msg.nErrCode != 0)//错误
        {
            // This error mapping matches the one in OnReceiveAddFriendMsg. Keep the two in step
            // when adding codes.
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.nErrCode;
            switch (errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_FRIEND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00002"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_SEND_ADD_FRIEND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00001"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_FRIEND_UPLIMIT:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_friend_over"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_NOT_PASS_LEVEL_1:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_not_pass_friend_1"));
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Bulk add results go only to the recommendation popup, and only while it is shown.
            if (PopupManager.instance.IsPopupShown<PartnerRecoPopup>())
            {
                PopupManager.instance.GetPopup<PartnerRecoPopup>().OnReceiveSendAddAllFriend(msg);
            }
        }
    }

    void OnReceiveAddFriendMsg(RES_SendAddFriend msg)
    {
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_FRIEND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00002"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_SEND_ADD_FRIEND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00001"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_FRIEND_UPLIMIT:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_friend_over"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_NOT_PASS_LEVEL_1:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_not_pass_friend_1"));
                    break;
                default:
                    break;
            }
        }
        else
        {
            // A single add request can come from the search popup or the recommendation popup.
            // Both are checked independently, so each one that is open gets the result.
            if (PopupManager.instance.IsPopupShown<PartnerAddPopup>())
            {
                PopupManager.instance.GetPopup<PartnerAddPopup>().OnReceiveSendAddFriend(msg);
            }
            if (PopupManager.instance.IsPopupShown<PartnerRecoPopup>())
            {
                PopupManager.instance.GetPopup<PartnerRecoPopup>().OnReceiveSendAddFriend(msg);
            }
        }
    }

    void OnReceiveLeaderBaordLevelRank(RES_GetInitRankList msg)
    {
        // A reply that follows a rank-button press opens the rank popup and clears the flag, then
        // returns early. So exactly one reply per press takes this path, and the type-specific
        // routing below is skipped for it.
        if(LobbyUIControl.instance.isPressRankBtn)
        {
			LobbyUIControl.instance.ShowRankPopupByBtn(msg);
            LobbyUIControl.instance.isPressRankBtn = false;
            return;
        }    
        // rankType selects the list: 1 level, 2 gold medal, 3 master, 4 ruby spending. Any other
        // value matches no branch and is ignored, and each branch updates LeaderboardPopup only
        // while it is shown.
        if (msg.rankType == 1)//1 关卡 2金牌 3大师 4消费钻石
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>()) {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetLevelRankList(msg);
            }
        }
        else if (msg.rankType == 2)
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>())
            {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetGoldMedalRankList(msg);
            }
        }
        else if (msg.rankType == 3)
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>())
            {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetMasterRankList(msg);
            }
        }
        else if (msg.rankType == 4)
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>())
            {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetConsumeCoinRankList(msg);
            }
        }
    }

    void OnReceiveGetRankList(RES_GetRankList msg)
    {
        // Same rankType mapping as the initial list above, but these replies feed the popup's
        // scroll, or paging, methods instead of replacing the list.
        if (msg.rankType == 1)//1 关卡 2金牌 3大师 4消费钻石
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>())
            {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetLevelRankScroll(msg);
            }
        }
        else if (msg.rankType == 2)
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>())
            {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetGoldMedalScroll(msg);
            }
        }
        else if (msg.rankType == 3)
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>())
            {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetMasterScroll(msg);
            }
        }
        else if (msg.rankType == 4)
        {
            if (PopupManager.instance.IsPopupShown<LeaderboardPopup>())
            {
                PopupManager.instance.GetPopup<LeaderboardPopup>().OnReceiveGetConsumeScroll(msg);
            }
        }
    }
    void OnReceiveGetLevelRankList(RES_GetLevelRankList msg)
    {

    }
    void OnReceiveGetGoldMedalRankList(RES_GetGoldMedalRankList msg)
    {

    }
    void OnReceiveGetMasterRankList(RES_GetMasterRankList msg)
    {

    }
    void OnReceiveGetConsumeCoinRankList(RES_GetConsumeCoinRankList msg)
    {

    }

    void OnReceivereCommendFriends(RES_RecommendFriends msg)
    {
        // Recommendations are dropped unless PartnerRecoPopup is currently open.
        if (PopupManager.instance.IsPopupShown<PartnerRecoPopup>())
        {
            PopupManager.instance.GetPopup<PartnerRecoPopup>().OnReceivereCommendFriends(msg);
        }

    }

    void OnReceiveGetFriendList(RES_GetFriendList msg)
    {
        // The friend list is dropped unless PartnerPopup is currently open.
        if (PopupManager.instance.IsPopupShown<PartnerPopup>())
        {
            PopupManager.instance.GetPopup<PartnerPopup>().OnReceiveGetFriendList(msg);
        }
    }
    void OnReceiveFriendRequestList(RES_FriendRequestList msg)
    {
        if (PopupManager.instance.IsPopupShown<PartnerPopup>())
        {
            PopupManager.instance.GetPopup<PartnerPopup>().OnReceiveFriendRequestList(msg);
        }
        //前期都需更新数量
        LPCommon.instance.friendReqCount = msg.lst.Count;
        // The count is stored globally first and then pushed to the lobby badge and to
        // PartnerPopup. UpdateCount is called through GetPopup without a shown check, so it runs
        // even when the popup is closed.
        int maxReq = LPCommon.instance.friendReqCount;
        _lobbyUIControl.SetFriendCount(maxReq);
        PopupManager.instance.GetPopup<PartnerPopup>().UpdateCount(maxReq);
    }
    void OnReceiveAddFriend(RES_V220_AddFriend msg)
    {
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_USER_NOT_FOUND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_wanjiabuchunzai"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_FRIEND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00002"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_SEND_ADD_FRIEND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00001"));
                    break;
                case DRAVARIA2_ERROR_CODE.ERR_FRIEND_UPLIMIT:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_friend_over"));
                    break;
                default:
                    break;
            }
            // Every error, including unlisted codes, ends by calling OnToggle(false, true, true)
            // on PartnerPopup and returning, so the success handling below never runs after a
            // failure.
            PopupManager.instance.GetPopup<PartnerPopup>().OnToggle(false, true, true);
            return;
        }
        string loc = string.Empty;
        // maxReq is read from the stored request count. Nothing in this method changes it, so the
        // badge and popup count are refreshed with the value last set by
        // OnReceiveFriendRequestList.
        int maxReq = LPCommon.instance.friendReqCount;
        // operateType 4 is a removal and has its own path. It updates PartnerPopup and the friend
        // info panel only where they are shown, and it skips the count refresh.
        if(msg.operateType == 4)
        {
            loc = "lb_remove_complete";
            if(PopupManager.instance.IsPopupShown<PartnerPopup>())
            {
                PopupManager.instance.GetPopup<PartnerPopup>().DeleteFriend(msg);
            }
            if(LPCommonFriendInfo.instance.IsShow())
            {
                LPCommonFriendInfo.instance.OnReceiveDeleteMsg();
            }
            LPCommonShowItems.instance.SetInfo(Localization.Get(loc));
        }
        else
        {
            // operateType 0 to 3 each pick a message key. Any other value leaves loc empty, so
            // Localization.Get receives an empty key while the popup updates still run.
            if (msg.operateType == 0)//加为好友
                loc = "lb_00005";
            else if (msg.operateType == 1)//同意好友申请
                loc = "lb_00007";
            else if (msg.operateType == 2)//拒绝添加好友
                loc = "lb_00006";
            else if (msg.operateType == 3)//恢复申请
                loc = "lb_00008";
            LPCommonShowItems.instance.SetInfo(Localization.Get(loc));

            _lobbyUIControl.SetFriendCount(maxReq);
            // Unlike the removal path, these PartnerPopup calls are not guarded by IsPopupShown.
            PopupManager.instance.GetPopup<PartnerPopup>().OnReceiveAddFriend(msg);
            PopupManager.instance.GetPopup<PartnerPopup>().UpdateCount(maxReq);
        }
    }
    void OnReceiveSearchFriend(RES_SearchFriend msg)
    {
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                // Only a missing user produces feedback. Other search errors are ignored, and
                // results reach PartnerAddPopup only while it is open.
                case DRAVARIA2_ERROR_CODE.ERR_USER_NOT_FOUND:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_wanjiabuchunzai"));
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (PopupManager.instance.IsPopupShown<PartnerAddPopup>())
            {
                PopupManager.instance.GetPopup<PartnerAddPopup>().OnReceiveSearchFriend(msg);
            }
            
        }
    }
	//首次
	public void RequestFirstChangeInfo()
	{
		// Builds the request with the current user's number and passes it to
		// NetworkController.HttpAsyncCall. This method sends only and does not handle any reply
		// itself.
		REQ_FirstPaymentRewardInfo msg = new REQ_FirstPaymentRewardInfo();
        msg.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg);
	}

    void OnReceiveGetFirstChargeReward(RES_GetFirstPaymentReward msg)
    {
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                // The already-claimed code gets a specific dialog. Every other non-zero code falls
                // to a generic request-failed dialog rather than being ignored as in most handlers
                // here.
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_GET_FIRST_PAYMENT_REWARD:
                    Logger.Log("ERR_ALREADY_GET_FIRST_PAYMENT_REWARD ");
                    LPCommonDialog.ShowOkay(Localization.Get("lb_first_charge_is_receive"), null);
                    break;
                default:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
                    break;
            }
        }
        else
        {
            for (int i = 0; i < msg.rewardInfo.Count; ++i)
            {
                Reward reward = msg.rewardInfo[i];
                // Each reward is reported for analytics. Ruby and friend coin are logged as money
                // with the amount and the player's current balance, both as strings. Every other
                // reward type is logged as an item with its amount cast to int. For example, 50
                // ruby with 120 held logs "50" and "120".
                if (reward.rewardType == CommonRewardType.CRT_RUBY)
                {
                    GrowthyController.MoneyGetFirstPackageReward(reward.rewardType, "",
                    reward.rewardAmount.ToString(),
                    LPCommon.instance.ruby.ToString());
                }
                else if (reward.rewardType == CommonRewardType.CRT_FRIEND_COIN)
                {
                    GrowthyController.MoneyGetFirstPackageReward(reward.rewardType, "",
                    reward.rewardAmount.ToString(),
                    LPCommon.instance.friendCoin.ToString());
                }
                else
                {
                    GrowthyController.ItemGetFirstPackageReward(reward.rewardType, (int)reward.rewardAmount);
                }
            }

            // After a claim the flag is set locally, GiftPopup is closed, and an open ruby shop is
            // told to change its first-charge state.
            LPCommon.instance.firstChargeRewardReceived = true;
            PopupManager.instance.HidePopup<GiftPopup>();

            if (PopupManager.instance.IsPopupShown<RubyShopPopup>())
            {
                PopupManager.instance.GetPopup<RubyShopPopup>().changeFirstState(true, false);
            }
        }
    }

    void OnReceiveFirstChargeInfo(RES_FirstPaymentRewardInfo msg)
    {
        // The first reply received while _isFirstRechargeSelfPop is still false and isGet is true
        // only sets that flag and returns. This leaves firstChargeRewardReceived and
        // firstChargeRewardCanGet untouched and shows no popup.
        if (!LPCommon._isFirstRechargeSelfPop && msg.isGet)
        {
            LPCommon._isFirstRechargeSelfPop = true;
            return;
        }
        LPCommon.instance.firstChargeRewardReceived = msg.isGet;
        LPCommon.instance.firstChargeRewardCanGet = msg.canGet;
        // In the Stage scene the gift popup is always shown. In the lobby it is shown only after
        // NewLobbyControl reports isAllReady, and in any other case the flags are still updated
        // but nothing is displayed.
        if (LPCommon._curScene == "Stage")
        {
            GiftPopup popup = PopupManager.instance.ShowPopup<GiftPopup>();
            popup.SetInfo(msg);
            popup.PopupType = popuptype.GIFT;

        }
        else if (NewLobbyControl.instance &&NewLobbyControl.instance.isAllReady)
        {
            // In the lobby an unclaimed reward always shows the popup. A claimed one shows it only
            // while firstChargeRewardView is set, and that flag is cleared here, so the claimed
            // view appears once per setting.
            if (!msg.isGet)
            {
                GiftPopup popup = PopupManager.instance.ShowPopup<GiftPopup>();
                popup.SetInfo(msg);
                popup.PopupType = popuptype.GIFT;
            }
            else if(LPCommon.instance.firstChargeRewardView)
            {
                GiftPopup popup = PopupManager.instance.ShowPopup<GiftPopup>();
                popup.SetInfo(msg);
                popup.PopupType = popuptype.GIFT;
                LPCommon.instance.firstChargeRewardView = false;
            }
        }
    }

    void OnReceiveOneYuanBuyInfo(RES_OneYuanBuyInfo msg) 
    {
        // The receive state is stored on every reply, before any popup logic runs.
        LPCommon.instance.OneYuanReceive = msg.isReceive;
        // The first reply after isLoginOneYuanRES is false only sets that flag, with no popup.
        // Every later reply refreshes an open OneYuanBuyInfoPopup, or fills and opens it if
        // closed.
        if (!LPCommon.isLoginOneYuanRES)
        {
            LPCommon.isLoginOneYuanRES = true;
        }
        else if (PopupManager.instance.IsPopupShown<OneYuanBuyInfoPopup>())
        {
            PopupManager.instance.GetPopup<OneYuanBuyInfoPopup>().SetInfo(msg);
        }
        else
        {
            OneYuanBuyInfoPopup popup = PopupManager.instance.GetPopup<OneYuanBuyInfoPopup>();
            popup.SetInfo(msg);
            popup.ShowPopup();
        }
        // These shop and lobby refreshes run on every reply, including the silent first one, so
        // the one-yuan button and shop gift match the stored state.
        if (PopupManager.instance.IsPopupShown<ShopPopup>())
        {
            PopupManager.instance.GetPopup<ShopPopup>().ChangeOneYuanGift();
        }
        if (NewLobbyControl.instance)
        {
            NewLobbyControl.instance.CheckOneYuanBtnVisible();
        }
    }

    void OnReceiveBeginnerReward(RES_GetNoviceReward msg)
    {
        if (msg.error != 0)//错误
        {
            DRAVARIA2_ERROR_CODE errorCode = (DRAVARIA2_ERROR_CODE)msg.error;
            switch (errorCode)
            {
                case DRAVARIA2_ERROR_CODE.ERR_ALREADY_GET_NOVICE_REWARD:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_beginner_reward_receive"));
                    break;
                default:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
                    break;
            }
        }
        else
        {
            // Analytics events are built from noviceVaule.rewardInfo, not from msg, starting at
            // index 1, so entry 0 of that list gets no event. Each event carries the current level
            // and the amount cast to Int32.
            for (int i = 1; i < noviceVaule.rewardInfo.Count; ++i)
            {
                GrowthyController.CommonRewardItemEvent(LPCommon.instance.curLevel, noviceVaule.rewardInfo[i].rewardType, (Int32)noviceVaule.rewardInfo[i].rewardAmount, "giftReward");
            }
        }
    }
}
