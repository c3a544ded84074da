/*
 * Handles server replies for advance levels, advance gift rewards, daily tasks, chapter rewards,
 * friend-help stage unlocks, login sync and share rewards. Most handlers follow the same pattern:
 * turn a nonzero error code into a localized dialog or tip, then update the shared
 * `LPCommon.instance` state, log the event through `GrowthyController`, and refresh the relevant
 * popup. Chapter reward status is stored in `LPCommon.instance.chapterRewardReceiveStatusMap`: it
 * is replaced wholesale by the status reply and edited in place by the medal-reward reply. After
 * login sync, the coroutines wait first for the download and then for an additive `NewLobby` load
 * before the lobby itself is loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class LPPopupController : MonoBehaviour
{
	private static LPPopupController _instance = null;

    /// <summary>
    /// Handles the result of playing an advance level. A nonzero code only shows a message and does
    /// not return, so logging, the level info update and the result popup still run.
    /// </summary>
    private void OnPlayAdvancenLevelResult(RES_PlayAdvanceLevelResult msg)
    {
        int nResultCode = msg.resultCode;
		if (nResultCode != 0)
		{
			DRAVARIA2_ERROR_CODE result = (DRAVARIA2_ERROR_CODE)nResultCode;
			switch (result)
            {
                case DRAVARIA2_ERROR_CODE.ERR_ADVANCE_LEVEL_CLEAR: {
                    LPCommonDialog.ShowOkay(Localization.Get("lb_error_advance_level_clear"), null);
                } break;
                case DRAVARIA2_ERROR_CODE.ERR_ADVANCE_REWARD: {
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_advance_reward"));
                } break;
                default: {
                    LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
                } break;
            }
		}

        // When `StageControl.instance` is absent, the log gets a time of 0 and an empty item
        // string.
        double time = 0;
        string i_use = string.Empty;
        if (StageControl.instance){
            i_use = StageControl.instance.GetUseItemForString();
            time = StageControl.instance.GetUseTime();
            Logger.Log("clearTurn = " +time);
        }
        bool isFirstPlay = false;
        // The play counts as a first play only when the played level equals `lastLevel`.
        if(LPCommon.instance.lastLevel == msg.levelID){
            isFirstPlay = true;
        }
        GrowthyController.PlayGameEvent(false, msg.isComplete, msg.score, time, msg.levelID, msg.medal, isFirstPlay, i_use);

        BeerParkController.instance.UpdateLevelInfo(msg);

        LPCommon.instance.hasCameBackLobby = true;
        LPCommon.instance.isCompleteEvent = false;

        if (msg.isComplete)
        {
            // Derived from the heart count rather than the message, e.g. a `heartCount` of 4 gives
            // "5".
            string curLevel = (LPCommon.instance.heartCount + 1).ToString();

            LPCommon.instance.isSelectedLevelCompleted = true;

            GrowthyController.PlayGameEndWriteLog(msg.levelID, curLevel);
        }

        // The popup's delegate is set to `GotoLevelLobby` before the process step ends and the
        // popup is shown.
        PopupManager.instance.GetPopup<LevelResultPopup>().SetDelegate(this.GotoLevelLobby, true);
        LPCommon.instance.EndProcessStep();

        GameUIControl.instance.ShowAdvanceLevelResultPopup(msg);
    }

    /// <summary>
    /// Handles an advance gift box reward. On a nonzero `errorCode` it returns with no message and
    /// no state change.
    /// </summary>
    private void OnGetAdvanceRewardResult(RES_GetAdvanceReward msg)
    {
		if (msg.errorCode != 0)
		{
			return;
		}

        // update data
        LPCommon.instance.brownPlayCount = LPCommon.instance.brownPlayCount - 1;
        // Uses the level id recorded in the static `_clickAdvanceGiftBoxLevelId`, not a field of
        // the reply.
        BeerParkController.instance.updateGiftState(LPCommon._clickAdvanceGiftBoxLevelId, msg);

        for (int i = 0; i < msg.lstReward.Count; i++)
        {
            CommonRewardType eType = (CommonRewardType)msg.lstReward[i].rewardType;
            int nRewardCount = msg.lstReward[i].rewardCount;
            // Ruby and friend coin are logged as money with the cast constants 1 and 3 and the
            // current balance as the total. Every other reward type is logged as an item.
            if (eType == CommonRewardType.CRT_RUBY)
            {
                int moneyType = 1;
                string extra = string.Empty;
                string amount = nRewardCount.ToString();
                string total = LPCommon.instance.ruby.ToString();
                GrowthyController.MoneyAmusementParkReward((CommonRewardType)moneyType, extra, amount, total);
            }
            else if (eType == CommonRewardType.CRT_FRIEND_COIN)
            {
                int moneyType = 3;
                string extra = string.Empty;
                string amount = nRewardCount.ToString();
                string total = LPCommon.instance.friendCoin.ToString();
                GrowthyController.MoneyAmusementParkReward((CommonRewardType)moneyType, extra, amount, total);
            }
            else
            {
                GrowthyController.ItemBrownReward(eType, nRewardCount);
            }
        }
    }

    /// <summary>
    /// The task list goes straight to the lobby UI; no state is kept here.
    /// </summary>
    private void OnGetDayTaskListResult(RES_DayTaskList msg){
        
        _lobbyUIControl.ShowDayTaskResultPopup(msg);
    }

    /// <summary>
    /// Each listed error code maps to a dialog or tip, and any unlisted code shows nothing. Every
    /// error path returns before logging or refreshing the view.
    /// </summary>
    private void OnGetDayTaskResult(RES_GetDayTask msg){
        if (msg.errorCode != 0){
            DRAVARIA2_ERROR_CODE result = (DRAVARIA2_ERROR_CODE)msg.errorCode;
            switch (result){
                case DRAVARIA2_ERROR_CODE.ERR_TASK_ACTIVE_NOT_ENOUGH: {
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_active_not_enouch"));
                } break;
                case DRAVARIA2_ERROR_CODE.ERR_TASK_ACTIVE_REWARD_RECEIVE: {
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_active_reward_receive"));
                } break;
                case DRAVARIA2_ERROR_CODE.ERR_TASK_REWARD_RECEIVE: {
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_achievement_receive_success_tip"));
                } break;
                case DRAVARIA2_ERROR_CODE.ERR_TASK_UNCOMPLETED: {
                    if (msg.rewardType == (int)DayTaskRewardType.DRAVARIA2_MISSION){
                        LPCommonDialog.ShowOkay(Localization.Get("lb_err_dayTask_do_all_day"), null);
                    }
                    else{
                        LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_dayTask_do_all"));
                    }
                } break;
            }
            return;
        }

        // The pending task name and active reward are each logged once and then cleared, so a
        // later reply does not log them again.
        if (LPCommon.instance.dayTaskCompleteName.Length > 0){
            GrowthyController.SendDailyMissionLog(LPCommon.instance.dayTaskCompleteName);
            LPCommon.instance.dayTaskCompleteName = string.Empty;
        }

        if (LPCommon.instance.dayTaskActiveReward.Length > 0){
            GrowthyController.SendActiveRewardLog(LPCommon.instance.dayTaskActiveReward);
            LPCommon.instance.dayTaskActiveReward = string.Empty;
        }

        for (int i = 0; i < msg.rewardList.Count; i++){
            DayTaskReward v = msg.rewardList[i];
            CommonRewardType cType = (CommonRewardType)v.rewardType;
            string _tmpGroupId = string.Empty;

            // The group id depends on the reward source: a mission uses the popup's item name for
            // `taskId`, active and mystery use fixed labels, and any other type leaves it empty.
            if (msg.rewardType == (int)DayTaskRewardType.DRAVARIA2_MISSION){
                _tmpGroupId = PopupManager.instance.GetPopup<DayTaskPop>().GetItemName(msg.taskId);
            }else if (msg.rewardType == (int)DayTaskRewardType.DRAVARIA2_ACTIVE) {           
                _tmpGroupId = "active";    
            }else if (msg.rewardType == (int)DayTaskRewardType.DRAVARIA2_MYSTERY) {           
                _tmpGroupId = "mystery";    
            }

            // Ruby and friend coin take the same money log call. Everything else goes to the item
            // log with the current level.
            if (cType == CommonRewardType.CRT_RUBY)
            {
                GrowthyController.MoneyDailyMissionReward(cType, v.count, _tmpGroupId);
            }
            else if (cType == CommonRewardType.CRT_FRIEND_COIN){
                GrowthyController.MoneyDailyMissionReward(cType, v.count, _tmpGroupId);
            } else{
                GrowthyController.ItemEventDailyMissionGet(LPCommon.instance.curLevel, cType, v.count, _tmpGroupId);
            }
        }

        // The task popup is refreshed only after all rewards are logged.
        PopupManager.instance.GetPopup<DayTaskPop>().updateItemView(msg);
    }

    private void OnFunctionOpen(RES_FunctionOpen msg)
    {
        FuncOpenHelper.instance.OpenNewFunc(msg.funcID);
    }

    /// <summary>
    /// Stores the reply, then opens the chapter reward popup for the first stage whose bonus level
    /// matches. If none matches, the reply is only stored.
    /// </summary>
    private void OnGetMapRewardInfo(RES_GetMapRewardInfo msg)
    {
        LPCommon.instance.curStageBonusLevelRewardInfo = msg;

        List<HorizontalStageData> items = HorizontalStageController.instance._listItems;
        int nCount = items.Count;
        for (int i = 0; i < nCount; i++)
        {
            HorizontalStageData d = items[i];
            if (d.bonus != null && d.bonus.level == msg.level)
            {
                ChapterRewardPopup popup = PopupManager.instance.GetPopup<ChapterRewardPopup>();
                popup.SetData(msg, d);
                PopupManager.instance.ShowPopup(popup, null);
                break;
            }
        }
    }

    /// <summary>
    /// Records a received chapter medal reward, or shows a message chosen by the error code.
    /// </summary>
    private void OnReceiveMapRewardMedalReward(RES_ReceiveMapRewardMedalReward msg)
    {
        if (msg.nErrCode != 0)
        {
            if (msg.nErrCode == (int)DRAVARIA2_ERROR_CODE.ERR_MAP_REWARD_NOT_EXIST)
            {
                LPCommonDialog.ShowOkay(Localization.Get("lb_err_chapter_reward_not_exist"), null);
            }
            else if (msg.nErrCode == (int)DRAVARIA2_ERROR_CODE.ERR_MAP_REWARD_HAS_RECEIVED)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_reward_has_accepted_before"));
            }
            else
            {
                LPCommonDialog.ShowOkay(Localization.Get("lb_err_unkonwn"), null);
            }
        }
        else
        {
            // The status map is loaded from storage when no status reply has filled it yet.
            if (LPCommon.instance.chapterRewardReceiveStatusMap == null)
            {
                LPCommon.instance.chapterRewardReceiveStatusMap = NetworkProxy.instance.storage.getBonusLevelRewardStatusMap();
            }

            // The medal is recorded and saved only when the level already has an entry. The red
            // dot and the open popup are updated either way.
            if (LPCommon.instance.chapterRewardReceiveStatusMap.ContainsKey(msg.nPlayLevel))
            {
                List<byte> list = null;
                LPCommon.instance.chapterRewardReceiveStatusMap.TryGetValue(msg.nPlayLevel, out list);
                if (list == null)
                {
                    list = new List<byte>();
                    LPCommon.instance.chapterRewardReceiveStatusMap.Add(msg.nPlayLevel, list);
                }

                // Each medal is stored once and the list is kept in ascending order, e.g. [1, 3]
                // receiving 2 becomes [1, 2, 3].
                if (!list.Contains(msg.medal))
                {
                    list.Add(msg.medal);
                    list.Sort();
                }

                NetworkProxy.instance.storage.saveBonusLevelRewardStatusMap(LPCommon.instance.chapterRewardReceiveStatusMap);
            }

            ChapterList.instance.RedDotStatusUpdate();

            if (PopupManager.instance.IsPopupShown<ChapterRewardPopup>())
            {
                PopupManager.instance.GetPopup<ChapterRewardPopup>().OnReceiveMapRewardMedalReward(msg.nPlayLevel, msg.medal);
            }
        }
    }

    /// <summary>
    /// Compares the friend help count with the `helpCost` of the stage at `nUnlockStage - 1`. With
    /// enough help it requests the unlock. Otherwise it opens that chapter's popup with the current
    /// count, e.g. a cost of 5 and 3 helps shows 3.
    /// </summary>
    private void OnGetStageOpenFriendHelpTimes(RES_GetStageOpenFriendHelpTimes msg)
    {
        HorizontalStageData toUnlock = HorizontalStageController.instance.GetStageData(msg.nUnlockStage - 1);
        if (msg.friendHelpTimes >= toUnlock.helpCost)
        {
            // The cost is narrowed to `ushort` for the request.
            HorizontalStageController.instance.RequestUnlockChapter((int)UnlockType.Post, (ushort)toUnlock.helpCost, msg.nUnlockStage);
        }
        else
        {
            HorizontalStageData parent = HorizontalStageController.instance.GetStageData(msg.nUnlockStage - 1);
            ChapterPopup popup = HorizontalStageController.instance.ShowChapterPopupByIndex(parent.index, null);
            popup.UpdateHelpTimes(msg.friendHelpTimes);
        }
    }

    private void OnGetStageOpenFriendHelpList(RES_GetStageOpenFriendHelpList msg)
    {
        // The popup is shown first and then filled with the reply.
        AskForHelpPopup popup = PopupManager.instance.ShowPopup<AskForHelpPopup>(null);
        popup.SetData(msg);
    }
    /// <summary>
    /// This reply needs no client-side handling.
    /// </summary>
    private void OnReceiveStageOpenReqFriendHelp(RES_StageOpenReqFriendHelp msg)
    {
    }

    /// <summary>
    /// Both maps are replaced with the server's, and later medal replies edit `receiveStatusMap` in
    /// place.
    /// </summary>
    private void OnReceiveMapRewardReceiveStatus(RES_MapRewardReceiveStatus msg)
    {
        LPCommon.instance.chapterRewardMap = msg.rewardMap;
        LPCommon.instance.chapterRewardReceiveStatusMap = msg.receiveStatusMap;
    }

    /// <summary>
    /// Runs after login sync in this order: tutorial steps, the info panel (only when the network
    /// is reachable), the system count based on `HasModify`, the storage flag, then resource
    /// download.
    /// </summary>
    private void OnSyncLoginData(RES_SyncLoginData msg)
    {
        TutorialManager.instance.InitTutorialStep();

        if (NetworkProxy.isNetWorkReachable())
        {
            LobbyUIControl.instance.OnInfoButtonClicked();
        }

        _lobbyUIControl.SetSystemCount(!LPCommon.HasModify);

        NetworkProxy.instance.storage.setIsGoodGuy(true);
        DownloadResources();
    }

    private void OnReceivePlatformInfo(RES_GetPlatformInfo msg)
    {
        AbsPlatUtils.instance.SetLoginUserInfo(msg);
    }

		    /// <summary>
		    /// Waits until the resource download is done, then loads the lobby.
		    /// </summary>
		    IEnumerator CheckDownload()
    {
        // The loop waits one frame at a time while Intro exists and either its step is not RES or
        // the download is unfinished. With no Intro it ends at once and the lobby loads.
        Logger.Log("CheckDownload");

        while (Intro.instance != null && (Intro.instance.downloadStep != Intro.DownloadStep.RES || LPDownload.instance.isDownloaded == false))
        {
            yield return null;
        }
        
        LoadLobbyScene();
    }

    private IEnumerator CheckLoadScene()
    {
        // `_nextScene` is set before the additive load, and `_curScene` is updated only after one
        // frame has passed.
        LPCommon._nextScene = "NewLobby";
        SceneManager.LoadScene("NewLobby", LoadSceneMode.Additive);
        Logger.Log("CheckLoadScene");

        yield return null;

        // The previous current scene becomes `_preScene`, keeping one step of scene history.
        LPCommon._preScene = LPCommon._curScene;
        LPCommon._curScene = LPCommon._nextScene;

        Logger.Log("CheckLoadScene -- 1");

        // Two waits run in order: until `Speaker` has started, then until `_loadingScene` clears.
        // Intro's lobby load is then started on this controller, but only if Intro exists.
        while (!Speaker.instance.started)
        {
            Logger.Log("CheckLoadScene -- 2");
            yield return null;
        }

        while (LPCommon._loadingScene)
        {
            yield return null;
        }

        Logger.Log("CheckLoadScene -- 3");
        if (Intro.instance)
            StartCoroutine(Intro.instance.LoadLobbyScene());
    }

    /// <summary>
    /// Shows the share result. The message key depends on whether the invite popup is active, both
    /// for the plain tip and for each reward line.
    /// </summary>
    private IEnumerator OnGameShareResult(RES_Share msg){
        string tipsGty = "lp_share_successe";
        if(PopupManager.instance.GetPopup<InviteFriendpopup>().gameObject.activeSelf)
            tipsGty = "lb_fenxiang_successe";
       
        // Returns with a single tip when `lstCount` is zero or less. Otherwise it loops over
        // `packsDatalst`.
        if (msg.lstCount <= 0){
            LPCommonShowItems.instance.SetInfo(Localization.Get(tipsGty));
            yield break;
        }

        for (int i = 0; i < msg.packsDatalst.Count; i++) {

            string str = string.Format(Localization.Get("lp_share_reward"), ItemUtils.GetItemName(msg.packsDatalst[i].rewardType), msg.packsDatalst[i].rewardAmount);
            if(PopupManager.instance.GetPopup<InviteFriendpopup>().gameObject.activeSelf)
                str = string.Format(Localization.Get("lp_fenxiang_reward"), ItemUtils.GetItemName(msg.packsDatalst[i].rewardType), msg.packsDatalst[i].rewardAmount);

            CommonRewardType cType = (CommonRewardType)msg.packsDatalst[i].rewardType;
            if (cType == CommonRewardType.CRT_RUBY){
                GrowthyController.MoneyStageShareRewardLog(cType, (int)msg.packsDatalst[i].rewardAmount, LPCommon.instance.ruby);
            }else if (cType == CommonRewardType.CRT_FRIEND_COIN){
                GrowthyController.MoneyStageShareRewardLog(cType, (int)msg.packsDatalst[i].rewardAmount, LPCommon.instance.friendCoin);                
            }else{
                GrowthyController.ItemStageShareRewardLog(cType, (int)msg.packsDatalst[i].rewardAmount);
            }
            LPCommonShowItems.instance.SetInfo(str);
            // Each reward tip is shown half a second after the previous one, so three rewards
            // appear at 0, 0.5 and 1.0 seconds.
            yield return new WaitForSeconds(0.5f);
        }
    }
}
