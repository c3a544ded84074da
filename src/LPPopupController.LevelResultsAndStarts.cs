/*
 * Handles server responses for level results, level starts, treasure-box opening, heart purchases,
 * maintenance warnings and in-game item purchases, one method per response message. Most handlers
 * follow the same path: a nonzero error code is mapped to a localized dialog or info message and
 * the handler returns, otherwise state on the LPCommon.instance singleton is updated and analytics
 * are written through GrowthyController. OnMaintanenceWarning only stores a maintenance window;
 * the next level-start handler reads it, may show a one-per-date warning before starting, and then
 * clears it to 0. StartLevel and StartEveryDayLevel fill LPCommon's startGameInfo and then either
 * load the "Stage" scene or restart the stage in place behind a fade.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LPPopupController : MonoBehaviour {

    //----------------------------------------------------------------------------------
    // msg handler
    //----------------------------------------------------------------------------------

    void OnPlayEventLevelResult (RES_V200_EventLevelResult msg) {
        // Handles an event level result: the result popup is shown first, then lobby-return flags
        // are set, analytics are logged and EndProcessStep closes the step.
        GameUIControl.instance.ShowEventLevelResultPopup(msg);

        // Event results always leave isSelectedLevelCompleted false, whereas the daily result
        // handler sets it true on completion.
        LPCommon.instance.hasCameBackLobby = true;
        LPCommon.instance.isSelectedLevelCompleted = false;
        Logger.Log("RES_V200_EventLevelResult isComplete - " + msg.isComplete);
        if(msg.isComplete){
            // The event key is the current heart count plus one, as a string; for example
            // heartCount 4 gives "5".
            string nEventKey = (LPCommon.instance.heartCount+1).ToString();
            GrowthyController.PlayGameCompleteHeartPlus(msg.levelId.ToString(), nEventKey );
            // isCompleteEvent is set true only here; the daily result handler always sets it back
            // to false.
            LPCommon.instance.isCompleteEvent = true;
            // In both outcomes the result popup's delegate is GotoLevelLobby.
            PopupManager.instance.GetPopup<LevelResultPopup>().SetDelegate(GotoLevelLobby);
        } else {
            PopupManager.instance.GetPopup<LevelResultPopup>().SetDelegate(GotoLevelLobby);
        }

        Logger.Log("msg.nPlayLevel = " + msg.levelId );
        // When no StageControl instance exists, useTurn stays 0 and useItemName stays empty, and
        // the analytics call below still runs with those defaults.
        double useTurn = 0;
        string useItemName = string.Empty;
        if(StageControl.instance){
            useItemName = StageControl.instance.GetUseItemForString();
            useTurn = StageControl.instance.GetUseTime();
            Logger.Log("clearTurn = " + useTurn);
        }
        // isLastLevel is true only when the result's level id equals LPCommon's lastLevel.
        bool isLastLevel = false;
        if(LPCommon.instance.lastLevel == msg.levelId)
        {
            isLastLevel = true;
        }
        // Score, level id and medal come from the message and are cast to int here; the daily
        // handler passes them without casts.
        GrowthyController.PlayGameEvent(false, msg.isComplete, (int)msg.score, useTurn, (int)msg.levelId, (int)msg.medal, isLastLevel , useItemName);

        // Clear-reward logging picks one of three loggers: ruby and friend coin log the reward
        // amount together with the current balance held in LPCommon, and any other non-NONE type
        // goes to CommonRewardItemEvent keyed by curLevel rather than the message's level id.
        if(msg.clearRewardType != CommonRewardType.NONE){
            if( msg.clearRewardType == CommonRewardType.CRT_RUBY){
                GrowthyController.MoneyLogLevelClearRewardRuby( msg.clearRewardAmount.ToString(), LPCommon.instance.ruby.ToString() );
            } 
            else if( msg.clearRewardType == CommonRewardType.CRT_FRIEND_COIN ){
                GrowthyController.MoneyLogLevelClearRewardCoin( msg.clearRewardAmount.ToString(), LPCommon.instance.friendCoin.ToString() );
            }
            else {
                GrowthyController.CommonRewardItemEvent( LPCommon.instance.curLevel, msg.clearRewardType, (int)msg.clearRewardAmount, "6" );
            }
        }

        // EndProcessStep is called last, after every popup and log above has been issued.
        LPCommon.instance.EndProcessStep();
    }

    /// <summary>
    /// Handles a daily level result. A nonzero resultCode shows a message chosen by error code, but
    /// processing continues afterwards, so the collect pack reset, result popup and logging still
    /// run.
    /// </summary>
    void OnPlayEveryDayLevelResult (RES_PlayDailyLevelLevelResult msg) {
        if(msg.resultCode != 0){
            Logger.Log("RES_DailyLevelLevelStart msg.resultCode = " + msg.resultCode);
            switch ((LINEPOP2_ERROR_CODE)msg.resultCode) {
		        case LINEPOP2_ERROR_CODE.ERR_DAILY_LEVEL_TIME_OVER:                  LPCommonDialog.ShowOkay(Localization.Get("lb_everyday_notopen_time"), null); break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_COIN:                        LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin")); break;
                // Here a ruby shortage uses an OK dialog whose callback opens the ruby shop; the
                // start handlers use a Yes/No dialog for the same code.
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:                        LPCommonDialog.ShowOkay(Localization.Get("lobby_shortage_of_ruby"), ()=>LobbyUIControl.instance.OnRubyShopButtonClicked()); break;
                case LINEPOP2_ERROR_CODE.ERR_DAILY_LEVEL_IS_MAX_TIME:                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_everyday_Max_times")); break;
                case LINEPOP2_ERROR_CODE.ERR_DAILY_LEVEL_LEVEL_INVALID:              LPCommonDialog.ShowOkay(Localization.Get("lb_everyday_failure"), null); break;
            default:                                        LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null); break;
            }
        }
        // The background's collect pack is re-initialized before the result popup is shown.
        GameUIControl.instance.background.GetCollectPack().Initialize();
        GameUIControl.instance.ShowEveryDayLevelResultPopup(msg);
        if(msg.isComplete){
            // isSelectedLevelCompleted is set true only on completion; on failure it keeps
            // whatever value it had before.
            LPCommon.instance.isSelectedLevelCompleted = true;
            PopupManager.instance.GetPopup<LevelResultPopup>().SetDelegate(GotoLevelLobby);
        } else {
            PopupManager.instance.GetPopup<LevelResultPopup>().SetDelegate(GotoLevelLobby);
        }

        LPCommon.instance.hasCameBackLobby = true;
        // Daily results always clear isCompleteEvent, which only the event result handler sets
        // true.
        LPCommon.instance.isCompleteEvent = false;

        double useTurn = 0;
        string useItemName = string.Empty;
        if(StageControl.instance){
            useItemName = StageControl.instance.GetUseItemForString();
            useTurn = StageControl.instance.GetUseTime();
            Logger.Log("clearTurn = " + useTurn);
        }
        bool isLastLevel = false;
        if(LPCommon.instance.lastLevel == msg.levelId)
        {
            isLastLevel = true;
        }
        // Unlike the event handler, the score, level id and medal are passed straight from the
        // message.
        GrowthyController.PlayGameEvent(false, msg.isComplete, msg.score, useTurn, msg.levelId, msg.medal, isLastLevel , useItemName);

        LPCommon.instance.EndProcessStep();
    }

    /// <summary>
    /// Forwards the ruby goods list to the lobby UI, which shows the ruby shop popup.
    /// </summary>
    void OnRubyShopList(RES_GetRubyGoodsList msg)
    {
        _lobbyUIControl.ShowRubyShopPopup (msg);
    }

    /// <summary>
    /// Opens several treasure boxes in one request. On error it shows a message and returns before
    /// any count or balance changes.
    /// </summary>
    void OnOneKeyTreasureBoxOpen(RES_OneKeyTreasureBoxOpen msg){
        Logger.Log( "OnOneKeyTreasureBoxOpen" );
        if( msg.nErrCode != 0 ){
            switch((LINEPOP2_ERROR_CODE)msg.nErrCode) {
                // For an invalid event key, pressing OK also hides the FriendPointPopup.
                case LINEPOP2_ERROR_CODE.ERR_INVALID_EVENT_KEY:              LPCommonDialog.ShowOkay(Localization.Get("lb_event_invalid"), ()=>PopupManager.instance.HidePopup<FriendPointPopup>()); break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_COIN:                LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin")); break;
                case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_HEARTCOUNT:          LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_heart"));   break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:                LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), ()=>LobbyUIControl.instance.OnRubyShopButtonClicked(), null); break;
                case LINEPOP2_ERROR_CODE.ERR_OPEN_TREASURE_BOX_LIMIT:        LPCommonShowItems.instance.SetInfo(Localization.Get("lb_open_use_rest_0"));  break;
            default:                                            LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null); break;
            }
            return;
        }

        // The popup's rest count is reset with the number of rewards received; the single-open
        // handler passes -1 instead.
        PopupManager.instance.GetPopup<FriendPointPopup>().ResetRestCount( msg.rewardList.Count );

        List<Reward> lstReward = msg.rewardList;
        Dictionary< CommonRewardType, int > dictItems = new Dictionary< CommonRewardType, int>();

        // The opened-box counter grows by one per reward in the list, and the friend coin balance
        // is replaced by the server's value.
        LPCommon.instance._openTreasureBoxCountAlready += msg.rewardList.Count;
        LPCommon.instance.friendCoin = msg.nFriendsCoin;

        // Sums amounts per reward type, each cast to int before adding; for example rewards
        // [HAMMER 1, RUBY 2, HAMMER 1] give {HAMMER: 2, RUBY: 2}.
        for( int i = 0; i < lstReward.Count; i++){
            if( dictItems.ContainsKey( lstReward[i].rewardType ) ){
                dictItems[ lstReward[i].rewardType ] = dictItems[ lstReward[i].rewardType ] + (int)lstReward[i].rewardAmount;
            } else {
                dictItems.Add( lstReward[i].rewardType, (int)lstReward[i].rewardAmount );
            }
        }
        
        // Writes one log per distinct reward type: ruby goes to GameOvenGetRuby with no amount,
        // and every other type logs its summed amount against curLevel.
        foreach(var item in dictItems)
        {
            if(item.Key == CommonRewardType.CRT_RUBY){
                GrowthyController.GameOvenGetRuby();
            } else {
                GrowthyController.ItemEventOvenOpen( LPCommon.instance.curLevel, item.Key, item.Value, string.Empty);
            }

        }
    }

    /// <summary>
    /// Opens a single treasure box; the error table is the same as in the multi-open handler, and
    /// errors return before any state changes.
    /// </summary>
    void OnTreasureBoxOpen(RES_V120_TreasureBoxOpen msg) {
        Logger.Log( "OnTreasureBoxOpen" );
        if( msg.nErrCode != 0 ){
            switch((LINEPOP2_ERROR_CODE)msg.nErrCode) {
                case LINEPOP2_ERROR_CODE.ERR_INVALID_EVENT_KEY:              LPCommonDialog.ShowOkay(Localization.Get("lb_event_invalid"), ()=>PopupManager.instance.HidePopup<FriendPointPopup>()); break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_COIN:                LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin")); break;
                case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_HEARTCOUNT:          LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_heart"));   break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:                LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), ()=>LobbyUIControl.instance.OnRubyShopButtonClicked(), null); break;
                case LINEPOP2_ERROR_CODE.ERR_OPEN_TREASURE_BOX_LIMIT:        LPCommonShowItems.instance.SetInfo(Localization.Get("lb_open_use_rest_0"));  break;
            default:                                            LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null); break;
            }
            return;
        }
        // A single open passes -1 to ResetRestCount and advances the opened-box counter by exactly
        // one.
        PopupManager.instance.GetPopup<FriendPointPopup>().ResetRestCount( -1 );
        LPCommon.instance._openTreasureBoxCountAlready += 1;
        
        //-----------------------------------------------------------------------------
        // Growthy Log
        //-----------------------------------------------------------------------------
        int diffCoin = -300;
        // The coin delta sent to the log is the fixed diffCoin value, not a difference of
        // balances; the balance logged is the server's nFriendsCoin.
        GrowthyController.GameOvenOpen( (int)msg.nRewardType, diffCoin.ToString(), msg.nFriendsCoin.ToString());
        // The popup receives the whole response so it can show the reward and the new coin
        // balance.
        PopupManager.instance.GetPopup<FriendPointPopup>().SetRewardAndCoin(msg);

        if( msg.nRewardType == CommonRewardType.CRT_RUBY){
            GrowthyController.GameOvenGetRuby();
        } else {
            // Non-ruby rewards are logged with an amount of 1.
            GrowthyController.ItemEventOvenOpen( LPCommon.instance.curLevel, msg.nRewardType, 1, string.Empty);
        }

        // LPCommon's friendCoin is updated only after the logs and popup update, all of which read
        // the balance from the message instead.
        LPCommon.instance.friendCoin = (int)msg.nFriendsCoin;
    }

    /// <summary>
    /// Passes the box-open availability info to the lobby UI, which shows the friend point popup.
    /// </summary>
    void OnTreasureBoxOpenEnableInfo(RES_V120_TreasureBoxOpenEnableInfo msg) {
        Logger.Log( "OnTreasureBoxOpenEnableInfo" );
        _lobbyUIControl.ShowFriendPointPopup( msg );
    }

    /// <summary>
    /// Handles a heart purchase; errors show a message and return before rubies or hearts change
    /// locally.
    /// </summary>
    void OnBuyHeart(RES_V130_BuyHeartGoods msg){
        if( msg.resultCode != 0 ){
            switch((LINEPOP2_ERROR_CODE)msg.resultCode) {
            case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_HEART:               LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_not_enough_heart") + "\n" + Localization.Get("lobby_heartshop_desc")); break;
            case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_HEARTCOUNT:          LPCommonDialog.ShowOkay(Localization.Get("lobby_hearts_charging_condition"), null); break;
            case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:                LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), ()=>LobbyUIControl.instance.OnRubyShopButtonClicked(), null); break;
            case LINEPOP2_ERROR_CODE.ERR_FREEHEART_IS_ALREADY_FULL:      LPCommonDialog.ShowOkay(Localization.Get("lobby_hearts_charging_condition"), null); break;
            case LINEPOP2_ERROR_CODE.ERR_ALREADY_TIMEBASE_HEART_APPLIED: LPCommonShowItems.instance.SetInfo(Localization.Get("lb_heart_item_using")); break;
            case LINEPOP2_ERROR_CODE.ERR_INVALID_EVENT_KEY:              LPCommonDialog.ShowOkay(Localization.Get("lb_event_invalid"), null); break;
            default:                                        LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null); break;
            }
            return;
        }

        Logger.Log( "RES_V130_BuyHeartGoods msg.purchasedHeartGoodsId = " + msg.purchasedHeartGoodsId );
        // Buying goods id 1000 while the ShopPopup is shown switches that popup to view state 2.
        if( msg.purchasedHeartGoodsId == 1000 && PopupManager.instance.IsPopupShown<ShopPopup>()){
            PopupManager.instance.GetPopup<ShopPopup>().ChangeViewState(2);
        }

        // diffRuby must be computed before LPCommon.ruby is overwritten below; for example 100
        // rubies before and 70 after gives -30.
        int diffRuby = msg.currentRuby - LPCommon.instance.ruby;
        // If the purchased goods id is missing from _dictHeartData, only a log line is written and
        // neither the ruby balance nor the heart count is updated locally.
        if( LPCommon.instance._dictHeartData.ContainsKey( msg.purchasedHeartGoodsId ) ){
            HeartGoodsData data = LPCommon.instance._dictHeartData[msg.purchasedHeartGoodsId];
            bool is_full = false;
            int plusHeart = data.value;
            // The collect animation plays only when time-based hearts are off and the old count
            // plus the goods value is at most 5; heartCount 3 with value 2 gives 5 and plays, 4
            // with value 2 gives 6 and does not. This check uses heartCount before SetHeart
            // changes it.
            if (LPCommon.instance.isTimeBaseHeartEnabled == false && LPCommon.instance.heartCount + plusHeart <= 5 ) {
                is_full = true;
                Action _act = ()=>{
                    PopupManager.instance.GetPopup<HeartCollectCartoonPopup>().PlayWithCount(plusHeart, Vector3.zero, LobbyUIControl.instance._heartIcon.transform.position);
                };
                // The popup is shown with a callback that animates plusHeart hearts from the zero
                // vector to the lobby heart icon's position.
                PopupManager.instance.ShowPopup<HeartCollectCartoonPopup>(_act);
            }

            LPCommon.instance.ruby = msg.currentRuby;
            // The same heartType == 2 test is passed to SetHeart as its time-based flag and
            // chooses the logging branch below; UpdateHeart is handed over as the callback for
            // refreshing the lobby display.
            LPCommon.instance.SetHeart(false, data.heartType == 2, msg.heartCount, msg.heartExpireTime, _lobbyUIControl.UpdateHeart );

            // 그로시로그
            if( data.heartType == 2 ){
                GrowthyController.BuyTimeHeartWriteLog(diffRuby.ToString(), msg.currentRuby.ToString() , plusHeart );
                // Only values 1, 2 and 6 produce an item event, each with its own tag; any other
                // value writes none.
                if( data.value == 1 ) {
                    GrowthyController.TimeBaseHearItemEvent("ITEM_23");
                } else if( data.value == 2 ) {
                    GrowthyController.TimeBaseHearItemEvent("ITEM_24");
                } else if( data.value == 6 ) {
                    GrowthyController.TimeBaseHearItemEvent("ITEM_25");
                }

                // The equipped message is formatted with the goods value as its argument.
                string message = string.Format( Localization.Get("lb_heart_timebase_equipped"), data.value );
                LPCommonShowItems.instance.SetInfo(message);
            } else {
                GrowthyController.BuyHeartWriteLog(diffRuby.ToString(), msg.currentRuby.ToString() , plusHeart, is_full ); 
                LPCommonShowItems.instance.SetInfo( Localization.Get("lobby_fill_up_heart") );
            }
        } else {
            Logger.Log("LPCommon.instance._dictHeartData.Key not exist!!!");
        }
    }

    /// <summary>
    /// Stores the maintenance window in milliseconds; the next level-start handler reads the start
    /// value and then clears both fields to 0.
    /// </summary>
    void OnMaintanenceWarning(RES_MaintanenceWarning msg){
        Logger.Log("RES_MaintanenceWarning");
        LPCommon.instance.maintanenceStart = msg.beginMills;
        LPCommon.instance.maintanenceEnd = msg.endMills;
    }
    /// <summary>
    /// Handles the start of a daily level; any error code shows a message and returns without
    /// starting.
    /// </summary>
    void OnEveryDayLevelStart (RES_DailyLevelLevelStart msg) {
        if(msg.nErrCode != 0){
            Logger.Log("RES_DailyLevelLevelStart msg.resultCode = " + msg.nErrCode);
            switch ((LINEPOP2_ERROR_CODE)msg.nErrCode) {
		        case LINEPOP2_ERROR_CODE.ERR_DAILY_LEVEL_TIME_OVER:                  LPCommonDialog.ShowOkay(Localization.Get("lb_everyday_notopen_time"), null); break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_COIN:                        LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin")); break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY:                        LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), ()=>LobbyUIControl.instance.OnRubyShopButtonClicked(), null); break;
                case LINEPOP2_ERROR_CODE.ERR_DAILY_LEVEL_IS_MAX_TIME:                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_everyday_Max_times")); break;
                case LINEPOP2_ERROR_CODE.ERR_DAILY_LEVEL_LEVEL_INVALID:              LPCommonDialog.ShowOkay(Localization.Get("lb_everyday_failure"), null); break;
            default:                                        LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null); break;
            }
            return;
        }
        Logger.Log("RES_DailyLevelLevelStart has no error.");

        // The maintenance warning is considered only when a start time has been stored, that is,
        // when it is greater than 0.
        if(LPCommon.instance.maintanenceStart > 0){
            // The stored milliseconds are added to the 1970 epoch shifted by TimeUtils.gzHour
            // hours, giving a DateTime whose date is compared to today and whose hour and minute
            // are shown.
            DateTime _1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime gzTimeZone = _1970.AddHours(TimeUtils.gzHour);
            var t = gzTimeZone.AddMilliseconds(LPCommon.instance.maintanenceStart);

            // The "maintanenceStart" pref holds the last date already warned about, so the warning
            // appears at most once per maintenance date on this device.
            string preTimeStamp = PlayerPrefs.GetString("maintanenceStart");
            DateTime nowTimestamp = TimeManager.instance.GetLocalDateTime();
            string nowTimeDate = nowTimestamp.ToShortDateString();
            string maintanenceTimeDate = t.ToShortDateString();
            // The warning shows only when the maintenance date equals today's local date and that
            // date has not been warned about yet; the level starts only if the player confirms the
            // dialog.
            if(nowTimeDate == maintanenceTimeDate && preTimeStamp != maintanenceTimeDate){
                LPCommonDialog.ShowYesNo( string.Format( Localization.Get("lobby_maintanence"), t.Hour, t.Minute ), ()=>StartEveryDayLevel(msg));
                // The pref is written as soon as the dialog is shown, before the player answers.
                PlayerPrefs.SetString("maintanenceStart", maintanenceTimeDate);
            } else {
                StartEveryDayLevel(msg);
            }
        } else {
            StartEveryDayLevel(msg);
        }

        // The stored window is cleared on every path, including the dialog path, so one warning
        // message affects only one start.
        LPCommon.instance.maintanenceStart = 0;
        LPCommon.instance.maintanenceEnd = 0;
    }

    /// <summary>
    /// Starts a daily level from a successful response: it records the level, logs analytics,
    /// snapshots state and then enters or restarts the stage.
    /// </summary>
    void StartEveryDayLevel(RES_DailyLevelLevelStart msg){
        LPCommon.instance.playingLevel = msg.levelId;
        // Daily reward spending is logged only when LPCommon holds a non-null _everyDayReward.
        if(LPCommon.instance._everyDayReward != null){
            GrowthyController.MoneyUseDailyLog(LPCommon.instance._everyDayReward.rewardType, (int)LPCommon.instance._everyDayReward.rewardAmount, LPCommon.instance.ruby);
        }
        foreach(var item in msg.equippedItemIdList){
            // Each equipped item is logged once for this level with -1 as the last argument.
            GrowthyController.ItemEventLobbyUse( msg.levelId, item, -1 );
        }
        Logger.Log("Growthy has set.");

        if( LPCommon.instance.playingLevel == 1 ) {
            // Entering level 1 also reports a platform checkpoint.
            TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Enter_First_Checkpoint");
        }

        // 모든 계산을 진행하기 전에 TxId를 저장한다.
        LPCommon.instance.nTxId = msg.txId;

        // 계산 전에 인베토리 에 상태 . 
        LPCommon.instance._dicInventory = ItemDataManage.instance.GetDicItemConversionUSERITEM();
        
        // StartGameInfo 무조건 먼저 셋팅 ( GetNextStep 전에 )
        LPCommon.StartGameInfo info = LPCommon.instance.startGameInfo;
        // The start info is filled before the scene change or restart, which reads it.
        info.mapID        = msg.levelId;
        // Daily levels always start with turn 0, whereas StartLevel uses the server's turnCount.
        info.turn         = 0;
        info._lstEquipItems  = msg.equippedItemIdList;
        info.nTxId        = msg.txId;
        info.showActivity = msg.showActivity == 1;
        // Start time is the local time divided by 1000 and truncated to int.
        info.levelStartTime = (int)(TimeManager.instance.getLocalTime()/1000);
        info.itemLimit     = msg.itemLimit;
        // The item-use log is cleared so entries from a previous play do not carry over.
        info.itemUseLog.Clear();

        // The updated info is written back to LPCommon.
        LPCommon.instance.startGameInfo = info;


        // A random free equipment type is chosen only when levelTimes is exactly 3; otherwise it
        // is set to NONE.
        if(msg.levelTimes==3) {
            LPCommon.instance.freeEquipmentType = LPCommon.instance.GetRandomItems();
        } else {
            LPCommon.instance.freeEquipmentType = CommonRewardType.NONE;
        }

        //다음스텝 체크
        if( LPCommon._curScene != "Stage" ){
            // Outside the "Stage" scene the stage is reached by a scene change; inside it, no
            // scene loads and the stage is restarted in place.
            Logger.Log("LPCommon._curScene != Stage");
            LPCommon.ChangeScene("Stage");
        } else {
            Logger.Log("LPCommon._curScene == Stage");
            // The in-place restart runs in the fade callback: ResetRoot first, then OnActivated
            // and StartGameUI only if a StageControl instance exists.
            StartCoroutine(LPCommon.FadeInOut(1.6f, 0.2f, () => {
                ResetRoot();
                if(StageControl.instance){
                    Logger.Log("OnLevelStart _ 1");
                    StageControl.instance.OnActivated();
                    StageControl.instance.StartGameUI();
                }
            } )); 
        }
    }

    /// <summary>
    /// Handles a normal level start; errors show a message and return, otherwise inventory displays
    /// refresh and the maintenance check decides when StartLevel runs.
    /// </summary>
    void OnLevelStart ( RES_V180_LevelStart msg ){
        Logger.Log("RES_V180_LevelStart Start");
        if( msg.resultCode != 0 ){
            Logger.Log("RES_V180_LevelStart msg.resultCode = " + msg.resultCode);
            switch((LINEPOP2_ERROR_CODE)msg.resultCode) {
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_HEART:               
                    // A heart shortage opens the heart shop when the network is reachable and
                    // falls back to an OK dialog when it is not.
                    if( NetworkProxy.isNetWorkReachable()){
                        _lobbyUIControl.OnHeartShopButtonClicked( ); 
                    } else {
                        LPCommonDialog.ShowOkay(Localization.Get("lobby_not_enough_heart"), null );
                    }
                    break;
                case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_EXPIRED_EVENT:          LPCommonDialog.ShowOkay(  Localization.Get("lb_event_already_expired"), null ); break;
                case LINEPOP2_ERROR_CODE.ERR_NOT_ENOUGH_ITEM:                    LPCommonDialog.ShowOkay( Localization.Get("ERR_NOT_ENOUGH_ITEM") , null ); break;
                default:                                                        LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null); break;
            }

            return;
        }
        Logger.Log("RES_V180_LevelStart has no error.");

        // 계산 전에 인베토리 에 상태 . 
        LPCommon.instance._dicInventory = ItemDataManage.instance.GetDicItemConversionUSERITEM();

        // The inventory snapshot is taken first so that the LevelStartPopup, if shown, and the
        // stage item counts refresh from it.
        if(PopupManager.instance.IsPopupShown<LevelStartPopup>()) {
            PopupManager.instance.GetPopup<LevelStartPopup>().SetInventory(true);
        }

        if(StageControl.instance){
            StageControl.instance._stage.UpdateItemCount();
        }

        // This uses the same once-per-date maintenance warning as the daily start, but confirming
        // it calls StartLevel.
        if(LPCommon.instance.maintanenceStart > 0){
            DateTime _1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            DateTime gzTimeZone = _1970.AddHours(TimeUtils.gzHour);
            var t = gzTimeZone.AddMilliseconds(LPCommon.instance.maintanenceStart);

            string preTimeStamp = PlayerPrefs.GetString("maintanenceStart");
            DateTime nowTimestamp = TimeManager.instance.GetLocalDateTime();
            string nowTimeDate = nowTimestamp.ToShortDateString();
            string maintanenceTimeDate = t.ToShortDateString();
            if(nowTimeDate == maintanenceTimeDate && preTimeStamp != maintanenceTimeDate){
                LPCommonDialog.ShowYesNo( string.Format( Localization.Get("lobby_maintanence"), t.Hour, t.Minute ), ()=>StartLevel(msg));
                PlayerPrefs.SetString("maintanenceStart", maintanenceTimeDate);
            } else {
                StartLevel(msg);
            }
        } else {
            StartLevel(msg);
        }

        LPCommon.instance.maintanenceStart = 0;
        LPCommon.instance.maintanenceEnd = 0;
        Logger.Log("RES_V180_LevelStart Done");
    }

    /// <summary>
    /// Starts a normal level; it mirrors StartEveryDayLevel but also resolves the stage index and
    /// takes turns, golden time bonus and free equipment from the server.
    /// </summary>
    void StartLevel(RES_V180_LevelStart msg){
        LPCommon.instance.playingLevel = msg.levelId;

        // playingStage is resolved only when it is still -1 and the level's game mode is Normal,
        // using HorizontalStageController's index for the level.
        if( LPCommon.instance.playingStage == -1 && LPCommon.instance.GetGameModeByLevel(LPCommon.instance.playingLevel) == GameMode.Normal ){
            LPCommon.instance.playingStage = HorizontalStageController.instance.GetStageIndex( LPCommon.instance.playingLevel );
        }

        foreach(var item in msg.equippedItemIdList){
            GrowthyController.ItemEventLobbyUse( msg.levelId, item, -1 );
        }
        Logger.Log("Growthy has set.");

        if( LPCommon.instance.playingLevel == 1 ) {
            TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Enter_First_Checkpoint");
        }

        // 모든 계산을 진행하기 전에 TxId를 저장한다.
        LPCommon.instance.nTxId = msg.txId;

        // 계산 전에 인베토리 에 상태 . 
        LPCommon.instance._dicInventory = ItemDataManage.instance.GetDicItemConversionUSERITEM();
        
        // StartGameInfo 무조건 먼저 셋팅 ( GetNextStep 전에 )
        LPCommon.StartGameInfo info = LPCommon.instance.startGameInfo;
        info.mapID        = msg.levelId;
        // The starting turn count comes from the server response.
        info.turn         = (int)msg.turnCount;
        info._lstEquipItems  = msg.equippedItemIdList;
        info.nTxId        = msg.txId;
        info.showActivity = msg.showActivity == 1;
        info.levelStartTime = (int)(TimeManager.instance.getLocalTime()/1000);
        info.itemLimit     = msg.itemLimit;
        info.itemUseLog.Clear();

        Logger.Log("RES_V180_LevelStart nTxId = " + msg.txId);
        LPCommon.instance.startGameInfo = info;

        // Golden time bonus and the free equipment type are taken directly from the response,
        // whereas the daily start picks free equipment itself.
        LPCommon.instance.goldenTimeBonus = msg.goldenTimeBonus;

        LPCommon.instance.freeEquipmentType = msg.itemTypeId;

        //다음스텝 체크
        if( LPCommon._curScene != "Stage" ){
            Logger.Log("LPCommon._curScene != Stage");
            // Scene handling matches StartEveryDayLevel: a scene change outside the "Stage" scene,
            // a fade-wrapped in-place restart inside it.
            LPCommon.ChangeScene("Stage");
        } else {
            Logger.Log("LPCommon._curScene == Stage");
            StartCoroutine(LPCommon.FadeInOut(1.6f, 0.2f, () => {
                ResetRoot();
                if(StageControl.instance){
                    Logger.Log("OnLevelStart _ 1");
                    StageControl.instance.OnActivated();
                    StageControl.instance.StartGameUI();
                }
            } )); 
        }
    }


    /// <summary>
    /// Writes the play-start log once per stage play: the _isCharged flag is set after logging so
    /// later charge responses skip the log.
    /// </summary>
    void OnPlayChargeHeartAndItem ( RES_V1_PlayChargeHeartAndItem msg ) {
        Logger.Log("RES_V1_PlayChargeHeartAndItem");
        if(!StageControl.instance._isCharged){
            GrowthyController.PlayGameStartWriteLog(msg.nPlayLevel, LPCommon.instance.heartCount.ToString());
            if(StageControl.instance){
                StageControl.instance._isCharged = true;
            }
        }
    }

    /// <summary>
    /// Routes a completed in-game item purchase by item type: ordinary boosters go to the lobby UI,
    /// fail-move packages go to the stage, and any other type gets no completion call.
    /// </summary>
    void OnBuyGameGoodsInGame(RES_V130_BuyGameItemGoods msg){
        Logger.Log("OnBuyGameGoodsInGame msg.nItemType = "+msg.nItemType + " msg.nErrCode = " + msg.nErrCode);

        switch((CommonRewardType)msg.nItemType) {
            // These booster types complete through the lobby UI.
            case CommonRewardType.IT_LEVEL_SKIP:
            case CommonRewardType.CRT_ADDMOVE_THREE:        // 턴 추가 3개
            case CommonRewardType.CRT_RAINBOW_BALL:
            case CommonRewardType.CRT_MIX_BALL:
            case CommonRewardType.CRT_ADDMOVE_FIVE:        // 턴 추가 5개
            case CommonRewardType.CRT_HAMMER:
            case CommonRewardType.CRT_MAGICSTICK:
            case CommonRewardType.CRT_REFRESH:            // 새로고침
            case CommonRewardType.CRT_MAGIC_HAND:
            case CommonRewardType.CRT_BOMB_TRIGGER:      // 폭탄트리거
                _lobbyUIControl.CompleteBuyItem(msg);
                break;
            // These fail-move and fail-bomb package types complete through the current stage.
            case CommonRewardType.IT_FAILMOVE:
            case CommonRewardType.IT_FAILBOMB:
            case CommonRewardType.IT_FAILMOVE_BOMB:
            case CommonRewardType.IT_FAILMOVE_PKG_01:
            case CommonRewardType.IT_FAILMOVE_PKG_02:
            case CommonRewardType.IT_FAILMOVE_PKG_03:
            case CommonRewardType.IT_FAILMOVE_PKG_04:
            case CommonRewardType.IT_FAILMOVE_PKG_05:
            case CommonRewardType.IT_FAILMOVE_PKG_06:
            case CommonRewardType.IT_FAILMOVE_PKG_07:
            case CommonRewardType.IT_FAILMOVE_PKG_08:
            case CommonRewardType.IT_FAILMOVE_PKG_09:
                StageControl.instance._stage.CompleteBuyItem(msg);
                break;
        }
        // The item count refresh runs for every item type, but only when both StageControl and its
        // stage exist.
        if(StageControl.instance && StageControl.instance._stage){
            StageControl.instance._stage.UpdateItemCount();
        }
    }


}
