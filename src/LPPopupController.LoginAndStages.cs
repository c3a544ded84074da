/*
 * Handles server replies for the login, lobby and stage steps, mostly by writing their data into
 * the shared LPCommon.instance singleton and opening popups. After a verified login, the user
 * agreement gates REQ_SyncLoginData. The game-data sync then starts a chain of start-up popups:
 * notices, then daily popups, with each step handing on to
 * LPCommon.instance.CheckNextPopupOnStart. Daily popup choice is remembered in the PlayerPrefs key
 * "DailyPopup". The role level is kept in the _level field between TelbeRoAOSSetRoleInfo and
 * OnUserStageLobbyInfo. Level-result handlers log analytics and end with EndProcessStep.
 */
using UnityEngine;
using System.Collections.Generic;
using  System;

public partial class LPPopupController : MonoBehaviour {

	/// <summary>
	/// A missing EVT_INVITEDFRIENDS entry closes the invite event explicitly, so an earlier open
	/// state is not kept. Event details are passed on only when the event is open. The reward entry
	/// is read on its own and independently of whether the event is open.
	/// </summary>
	void OnGetPromotionList(RES_GetPromotionList msg)
	{

        Logger.Log("OnGetPromotionList");

        if (msg.lstPromotion.ContainsKey("EVT_INVITEDFRIENDS"))
        {

            Logger.Log("OnGetPromotionList >> EVT_INVITEDFRIENDS");

            bool isOpen = msg.lstPromotion["EVT_INVITEDFRIENDS"].isEventOpen;

            SetInviteEventOpen(isOpen);

            if (isOpen == true)
            {
                SetInviteEventInfo(msg.lstPromotion["EVT_INVITEDFRIENDS"]);
            }
        }
        else
        {
            SetInviteEventOpen(false);
        }

        if (msg.lstPromotion.ContainsKey("EVT_INVITEDFRIENDSREWARD"))
        {

            Logger.Log("OnGetPromotionList >> EVT_INVITEDFRIENDSREWARD");

            // Only the first achievement reward's amount is used, cast to int; this line needs
            // evtAchiveReward to hold at least one entry.
            int reward = (int)msg.lstPromotion["EVT_INVITEDFRIENDSREWARD"].evtAchiveReward[0].nRewardAmount;

            SetInviteReward(reward);
        }
    }

    void OnGetCoinBalance(RES_GetCoinBalance msg)
	{

		_lobbyUIControl.ShowPurchaseInfoPopup(msg);

	}

	void OnAchivementList(RES_GetAchivementList msg)
	{

	}



	/// <summary>
	/// The localized "lb_login_event" format gets the item name as {0} and the amount as {1}; for
	/// example, an amount of 5 fills in "5". Closing the popup continues the start-up chain through
	/// CheckNextPopupOnStart.
	/// </summary>
	void ShowLoginEventPopup(CommonRewardType rewardType , uint amount)
	{
		Logger.Log("ShowLoginEventPopup : rewardType = " + rewardType + " amount = " + amount);
		string reward = ItemUtils.GetItemName(rewardType);
		string title = string.Format(Localization.Get("lb_login_event"), reward, amount.ToString());
        PopupManager.instance.ShowPopup<LoginEventPopup>().InitPopup(title, LPCommon.instance.CheckNextPopupOnStart, LOGIN_EVT.EVT_LOGIN);
    }

    /// <summary>
    /// This matches ShowLoginEventPopup except for the "lb_popup_daily_reward" text and the
    /// EVT_ATTEND tag, which let LoginEventPopup tell the two apart.
    /// </summary>
    void ShowAttendanceEventPopup(CommonRewardType rewardType , uint amount)
	{
		Logger.Log("ShowAttendanceEventPopup : rewardType = " + rewardType + " amount = " + amount);
		string reward = ItemUtils.GetItemName(rewardType);
		string title = string.Format(Localization.Get("lb_popup_daily_reward"), reward, amount.ToString());
        PopupManager.instance.ShowPopup<LoginEventPopup>().InitPopup(title, LPCommon.instance.CheckNextPopupOnStart, LOGIN_EVT.EVT_ATTEND);
    }

    void OnRequestStoreReview(RES_RequestStoreReview msg)
    {

        // Nothing is shown here. The review popup is stored as PopupManager's next popup, with the
        // reply captured in the closure, so it opens only when that delegate is run.
        PopupManager.instance.nextPopup = delegate

        {
            PopupManager.instance.ShowPopup<ReviewPopup>().InitPopup(msg);
        };
    }

    void OnStoreReviewFinishReward(RES_StoreReviewFinishReward msg)
    {

        Logger.Log("OnStoreReviewFinishReward resultCode = " + msg.resultCode);


        // Any nonzero result code shows the same generic failure dialog; the switch has only a
        // default branch.
        if (msg.resultCode != 0)
        {

            Logger.Log("OnStoreReviewFinishReward Error = " + msg.resultCode);

            switch ((LINEPOP2_ERROR_CODE)msg.resultCode)
            {
                default:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
                    break;
            }
        }
        else
        {

            // The reward popup needs both a reward type and an amount; a zero in either means
            // nothing is shown.
            if (msg.rewardType != 0u && msg.amount != 0u)
            {

                PopupManager.instance.ShowPopup<ReviewPopup>().ShowRewardPopup((int)msg.rewardType, (int)msg.amount);
            }
        }
    }

    /// <summary>
    /// Picks at most one daily popup from the server list and remembers the one it picked in
    /// PlayerPrefs. Every path that shows nothing calls CheckNextPopupOnStart so that start-up
    /// continues. For example, with a list of [PT_RANKING, PT_INVITE] and nothing stored, a ranking
    /// request is sent and "PT_RANKING" is saved. If "PT_RANKING" is already stored, the first
    /// entry matches and the chain moves on with no popup.
    /// </summary>
    void OnDailyEventPopup(RES_DailyPopType msg)
    {
        Logger.Log("OnDailyEventPopup list count = " + msg.lstPopupType.Count);

        // The stored value is an enum name written by this method, parsed back into its PopupType
        // number.
        string popString = PlayerPrefs.GetString("DailyPopup", string.Empty);

        // -1 stands for "nothing stored" and matches no server type.
        int popupEnum = -1;

        //如果是空，就不起效果
        if (popString != string.Empty)
            popupEnum = (int)Enum.Parse(typeof(PopupType), popString);

        Logger.Log("popupEnum = " + popupEnum);

        if (msg.lstPopupType.Count == 0)
        {
            LPCommon.instance.CheckNextPopupOnStart();
            return;
        }
        else
        {

            foreach (Int32 popType in msg.lstPopupType)
            {

                // Matching the stored type stops the whole loop, not only this entry, so later
                // types in the list are not tried on this reply.
                if(popupEnum == popType)
                {
                    LPCommon.instance.CheckNextPopupOnStart();
                    return;
                }

                // Without lineLogin, only PT_PRESENT can go on to the switch; any other type is
                // recorded as if shown and skipped.
                if (!(LPCommon.instance.lineLogin) && popType != (int)PopupType.PT_PRESENT)
                {
                    PlayerPrefs.SetString("DailyPopup", ((PopupType)popType).ToString());
                    LPCommon.instance.CheckNextPopupOnStart();
                    return;
                }

                Logger.Log("(PopupType)popType = " + (PopupType)popType);

                switch ((PopupType)popType)
                {
                    case PopupType.PT_RANKING:
                        // This asks for friend ranking type 1 from offset 0; the popup itself
                        // depends on the ranking reply.
                        REQ_FriendRanking rReq = new REQ_FriendRanking();
                        rReq.nUserNo          = LPCommon.instance.user._number;
                        rReq.rankingOffset    = 0;
                        rReq.nRankingType     = 1;
                        NetworkController.instance.HttpAsyncCall(rReq);
                        break;

                    case PopupType.PT_PRESENT:

                        // Presents need at least one game friend; with none, the chain moves on at
                        // once.
                        if (LPCommon.instance._lstGameFriends.Count > 0)
                        {
                            REQ_GetSentPresentFriends preReq = new REQ_GetSentPresentFriends();
                            preReq.nUserNo          = LPCommon.instance.user._number;
                            preReq.nMailType        = (int)MailType.MT_GAMEITEM;
                            NetworkController.instance.HttpAsyncCall(preReq);
                        }
                        else
                        {
                            LPCommon.instance.CheckNextPopupOnStart();
                        }

                        break;

                    case PopupType.PT_INVITE:

                        // Same rule as presents, but counted on the invite-friend list.
                        if (LPCommon.instance._lstInviteFriends.Count > 0)
                        {
                            REQ_GetInvitedFriends inReq = new REQ_GetInvitedFriends();
                            inReq.nUserNo           = LPCommon.instance.user._number;
                            NetworkController.instance.HttpAsyncCall(inReq);
                        }
                        else
                        {
                            LPCommon.instance.CheckNextPopupOnStart();
                        }

                        break;

                    case PopupType.PT_GAMEOVEN:
                        // The oven request is not sent here. It is stored as
                        // LPCommon.instance.ovenEvent for later, and the chain continues straight
                        // away.
                        LPCommon.instance.ovenEvent = () => {
                            REQ_V120_TreasureBoxOpenEnableInfo msg1     = new REQ_V120_TreasureBoxOpenEnableInfo();
                            msg1.userNo                                 = LPCommon.instance.user._number;
                            NetworkController.instance.HttpAsyncCall(msg1);
                        };

                        LPCommon.instance.CheckNextPopupOnStart();

                        break;

                    default:
                        // Unknown types are recorded and then skipped with continue, so the next
                        // listed type is tried.
                        PlayerPrefs.SetString("DailyPopup", ((PopupType)popType).ToString());
                        continue;
                }

                // Once this loop handles a type, that type is recorded. The first type handled
                // ends this reply.
                PlayerPrefs.SetString("DailyPopup", ((PopupType)popType).ToString());
                return;
            }
            
        }
    }

	/// <summary>
	/// An empty notice list skips the notice popup and goes straight to the daily popup request.
	/// </summary>
	void OnNoticePopup(RES_NoticeList msg)
	{
		if (msg.noticeList.Count > 0)
		{
            _lobbyUIControl.ShowNoticePopup(msg);
		}
		else
		{
            RequestDailyEvent();
        }

	}
	
	void OnGameDataSync(RES_GameDataSync msg)
	{
        Logger.Log("OnGameDataSync");

        // Maps each constant's numeric _key to a name by its position in this array. For example,
        // _key 0 gives "default_oven_price". Only the first three names are read below. Values are
        // converted with Convert.ToInt32.
        string[] cValues = { "default_oven_price", "open_treasure_box_count", "open_treasure_box_count_already", "key_minimon_gatcha_default_coin_price", "key_minimon_gatcha_default_ruby_price", "key_registered_user_count" };
        foreach (var cValue in msg.constValues)
        {
            if (cValues[(int)cValue._key] == "default_oven_price")
            {
                LPCommon.instance._defaultOvenPrice = System.Convert.ToInt32(cValue.value);
            }

            if (cValues[(int)cValue._key] == "open_treasure_box_count")
            {
                LPCommon.instance._openTreasureBoxCount = System.Convert.ToInt32(cValue.value);
            }

            if (cValues[(int)cValue._key] == "open_treasure_box_count_already")
            {
                LPCommon.instance._openTreasureBoxCountAlready = System.Convert.ToInt32(cValue.value);
            }

        }

        //추천친구에 대한 상태값 redraw.
        LPCommon.instance.friendCoin = LPCommon.instance.friendCoin; 

        // Goods and hearts are loaded before the start-up popups begin, so they see the synced
        // values: the notices first, then the daily popups, which hand on to CheckNextPopupOnStart.
        LPCommon.instance.InitGoodsData(msg);
		LPCommon.instance.InitHeartsData(msg);

        RequestNoticeInfo();

    }

	
	/// <summary>
	/// On error, a coin shortage shows an info message. A ruby shortage asks yes or no, and yes
	/// opens the ruby shop through ChapterPopup. Other codes get the generic failure dialog. On
	/// success, the spend is logged by money type, and the stage opens only after the user confirms
	/// the dialog.
	/// </summary>
	void OnStageOpen(RES_StageOpen msg)
	{
		if (msg.nErrCode != 0)
		{
			Logger.Log("OnStageOpen Error = " + msg.nErrCode);

			switch ((LINEPOP2_ERROR_CODE)msg.nErrCode)
			{
			case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_COIN:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:
				LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), () => PopupManager.instance.GetPopup<ChapterPopup>().ShowRubyShop(), null);

				//루비샵으로 보내도록 하자.
				break;
				
			default:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}
		}
		else
		{

			// Money type 3 is logged as a ruby (RB) spend, and type 2 as a map key use. Other
			// types are not logged, but they still get the confirm dialog.
			if(msg.nOpenMoneyType == 3)
            {
				//stage open 로그.
				string currency_type = "RB";
				int user_currency_num = LPCommon.instance.ruby;
				// The stage data is looked up one below the unlocked number. For example,
				// unlocking stage 4 reads GetStageData(3). Its rubyCost is negated to record a
				// spend, so 30 becomes "-30".
				HorizontalStageData stageData = HorizontalStageController.instance.GetStageData(msg.nUnlockStage - 1);
				int userCostCurrencyNum = -1 * stageData.rubyCost;
				// The level logged is one above the first level listed in that stage data.
				int curLevel = stageData.lstLevel[0].level + 1;

				GrowthyController.StageOpenWriteLog (currency_type, curLevel.ToString(), msg.nUnlockStage.ToString(), userCostCurrencyNum.ToString(), user_currency_num.ToString ());

			}else if(msg.nOpenMoneyType == 2)
            {
				GrowthyController.ItemOpenChapterEventUse(LPCommon.instance.curLevel, CommonRewardType.CRT_MAP_KEY, msg.nUnlockStage.ToString());
				
			}

			LPCommonDialog.ShowOkay(Localization.Get("lobby_open_stage")	, () => HorizontalStageController.instance.OpenStage (msg.nUnlockStage));

		}
	}

    /// <summary>
    /// Builds the role record sent through TelbeRoSDKUtil.SetRoleInfo. Wallet, guild and power are
    /// fixed placeholders, and the server name defaults to "1". The level is also kept in _level,
    /// which OnUserStageLobbyInfo reads to choose the send type.
    /// </summary>
    public void TelbeRoAOSSetRoleInfo(int nCurLevel, string sendtype, string serverId = "1")
    {
        Debug.Log("TelbeRoAOSSetRoleInfo 111 nCurLevel " + nCurLevel + " serverId = " + serverId + " sendtype  " + sendtype + "LPCommon.instance.user._number.ToString(); " + LPCommon.instance.user._number.ToString());

        string playerid = LPCommon.instance.user._number.ToString();

        string rolename = LPCommon.Nick;

        string rolelevel = nCurLevel.ToString();
            _level = rolelevel;

        string wallet = "0"; //no use   用户资产

        string serverName = serverId; //服务器name 默认写1

        string guild = "none"; //no use  工会名字

        string powerValue = "none"; //no use 个人战斗力

        // The creation time and the level-change time are both stamped with the current local
        // time, so the two values are taken moments apart.
        long nowTimeLong = TimeUtils.DateTimeToStamp(TimeManager.instance.GetLocalDateTime());
        string roleCreateTime = nowTimeLong.ToString(); //用戶创建时间

        long tmpLevelUpTime = TimeUtils.DateTimeToStamp(TimeManager.instance.GetLocalDateTime());

        string roleLevelMTime = tmpLevelUpTime.ToString(); //等级变化时间

        TelbeRoSDKUtil.instance.SetRoleInfo(sendtype, playerid, rolename, rolelevel, wallet, serverName, guild, powerValue, roleCreateTime, roleLevelMTime);
        Debug.Log("TelbeRoAOSSetRoleInfo 555 playerid " + playerid + " rolename  " + rolename + "rolelevel  " + rolelevel + " roleCreateTime " + roleCreateTime + "roleLevelMTime " + roleLevelMTime);
    }

    /// <summary>
    /// Reports the role first, then copies the lobby data into shared state and starts downloads.
    /// For new accounts, the send type stays "1" while _level equals "0" and becomes "0" otherwise.
    /// Existing accounts at level 1 or below send "2" and then "1", in that order.
    /// </summary>
    void OnUserStageLobbyInfo(RES_UserStageLobbyInfo_v244 msg)
	{

        TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Enter_Lobby");

        if (LPCommon.instance.isNewCreate)
        {

            string sendtype = "1";

            if (_level != "0")
            {
                sendtype = "0";
            }
            TelbeRoAOSSetRoleInfo(msg.nCurrentLevel, sendtype);
            
 
        }
        else
        {

            if (msg.nCurrentLevel <= 1)
            {
                TelbeRoAOSSetRoleInfo(msg.nCurrentLevel, "2");
                
                TelbeRoAOSSetRoleInfo(msg.nCurrentLevel, "1");
            }
        }

        LPCommon.instance._dicLevelPlayInfo             = msg.friendsLevelPlayInfo;
        FuncOpenHelper.instance.SetAdditionalFuncList(msg.functionList);
        
        // Unity's object bool test is false when the lobby control is missing or destroyed, so the
        // forward is skipped then.
        if (NewLobbyControl.instance)
        {
            NewLobbyControl.instance.OnUserStageLobbyInfo(msg);
        }

        // The static flag is cleared before logging, so ConnectEvent fires only while the flag is
        // still true.
        if (LPCommon._firstConnect)
        {
            LPCommon._firstConnect = false;
            GrowthyController.ConnectEvent();
        }

        //stage frened info
        LPCommon.instance.frendDic = msg.friendsLevelList;

        //top ui deep
        LobbyUIControl.instance._topUI.SetDepth(3);

        //Sets the update information.
        LPCDNUpdateTips.SetInfo(msg);

        //Download resource.
        LPSimpleDownload.instance.StartDownload(msg.nLastUnlockStage + 4);
    }

    void OnEventStageInfo(RES_V170_EventStageInfo msg)
    {
    }

    void OnEventStageLobbyInfo(RES_V170_EventStageLobbyInfo msg)
    {
    }

    void OnEventStageJoin(RES_V170_EventStageJoin msg)
    {
    }

    /// <summary>
    /// The whole reward map is replaced by the server's, not merged.
    /// </summary>
    void OnLevelClearRewardList(RES_LevelClearRewardList msg)
    {
        Logger.Log("RES_LevelClearRewardList Count = " + msg.levelClearRewardMap.Count);

        LPCommon.instance._dicLevelRewardInfo = msg.levelClearRewardMap;
    }

    void OnStageOpenEnableInfo(RES_StageOpenEnableInfo msg)
    {
    }

    void OnStageOpenPriceInfo(RES_StageOpenPriceInfo msg)
    {
        NewLobbyControl.instance.OnStageOpenPriceInfo(msg);
    }

    /// <summary>
    /// Sends the daily popup request, and OnDailyEventPopup handles its RES_DailyPopType reply.
    /// </summary>
    public void RequestDailyEvent()
    {
        REQ_DailyPopType msg = new REQ_DailyPopType();

        msg.nUserNo = LPCommon.instance.user._number;

        NetworkController.instance.HttpAsyncCall(msg);
    }

    /// <summary>
    /// Max-heart errors show a message and stop, and unlisted errors show the failure dialog and
    /// stop. The listed already-present and coin-limit codes break out of the switch and fall
    /// through to the friend coin update as if the send had worked.
    /// </summary>
    void OnSendPresentMail(RES_SendPresentMail msg)
    {
        if (msg.nErrCode != 0)
        {
            Logger.Log("OnSendPresentMail Error = " + msg.nErrCode);

            switch ((LINEPOP2_ERROR_CODE)msg.nErrCode)
            {
                case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_ITEM_PRESENT:
                    break;

                case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_HEART_PRESENT:
                    break;

                case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_HEARTCOUNT:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_heart"));
                    return;

                case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_COIN:
                    break;

                case LINEPOP2_ERROR_CODE.ERR_EXCEED_DAILY_GAIN_COIN:
                    break;

                default:
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
                    return;
            }

        }

        Logger.Log("OnSendPresentMail type = " + (MailType)msg.nMailType + " nFriendIndex = " + msg.nFriendIndex);

        Logger.Log("nRewardFriendsCoin = " + msg.nRewardFriendsCoin);

        // The local friend coin count is overwritten with the server's total rather than adjusted
        // by the reward.
        LPCommon.instance.friendCoin = (int)msg.nFriendsCoin;


        switch ((MailType)msg.nMailType)
        {
            case MailType.MT_HEART_REQ:
                break;

            case MailType.MT_HEART:
                break;

            case MailType.MT_GAMEITEM:
                break;
        }
    }

    void OnGetSentPresentFriends(RES_GetSentPresentFriends msg)
    {
        switch ((MailType)msg.nMailType)
        {
            case MailType.MT_HEART_REQ:
                break;

            case MailType.MT_GAMEITEM:
                break;
        }
    }

    void OnFriendRanking(RES_FriendRanking msg)
    {
    }

    void OnGetInvitedFriends(RES_GetInvitedFriends msg)
    {
    }

    void SetInviteEventInfo(COMMON_PROMOTION_MASTER info)
    {
    }

    void SetWakeUpFriendEventInfo(RES_V170_WakeUpFriendsEventInfo info)
    {
    }

    void SetWakeUpFriendEventOpen(bool bOpen)
    {
    }


    void SetInviteEventOpen(bool bOpen)
    {
    }


    void SetInviteReward(int reward)
    {
    }


	void OnInviteFriend(RES_InviteFriend msg)
	{
	}


	/// <summary>
	/// Rejects a failed verify or a user number of zero by sending the user back to login. Other
	/// nonzero codes go on as success. It then restores the channel id if needed, records the login
	/// for analytics, and either starts the data sync or asks for the user agreement first.
	/// </summary>
	void OnUserVerify(RES_V120_UserVerify msg)
	{
		if (msg.nErrCode != 0)
		{
			Logger.Log("RES_V120_UserVerify msg.nErrCode = " + msg.nErrCode);

			// Codes -1 and 20044 share the login-failure text, while 10005 gets the version text;
			// both paths return to login from the dialog.
			if(msg.nErrCode == -1 || msg.nErrCode == 20044)
			{
				LPCommonDialog.ShowOkay(Localization.Get("cm_error_login_fail"), () => LPCommon.instance.GotoLogin());
				return;
			}
            else if (msg.nErrCode == 10005)
            {
                LPCommonDialog.ShowOkay(Localization.Get("error_version_too_low"), () => LPCommon.instance.GotoLogin());
                return;
            }

		}

		if (msg.nUserNo == 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("cm_error_login_fail"), () => LPCommon.instance.GotoLogin());
			return;
		}

		
		if(msg.isNewUser)
		{
			GrowthyController.SendUserInfo(false);
		}

		// This flag is read later by OnUserStageLobbyInfo to choose how the role is reported.
		LPCommon.instance.isNewCreate = msg.isNewUser;
		
		
		Logger.Log("RES_V120_UserVerify - msg.nUserNo : " + msg.nUserNo + " mid = "+ msg.strMid);
		

        if (String.IsNullOrEmpty(LPCommon.ThirdLoginId)||String.IsNullOrEmpty(LPCommon.instance.user._channelId))
        {
            LPCommon.ThirdLoginId                                                           = PlayerPrefs.GetString("ThirdLoginId");
            Debug.Log("RES_V120_UserVerify ThirdLoginId:" + LPCommon.ThirdLoginId);

            // The stored ThirdLoginId is expected to be a JSON object with a "channelid" key,
            // parsed with MiniJSON into a dictionary.
            var dics                                                                        = (Dictionary<string, object>)MiniJSON.Json.Deserialize(LPCommon.ThirdLoginId);
            string channelId                                                                = dics["channelid"].ToString();
            LPCommon.instance.user._channelId                                               = channelId;
        }


        AndroidSetXGAccount(msg.nUserNo.ToString());
        AndroidSetXGTag(reqStrAppid);


        LPCommon.HasModify = msg.hasModify;

		// Friend info is cleared on each accepted verify, so entries from an earlier login are not
		// carried over.
		LPCommon.instance._dicFriendsInfo.Clear();
		
        GrowthyController.SetLoginUser();

        //////////////inflow event growthy start
        GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("GAME_LOGIN_E");
        ////////////inflow event growthy end

        //NewBieDot 1차 서버 로그.
        NewbieDotController.Send("scene", "stamp", "loginsuccess", string.Empty);

        //save login client version in local storage.
        //바이너리 업데이트 처리에 쓰임.
        NetworkProxy.instance.storage.setLoginClientVersion(NetworkController.instance._clientVersion);

        // When getIsGoodGuy returns true, the agreement popup is skipped and the sync request goes
        // out at once.
        if (NetworkProxy.instance.storage.getIsGoodGuy())
        {
            OnAgreeUserAgreement();
        }
        else
        {
            ShowUserAgreementPopup();
        }
    }

    void ShowUserAgreementPopup()
    {
        // The popup is placed under the anchor found by this scene path, and both answers are
        // passed in as callbacks.
        Transform uiAnchor = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor").transform;
        UserAgreementPopup popup = LPUtilities.InstPrefab<UserAgreementPopup>(uiAnchor, "Prefabs/Popup/UserAgreementPopup");
        popup.ShowPopup();
        popup.Init(delegate { OnAgreeUserAgreement(); }, delegate { OnDisagreeUserAgreement(); });
    }

    void OnAgreeUserAgreement()
    {
        REQ_SyncLoginData request = new REQ_SyncLoginData();
        NetworkController.instance.HttpAsyncCall(request);
    }

    void OnDisagreeUserAgreement()
    {
        // Refusing the agreement quits the app; in the Unity Editor, Application.Quit has no
        // effect.
        Application.Quit();
    }

    public void OpenSignInPanel()
    {
        // Without network reachability, only a dialog is shown and no request is sent.
        if (NetworkProxy.isNetWorkReachable() == false)
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
            return;
        }

        REQ_SignInfo msg 	    = new REQ_SignInfo();
		msg.userNo 			    = LPCommon.instance.user._number;
		NetworkController.instance.HttpAsyncCall(msg);
	}

	/// <summary>
	/// Shows the result, resets the lobby-return and event flags, and logs the play. If
	/// StageControl is absent, the turn count stays 0 and the item string stays empty.
	/// EndProcessStep runs last, after all logging.
	/// </summary>
	void OnPlayLevelResult(RES_V200_PlayLevelResult msg)
	{

		GrowthyController.TrackPlayStageGameEnd ((int)msg.levelId);

        GameUIControl.instance.ShowNormalLevelResultPopup(msg);
        LPCommon.instance.hasCameBackLobby = true;
		LPCommon.instance.isCompleteEvent = false;

        // The heart log counts one heart above the current count, only on a clear of the last
        // level; for example, 3 hearts log "4".
        if(msg.isComplete == true && LPCommon.instance.lastLevel == msg.levelId)
        {
			string heartPlusNum = (LPCommon.instance.heartCount + 1).ToString();
			GrowthyController.PlayGameEndWriteLog 	((int)msg.levelId, heartPlusNum);
		}

		double clearTurn = 0;
		string itemUsed = string.Empty;

		if (StageControl.instance) {
			itemUsed = StageControl.instance.GetUseItemForString ();
			clearTurn = StageControl.instance.GetUseTime ();
			Logger.Log ("clearTurn = " + clearTurn);
		}

		bool isRecentLevelAchieved 								= false;
		// A level counts as the recent level only when it equals lastLevel.
		if (LPCommon.instance.lastLevel == (long)msg.levelId) {
			isRecentLevelAchieved 								= true;
		}

		GrowthyController.PlayGameEvent(false, 
			msg.isComplete, 
			(int)msg.score, 
			clearTurn,
			(int)msg.levelId, 
			msg.medal,
			isRecentLevelAchieved,
			itemUsed);

        LPCommon.instance.EndProcessStep();
    }

    /// <summary>
    /// Both branches set the same GotoLevelLobby callback. A clear also logs the +1 heart and marks
    /// the selected level completed.
    /// </summary>
    void OnPlayBonusLevelResult(RES_V200_BonusLevelResult msg)
    {
        Logger.Log("RES_V200_BonusLevelResult" + msg.lstFriendLevelScoreRanking.Count + ":" + msg.lstServerLevelScoreRanking.Count);

        GameUIControl.instance.ShowBonusLevelResultPopup(msg);
        LPCommon.instance.hasCameBackLobby = true;
		LPCommon.instance.isCompleteEvent = false;

		if (msg.isComplete == true)
        {
			//클리어 하트 1 추가
			string heartPlusNum = (LPCommon.instance.heartCount + 1).ToString();
			GrowthyController.PlayGameCompleteHeartPlus (msg.levelId.ToString (), heartPlusNum);
			LPCommon.instance.isSelectedLevelCompleted = true;
			PopupManager.instance.GetPopup<LevelResultPopup>().SetDelegate(() => GotoLevelLobby(), true);
		}
		else
		{
			PopupManager.instance.GetPopup<LevelResultPopup>().SetDelegate(() => GotoLevelLobby(), true);
		}

		double clearTurn = 0;
		string itemUsed = string.Empty;



		if (StageControl.instance) {
			itemUsed = StageControl.instance.GetUseItemForString ();
			clearTurn = StageControl.instance.GetUseTime ();
			Logger.Log ("clearTurn = " + clearTurn);
		}

		bool isRecentLevelAchieved 								= false;
		if (LPCommon.instance.lastLevel == msg.levelId) {
			isRecentLevelAchieved 								= true;
		}

		GrowthyController.PlayGameEvent(false, 
			msg.isComplete, 
			msg.score, 
			clearTurn,
			msg.levelId, 
			msg.medal,
			isRecentLevelAchieved,
			itemUsed);


		//플레이 때문에 레벨 진행함으로 인한 보상 처리. burden, cake, staff

		if (msg.isComplete == true && LPCommon.instance.curStageBonusLevelReward != null) {

			// The count after play adds the stage reward to the current friend coin; for example,
			// 20 + 5 logs 25.
			int cakeCountAfterPlay = LPCommon.instance.friendCoin + (int)LPCommon.instance.curStageBonusLevelReward.rewardAmount;

			// Bonus level ids are turned into a "b" label, so level 10003 gives "b3".
			string burden = "b"+(msg.levelId - 10001 + 1).ToString();
			GrowthyController.PlayGameCompleteFriendCoinPlus (burden, (int)LPCommon.instance.curStageBonusLevelReward.rewardAmount, cakeCountAfterPlay);
		}
        LPCommon.instance.EndProcessStep();
	}

}
