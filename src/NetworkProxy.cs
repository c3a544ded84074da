/*
 * Lets the game keep working without a server by answering requests from local storage, and keeps
 * that storage up to date from real server responses. SendRequest checks reachability. When
 * offline, it looks up a public method named "Offline" plus the message's GetName() by reflection,
 * builds the response messages from LocalStorage and relays them through NetworkController. When
 * online, it first uploads pending offline changes with REQ_OfflineDataSync and only then sends
 * the request through a sync callback. Server responses come back through OnResponse, which
 * dispatches each one to a matching "Online" handler that saves the data locally. The heart,
 * move-buff and time-based-heart timers are kept as in-memory tick-count deadlines and are also
 * stored as Unix-millisecond timestamps. A polling coroutine on the server URL sets the shared
 * weak-network flag that reachability depends on.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using RENVIVIA;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Singleton component: Awake stores the live object in the static instance, and most state used
/// for offline answers is read through the lazily bound storage property.
/// </summary>
public class NetworkProxy : MonoBehaviour {
    /// <summary>
    /// Time to regain one heart, in seconds: 30 * 60 = 1800.
    /// </summary>
    private const int c_heartRecoveryTime = 30 * 60;	// 30 minutes
    private const int c_onehourRecoveryTime = 60 * 60;
    /// <summary>
    /// Upper limit for the average ping cost that HttpCheck computes. That cost is DateTime ticks
    /// divided by 1000, which is tenths of a millisecond, so 30000 equals 3 seconds.
    /// </summary>
    private const long maxPing = 30000;
    /// <summary>
    /// Seconds to wait between HttpCheck rounds, and before retrying after a failure or timeout.
    /// </summary>
    private const float reconnectTime = 5.0f;
	/// <summary>
	/// Last reachability value passed on by setGrowthyOffline, so the offline mode is only pushed
	/// when the value changes.
	/// </summary>
	private static bool lastNetWorkReachable = false;
	private static bool _isNetWorkReachable = true;
	/// <summary>
	/// Set by the ping coroutines and by CloseNet. While it is true, isNetWorkReachable reports
	/// false even if the device has connectivity.
	/// </summary>
	private static bool _isWeakNetWork = false;
    /// <summary>
    /// Marks that the last check failed or timed out. The next successful ping then only clears the
    /// weak flag and is not counted as a ping sample.
    /// </summary>
    private static bool _isReconnect = false;
    /// <summary>
    /// Update reads and clears this flag: it re-requests the stage result once the network is
    /// reachable and not weak.
    /// </summary>
    private static bool isNeedSendREQMessage = false;

	public  static NetworkProxy instance = null;

    /// <summary>
    /// Recent ping costs, in ticks / 1000. HttpCheck keeps at most the last three, and the list is
    /// cleared on every failure or restart.
    /// </summary>
    private List<long> pings = new List<long>();

#region XXXX Offline property
		/// <summary>
		/// Bound on first use by the storage property; stays null until then.
		/// </summary>
		private LocalStorage _storage = null;
		/// <summary>
		/// True after SendRequest has taken the offline path, false after it has taken the online
		/// path. Update runs heart recovery only while this is true.
		/// </summary>
		private bool _needLocalUpdate = false;
		/// <summary>
		/// Callbacks waiting for the offline-data upload to finish; null when nothing is queued.
		/// </summary>
		private List<IMessageSyncCallback> syncCallback = null;
		/// <summary>
		/// True from the moment REQ_OfflineDataSync is sent until its response arrives, so only one
		/// upload is in flight at a time.
		/// </summary>
		private bool _isSynchronising = false;

		/// <summary>
		/// Heart regain deadline in getTickCount milliseconds. long.MaxValue means it has not been
		/// loaded from storage yet.
		/// </summary>
		private	long _nextHeartTime = long.MaxValue;
		/// <summary>
		/// Move-buff end in getTickCount milliseconds. long.MaxValue means it has not been loaded
		/// from storage yet.
		/// </summary>
		private	long _moveBuffRemainTime = long.MaxValue;
		/// <summary>
		/// Time-based-heart end in getTickCount milliseconds. long.MaxValue means it has not been
		/// loaded from storage yet.
		/// </summary>
		private	long _heartBuffRemainTime = long.MaxValue;
		/// <summary>
		/// Remembers that hearts were at the cap of 5, so that the first recovery pass after
		/// dropping below the cap restarts the full 1800-second interval.
		/// </summary>
		private bool _isHeartFull = false;
		/// <summary>
		/// Backing value for isTimeBaseHeartEnabled. Its getter can turn this to false when the
		/// timer runs out.
		/// </summary>
		private bool _isTimeBaseHeartEnabled = true;

    #endregion

    #region Offline request

    /// <summary>
    /// Offline login bundle: inventory, friend coins, rubies, a time sync stamped with the local
    /// Unix milliseconds, then an empty RES_SyncLoginData, in that order.
    /// </summary>
    public IMessage[] OfflineREQ_SyncLoginData(REQ_SyncLoginData req)
    {
        RES_TimeSync resTimeData = new RES_TimeSync();
        resTimeData.serverTimeStamp = NetworkProxy.getUnixTimeStamp();

        return new IMessage[]{
					GenRES_UserInven(),
					GetFriendCoin(),
					GetRuby(),
					resTimeData,
					new RES_SyncLoginData(),
				};
    }

		/// <summary>
		/// Saves the heart count, then routes heartRemainSecs by mode. With time-based hearts the
		/// value is the remaining duration of that mode; otherwise it is the countdown to the next
		/// regained heart.
		/// </summary>
		public void OnlineRES_RefreshHeart(RES_RefreshHeart res)
		{
            // heart
			storage.setAsset(CommonRewardType.CRT_HEART, res.heart);

            if (res.isTimeBaseHeartEnabled)
            {
                // Both timer setters also write the matching absolute timestamp to storage, so the
                // value survives a restart.
                heartInfiniteTime = (int)res.heartRemainSecs;
            }
            else
            {
                // Zeroing the time-based timer keeps it from being read as still running after the
                // server has turned the mode off.
                heartInfiniteTime = 0;
                heartRemainSecs = (int)res.heartRemainSecs;
            }
            // The mode flag is set last, after the timers match it.
            isTimeBaseHeartEnabled = res.isTimeBaseHeartEnabled;
		}

		public void OnlineRES_RefreshMoveBuff(RES_RefreshMoveBuff res){
			// The server value is in milliseconds, and moveBuffRemainTime is kept in milliseconds
			// too.
			moveBuffRemainTime = (int)res.moveBuffRemainMills;
		}

    public IMessage[] OfflineREQ_UserInven(REQ_UserInven req)
    {
        return new IMessage[]
        {
					GenRES_UserInven(),
        };
    }

    /// <summary>
    /// Builds one Reward per entry of the storage item map, keyed by the same CommonRewardType.
    /// Because the source is a dictionary, there are no duplicate keys to Add.
    /// </summary>
    private RES_UserInven GenRES_UserInven()
    {	// user inventory
        RES_UserInven res = new RES_UserInven();
        Dictionary<CommonRewardType, USER_ITEM> map = this.storage.getUserItemMap();
        foreach (var kv in map)
        {
            Reward reward = new Reward();
            reward.rewardType = kv.Value.nItemType;
            reward.rewardAmount = kv.Value.nRemainCount;
            res.rewardDic.Add(kv.Key, reward);
        }
        return res;
    }

    /// <summary>
    /// Copies every reward amount from the server into local inventory. The uint amount is cast to
    /// int for storage.
    /// </summary>
    public void OnlineRES_UserInven(RES_UserInven res)
    {
        foreach (var kv in res.rewardDic)
        {
            this.storage.saveInventoryItem(kv.Value.rewardType, (int)kv.Value.rewardAmount);
        }
    }

    public void OnlineRES_RefreshInven(RES_RefreshInven res)
    {
        foreach (var kv in res.rewardDic)
        {
            this.storage.saveInventoryItem(kv.Value.rewardType, (int)kv.Value.rewardAmount);
        }
    }

    /// <summary>
    /// Checks stock, consumes the items, then adds messages for the item type used. The response
    /// always starts with the RES_UseInven and an inventory refresh, and some types add a heart or
    /// buff refresh after them.
    /// </summary>
    public IMessage[] OfflineREQ_UseInven(REQ_UseInven req)
    {
		var res = new RES_UseInven();

		int count = storage.getInvenItemCount(req.rewardID);
        // Not enough stock returns only the error response, and nothing is consumed.
        if (count < req.num)
        {
            res.nErrCode = 20021;
            return new RES_UseInven[]{res};
        }

        processUseItem(req.rewardID, req.num);

        // user inven
        var invenRefreshRes = new RES_RefreshInven();
        Reward reward = new Reward();
        reward.rewardType = req.rewardID;
        // The new count is worked out from the count read before use. For example, holding 3 and
        // using 1 reports 2.
        reward.rewardAmount = (uint)(count - req.num);
        invenRefreshRes.rewardDic.Add(reward.rewardType, reward);

        if (req.rewardID == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR)
        {   // 1 hour time heart
            var heartRefreshRes = new RES_RefreshHeart();
            heartRefreshRes.heart = (short)LPCommon.instance.heartCount;
            // Reports 3600 seconds for the time-based heart mode, and the next line starts the
            // local timer with the same length.
            heartRefreshRes.heartRemainSecs = c_onehourRecoveryTime;
            heartRefreshRes.isInfiniteHeartEnabled = false;
            heartRefreshRes.isTimeBaseHeartEnabled = true;
            heartInfiniteTime = c_onehourRecoveryTime;
            return new IMessage[]{ res, invenRefreshRes, heartRefreshRes };
        }
        else if (req.rewardID == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR)
        {   // 2 hour time heart
            var heartRefreshRes = new RES_RefreshHeart();
            heartRefreshRes.heart = (short)LPCommon.instance.heartCount;
            heartRefreshRes.heartRemainSecs = 2 * c_onehourRecoveryTime;
            heartRefreshRes.isInfiniteHeartEnabled = false;
            heartRefreshRes.isTimeBaseHeartEnabled = true;
            heartInfiniteTime = 2 * c_onehourRecoveryTime;
            return new IMessage[]{ res, invenRefreshRes, heartRefreshRes };
        }
        else if (req.rewardID == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR)
        {   // 1 hour move buff
            var buffRefreshRes = new RES_RefreshMoveBuff();
            // The move buff is counted in milliseconds: 3600000 ms is one hour, and 7200000 below
            // is two hours.
            buffRefreshRes.moveBuffRemainMills = 3600000;
            moveBuffRemainTime = 3600000;
            return new IMessage[]{ res, invenRefreshRes, buffRefreshRes };
        }
        else if (req.rewardID == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
        {   // 2 hour move buff
            var buffRefreshRes = new RES_RefreshMoveBuff();
            buffRefreshRes.moveBuffRemainMills = 7200000;
            moveBuffRemainTime = 7200000;
            return new IMessage[]{ res, invenRefreshRes, buffRefreshRes };
        }
        else if (req.rewardID == CommonRewardType.CRT_HEART)
        {
            var heartRefreshRes = new RES_RefreshHeart();
            // The reported count is one above the shared heart count, matching the single heart
            // that appendAsset adds to storage below.
            heartRefreshRes.heart = (short)(LPCommon.instance.heartCount + 1);
            heartRefreshRes.heartRemainSecs = LPCommon.instance.remainingForHeart;
            heartRefreshRes.isInfiniteHeartEnabled = LPCommon.instance.isInfiniteHeartEnabled;
            heartRefreshRes.isTimeBaseHeartEnabled = LPCommon.instance.isTimeBaseHeartEnabled;
            LocalBaseLog log = appendAsset(CommonRewardType.CRT_HEART, 1);
            if (log != null) storage.saveUserLog(log);
            return new IMessage[] { res, invenRefreshRes, heartRefreshRes };
        }
        else
        {
            return new IMessage[] { res, invenRefreshRes };
        }
    }
    
	/// <summary>
	/// Cached connection URLs are only given back when the stored login client version equals the
	/// running one. Otherwise errCode -1 is returned.
	/// </summary>
	public IMessage[] OfflineREQ_GetConnectedUrl_V236(REQ_GetConnectedUrl_V236 req)
	{
		var res = new RES_GetConnectedUrl_V236();

		var version = storage.getLoginClientVersion();
		if (version != NetworkController.instance._clientVersion)
		{
			res.errCode = -1;
		}
		else
		{
			res.url = storage.getCDNVersion();
			res.sharePoorUrl = storage.getSharePoolUrl();
			res.luaVersion = storage.getLuaScriptsVersion();
		}

		return new RES_GetConnectedUrl_V236[] { res };
	}

	/// <summary>
	/// Starts as a failure (-1, user 0), and only becomes a success when a last user id is stored
	/// and its verify data loads.
	/// </summary>
	public IMessage[] OfflineREQ_V120_UserVerify(REQ_V120_UserVerify req)
	{
		var res = new RES_V120_UserVerify();
		res.nErrCode = -1;
		res.nUserNo = 0;

		long lastUserId = storage.getLastUserId();
		if (lastUserId != 0)
		{
			storage.LoadUserConfig(lastUserId);
			if (storage.loadUserVerfity(res))
			{
				res.nErrCode = 0;
				res.nUserNo = lastUserId;
				res.nLastUnlockStage = (short)storage.getLastUnlockStage();

                LPCommon.instance.SetUserProfile(res);
            }

            // The login log is saved whenever a last user id exists, even if loading the verify
            // data failed.
            LocalLoginLog log = new LocalLoginLog();
            log.strMid = req.strMid;
            log.strAppId = req.strAppId;
            log.strDevice = req.strDevice;
            log.strOs = req.strOs;
            log.strMac = req.strMac;
            log.time = TimeManager.instance.getLocalTime();
            storage.saveUserLog(log);
		}

		return new RES_V120_UserVerify[] { res };
	}

	/// <summary>
	/// Takes the callback as a second parameter, so UpdateStorage leaves calling Exec to this
	/// method. On every path Exec is called exactly once: either here at the end or, after a forced
	/// sync, from OnlineRES_OfflineDataSync.
	/// </summary>
	public void OnlineRES_V120_UserVerify(RES_V120_UserVerify res, IMessageSyncCallback callback)
	{
		if (res.nErrCode == 0 && res.nUserNo != 0)
		{
			// user connected with uid
            LPCommon.instance.SetUserProfile(res);

            storage.saveLastUserId(res.nUserNo);
			storage.LoadUserConfig(res.nUserNo);
			storage.saveUserVerify(res);

			// Pending offline changes are first counted toward heart recovery and then uploaded.
			// The return skips the direct Exec because the sync will call it.
			if (storage.needSynchronize())
			{
				processHeartRecovery();
				// should update json/nvs and then call callback.Exec();
				SynchronizeData(callback, true);
				return;
			}
			else
			{	// if user file not updated, data cleared by server
                storage._userFile.clearDirtyFlag();
                LPCommon.isClearData = false;
			}
		}
			else
		{
			UnityEngine.Debug.LogError("登录失败！errCode:" + res.nErrCode +
				" userNo:" + res.nUserNo + " mid:" + res.strMid +
				" name:" + res.name);
		}

		callback.Exec();
	}

	public void OnlineRES_MaxChapter(RES_MaxChapter res)
	{
		storage.saveMaxChapter(res);
	}

	/// <summary>
	/// Splits heartRemainSecs by mode the same way OnlineRES_RefreshHeart does, and also sets the
	/// move buff (in ms) before saving the rest of the asset info.
	/// </summary>
	public void OnlineRES_V190_AssetSync(RES_V190_AssetSync res)
	{
		moveBuffRemainTime = (int)res.moveBuffRemainMills;
        if (res.isTimeBaseHeartEnabled)
        {
            heartInfiniteTime = (int)res.heartRemainSecs;
        }
        else
        {
            heartInfiniteTime = 0;
            heartRemainSecs = (int)res.heartRemainSecs;
        }
        isTimeBaseHeartEnabled = res.isTimeBaseHeartEnabled;
        storage.saveAssetInfo(res);
    }
        public void OnlineRES_RefreshFriendCoin(RES_RefreshFriendCoin res)
        {
			storage.setAsset(CommonRewardType.CRT_FRIEND_COIN, res.friendCoin);
        }

        public void OnlineRES_RefreshRuby(RES_RefreshRuby res)
        {
			storage.setAsset(CommonRewardType.CRT_RUBY, res.ruby);
        }
        
		public void OnlineRES_V1_ReceivePresentInMailBox(RES_V1_ReceivePresentInMailBox res)
        {
            storage.saveMailBoxAssetInfo(res);
        }
        public void OnlineRES_UserStageLobbyInfo_v244(RES_UserStageLobbyInfo_v244 res)
		{
			storage.saveStageLobbyInfo(res);
		}

        public void OnlineRES_LevelClearRewardList(RES_LevelClearRewardList res)
        {
            storage.saveLevelClearRewardList(res);
        }

        public void OnlineRES_StageOpenPriceInfo(RES_StageOpenPriceInfo res)
        {
            storage.saveStageOpenPriceInfo(res);
        }

        public void OnlineRES_ItemSync(RES_ItemSync res)
        {
            storage.saveItemSync(res);
        }
    		
		/// <summary>
		/// Answers from the current local assets and timers through getAssetSync.
		/// </summary>
		public IMessage[] OfflineREQ_V190_AssetSync(REQ_V190_AssetSync req)
		{
			return new RES_V190_AssetSync[]{ getAssetSync() };
		}

		public IMessage[] OfflineREQ_NoviceGuide(REQ_NoviceGuide req)
    {
        var res = new RES_NoviceGuide();
        res.error = 0;
        return new RES_NoviceGuide[] { res };
    }

    public IMessage[] OfflineREQ_ActivityInfo(REQ_V220_ActivityInfo req)
    {
        var res = new RES_V220_ActivityInfo();
        res.lstCount = 0;
        return new RES_V220_ActivityInfo[] { res };
    }

    public IMessage[] OfflineREQ_OfflineDataSync(REQ_OfflineDataSync req)
    {
        var res = new RES_OfflineDataSync();
        res.nErrorCode = 0;
        return new RES_OfflineDataSync[] { res };
    }

    /// <summary>
    /// Builds the offline lobby response as a fixed list of messages. Some come from storage, the
    /// rest are defaults with every feature turned off.
    /// </summary>
    public IMessage[] OfflineREQ_UserStageLobbyInfo_v244(REQ_UserStageLobbyInfo_v244 req)
    {
		List<IMessage> messages = new List<IMessage>();

		var maxChapter = new RES_MaxChapter();
        storage.loadMaxChapter(maxChapter);
		messages.Add(maxChapter);

        messages.Add(getAssetSync());
		
        var lobbyInfo = new RES_UserStageLobbyInfo_v244();
        storage.loadUserStageLobbyInfo(lobbyInfo);
		messages.Add(lobbyInfo);

		// add event status
		messages.Add(getEventStatus());

        var levelClearRewardList = new RES_LevelClearRewardList();
        storage.loadLevelClearRewardList(levelClearRewardList);
		messages.Add(levelClearRewardList);

        var stageOpenPriceInfo = new RES_StageOpenPriceInfo();
        storage.loadStageOpenPriceInfo(stageOpenPriceInfo);
		messages.Add(stageOpenPriceInfo);

        var couponEnable = new RES_V1_CouponEnable();
        couponEnable.isCouponEnable = false;
        messages.Add(couponEnable);

        var eventData = new RES_V170_EventDataSync();
        messages.Add(eventData);

        var firstPaymentReward = new RES_FirstPaymentRewardInfo();
        messages.Add(firstPaymentReward);

        var oldNewsInfo = new RES_ActivityStatus();
        oldNewsInfo.bugState = false;
        oldNewsInfo.CDKeyState = false;
        messages.Add(oldNewsInfo);

		// v1.9update
		if (!LPCommon.IsOfflineLogin)
		{
	        var newbieStamp = new RES_V170_NewbieStamp();
			newbieStamp.hasShow = LPCommon.instance.welcomeShow;
			newbieStamp.firstLogin = LPCommon.FirstOpenWelcome;
			messages.Add(newbieStamp);
		}
		

        return messages.ToArray();
    }

    public IMessage[] OfflineREQ_V170_EventStageInfo(REQ_V170_EventStageInfo req)
    {
        var res = new RES_V170_EventStageInfo();
        res.eventStageSeq = 0;
        res.isJoined = false;
        res.hasDivision = false;
        res.beginDateTime = 0;
        res.endDateTime = 0;

        return new IMessage[] { res };
    }

    public IMessage[] OfflineREQ_V170_EventStageLobbyInfo(REQ_V170_EventStageLobbyInfo req)
    {
        var res = new RES_V170_EventStageLobbyInfo();
        res.remainTimeMills = 0;
        res.myRanking = 0;
        res.myPoint = 0;
        res.hasDivision = false;
        res.myDivisionId = 0;

        return new IMessage[] { res };
    }

    public IMessage[] OfflineREQ_NoticeList(REQ_NoticeList req)
    {
        var res = new RES_NoticeList();

        return new IMessage[] { res };
    }

    public IMessage[] OfflineREQ_DailyPopType(REQ_DailyPopType req)
    {
        var res = new RES_DailyPopType();

        return new IMessage[] { res };
    }

    public void OnlineRES_GameDataSync(RES_GameDataSync res)
    {
        storage.saveGameDataSync(res);
    }

    public IMessage[] OfflineREQ_GameDataSync(REQ_GameDataSync req)
    {
        var res = new RES_GameDataSync();
        storage.loadGameDataSync(res);
        return new IMessage[] { res };
    }

    public IMessage[] OfflineREQ_ServerTime(REQ_ServerTime req)
    {
        var res = new RES_ServerTime();
        res.serverTime = NetworkProxy.getUnixTimeStamp();
        return new IMessage[] { res };
    }

    /// <summary>
    /// The server's remaining seconds restart the local heart-regain countdown before the rest is
    /// stored.
    /// </summary>
    public void OnlineRES_PlayLevelMain(RES_PlayLevelMain res)
    {
        heartRemainSecs = res.nRemainSec;
        storage.savePlayLevelMain(res);
    }

    /// <summary>
    /// The event status comes first, then the play response with the current heart count and the
    /// regain countdown.
    /// </summary>
    public IMessage[] OfflineREQ_PlayLevelMain(REQ_PlayLevelMain req)
    {
        var msgArray = new List<IMessage>();

		// add event status
		msgArray.Add(getEventStatus());

        RES_PlayLevelMain res = new RES_PlayLevelMain();
        res.nErrCode = 0;
        res.nPlayLevel = req.nPlayLevel;
        res.nRemainSec = (ushort)heartRemainSecs;
        res.nHeart = (ushort)this.storage.getAsset(CommonRewardType.CRT_HEART);
        msgArray.Add(res);

        return msgArray.ToArray();
    }

    public IMessage[] OfflineREQ_V200_WeeklyMissionStatus(REQ_V200_WeeklyMissionStatus req)
    {
        var res = new RES_V200_WeeklyMissionStatus();
        res.endTimeMills = 0;
        res.rewardTypeId = CommonRewardType.NONE;
        res.rewardAmount = 0;
        return new IMessage[] { res };
    }

    /// <summary>
    /// Checks run in order: a heart is available either as an asset or as an item, every equipped
    /// item has at least one in stock, and the stage exists. Nothing is consumed here; hearts and
    /// items are taken by OfflineREQ_V1_PlayChargeHeartAndItem through processEnterStage.
    /// </summary>
    public IMessage[] OfflineREQ_V180_LevelStart(REQ_V180_LevelStart req)
    {
        List<IMessage> messages = new List<IMessage>();

        RES_V180_LevelStart res = new RES_V180_LevelStart();
        if (this.storage.getAsset(CommonRewardType.CRT_HEART) <= 0
            && this.storage.getItemCount(CommonRewardType.CRT_HEART) <= 0)
        {
            res.resultCode = 20019;
        }
        else
        {
            bool isEquipAllItems = true;
            foreach (var itemType in req.equippedItemIdList)
            {
                if (storage.getItemCount(itemType) <= 0)
                {
                    isEquipAllItems = false;
                    break;
                }
            }

            if (isEquipAllItems == false)
            {
                res.resultCode = 20021;
            }
            else
            {
                // Stages are looked up with a zero-based index, so level 1 reads entry 0. The turn
                // limit comes from its "turn" value.
                Dictionary<string, object> stageDic = LPCommon.instance.GetStage(req.levelId - 1);
                if (stageDic == null)
                {
                    res.resultCode = -1;
                }
                else
                {
                    res.resultCode = 0;
                    res.txId = 0;
                    res.levelId = req.levelId;
                    res.turnCount = Convert.ToUInt32(stageDic["turn"]);
                    res.failCount = 0;
                    res.goldenTimeBonus = 0f;
                    res.itemTypeId = CommonRewardType.NONE;
                    res.equippedItemIdList = new List<CommonRewardType>(req.equippedItemIdList.ToArray());
                }
            }
        }

        messages.Add(res);

        // The event status is only added when the start succeeded.
        if (res.resultCode == 0)
        {
            // add event status
            messages.Add(getEventStatus());
        }

        return messages.ToArray();
    }

    /// <summary>
    /// Consumes a heart and the bought items first, so the asset sync and the per-item refreshes
    /// that follow report the counts after use. Each list entry gives its own refresh message,
    /// repeats included.
    /// </summary>
    public IMessage[] OfflineREQ_V1_PlayChargeHeartAndItem(REQ_V1_PlayChargeHeartAndItem req)
    {
        List<IMessage> msgArray = new List<IMessage>();
        processEnterStage(req.buyGameItemCodeList, req.nPlayLevel);
        msgArray.Add(getAssetSync());		// include heart

        foreach (var type in req.buyGameItemCodeList)
        {
            var userItemMap = new RES_RefreshInven();
            Reward reward = new Reward();
            reward.rewardType = type;
			reward.rewardAmount = (uint)storage.getItemCount(type);
			userItemMap.rewardDic.Add(reward.rewardType, reward);
            msgArray.Add(userItemMap);
		}

		var enterStageAck = new RES_V1_PlayChargeHeartAndItem();
		enterStageAck.nPlayLevel = req.nPlayLevel;
		enterStageAck.nHeart = (short)storage.getAsset(CommonRewardType.CRT_HEART);
		msgArray.Add(enterStageAck);

        return msgArray.ToArray();
    }

    public IMessage[] OfflineREQ_V130_GetGameGoodsListByItemType(REQ_V130_GetGameGoodsListByItemType req)
    {
        var res = new RES_V130_GetGameGoodsListByItemType();
        res.itemType = req.itemType;
        res.discountEventId = string.Empty;
        res.bonusEventId = string.Empty;

        return new IMessage[] { res };
    }

    public IMessage[] OfflineREQ_RubyPromotionPopup(REQ_RubyPromotionPopup req)
    {
        var res = new RES_RubyPromotionPopup();
        res.promotionPopupType = 0;
        res.expireDate = 0;

        return new IMessage[] { res };
    }

    /// <summary>
    /// On success one unit of stock is used and the used id is reported. The inventory refresh is
    /// sent either way with the count read after the attempt.
    /// </summary>
    public IMessage[] OfflineREQ_UseGameInven(REQ_UseGameInven req)
    {
        RES_UseGameInven res1 = new RES_UseGameInven();

        int count = storage.getItemCount(req.rewardID);
        if (count < req.num)
        {
            res1.nErrCode = 20021;
        }
        else
        {
            processUseItem(req.rewardID, req.num);
            res1.nErrCode = 0;
            res1.usedRewardId = req.rewardID;
        }

        RES_RefreshInven res2 = new RES_RefreshInven();
        Reward reward = new Reward();
        reward.rewardType = req.rewardID;
        reward.rewardAmount = (uint)storage.getItemCount(req.rewardID);
        res2.rewardDic.Add(reward.rewardType, reward);
        
        return new IMessage[] { res1, res2 };
    }

    public void OnlineRES_UseGameInven(RES_UseGameInven res)
    {
        storage.saveUseGameItem(res);
    }

    /// <summary>
    /// Buying cannot be done offline, so this always answers -1.
    /// </summary>
    public IMessage[] OfflineREQ_V130_BuyGameItemGoods(REQ_V130_BuyGameItemGoods req)
    {
        var res = new RES_V130_BuyGameItemGoods();
        res.nErrCode = -1;

        return new IMessage[] { res };
    }

    public void OnlineRES_V130_BuyGameItemGoods(RES_V130_BuyGameItemGoods res)
    {
        storage.saveBuyGameItemGoods(res);
    }

    /// <summary>
    /// Giving up passes medal 0 and score -1. changeStage clamps the score to 0, and with no medal
    /// the stage record stays unchanged and only a log is written.
    /// </summary>
    public IMessage[] OfflineREQ_V200_GiveUp(REQ_V200_GiveUp req)
    {
        processFinishStage(req.levelNo, 0, -1, req.inGameStat);

        var res = new RES_V200_GiveUp();
        res.resultCode = 0;

        return new IMessage[] { res };
    }

    /// <summary>
    /// Records the result locally first, so the asset sync added after the response carries any
    /// heart given back.
    /// </summary>
    public IMessage[] OfflineREQ_V200_PlayLevelResult(REQ_V200_PlayLevelResult req)
    {
        var messages = new List<IMessage>();

        // change to next stage
        processFinishStage((int)req.levelId, req.medal, (int)req.score, req.inGameStat);

        var res = new RES_V200_PlayLevelResult();
        res.resultCode = 0;
        res.levelId = req.levelId;
        res.isComplete = req.isComplete;
        res.score = req.score;
        res.medal = req.medal;
        res.isItemConsumeOnLevelStart = req.isItemConsumeOnLevelStart;

        messages.Add(res);
        messages.Add(getAssetSync());        // current heart count

        return messages.ToArray();
    }

    public void OnlineRES_V200_PlayLevelResult(RES_V200_PlayLevelResult res)
    {
        storage.savePlayLevelResult(res);
    }

    public IMessage[] OfflineREQ_V180_MessageList(REQ_V220_MessageList req)
    {
        var res = new RES_V220_MessageList();
        res.resultCode = 0;

        return new IMessage[] { res };
    }

    public IMessage[] OfflineREQ_GetStageOpenFriendHelpTimes(REQ_GetStageOpenFriendHelpTimes req)
    {
        var messages = new IMessage[1];

        var res = new RES_GetStageOpenFriendHelpTimes();
        res.nUnlockStage = req.nUnlockStage;

		messages[0] = res;
        return messages;
    }

    /// <summary>
    /// Validates in order: price data exists for stage index nUnlockStage - 1, the stage is exactly
    /// one past the last unlocked (for example, last 4 allows 5 but not 6), the money type has a
    /// price, and there is enough balance. Money types other than 1 and 2 get no balance check.
    /// </summary>
    public IMessage[] OfflineREQ_StageOpen(REQ_StageOpen req)
    {
        var messages = new List<IMessage>();

        var res = new RES_StageOpen();
        res.nOpenMoneyType = req.nOpenMoneyType;
        res.nUnlockStage = req.nUnlockStage;

        int openPrice = -1;
        var stagePrice = this.storage.getStageOpenPrice((ushort)(req.nUnlockStage - 1));
        if (stagePrice == null)
        {
            res.nErrCode = -1;
        }
        else if (req.nUnlockStage != this.storage.getLastUnlockStage() + 1)
        {
            res.nErrCode = -1;
        }
        else
        {
            foreach (var info in stagePrice.stageOpenPrice)
            {
                if (info.nMoneyType == req.nOpenMoneyType)
                {
                    openPrice = info.nPrice;
                    break;
                }
            }

            if (openPrice < 0)
            {
                res.nErrCode = -1;
            }
            else
            {
                int ownRubyCount = this.storage.getAsset(CommonRewardType.CRT_RUBY);
                int ownFriendCoinCount = this.storage.getAsset(CommonRewardType.CRT_FRIEND_COIN);

                if (req.nOpenMoneyType == 1 && ownRubyCount < openPrice)
                {
                    res.nErrCode = 20018;
                }
                else if (req.nOpenMoneyType == 2 && ownFriendCoinCount < openPrice)
                {
                    res.nErrCode = 20020;
                }
            }
        }

        if (res.nErrCode == 0)
        {
            // The last unlocked stage is read before processUnlockStage raises it by one.
            HorizontalStageData stageData = HorizontalStageController.instance.GetStageData(this.storage.getLastUnlockStage());
            // The next level is taken as the first level of the stage that is being unlocked.
            int nextLevel = stageData.lstLevel[0].level;
            this.processUnlockStage((ChapterUnlockRequirementType)(res.nOpenMoneyType), openPrice, nextLevel);
            // The asset sync is added before the response so the client sees the balances after
            // paying.
            messages.Add(this.getAssetSync());
        }

        messages.Add(res);
        return messages.ToArray();
    }

        public void OnlineRES_StageOpen(RES_StageOpen res)
        {
			storage.saveStageOpen(res);
        }

        public void OnlineRES_MapRewardReceiveStatus(RES_MapRewardReceiveStatus res)
        {
			storage.saveBonusLevelRewardMap(res.rewardMap);
			storage.saveBonusLevelRewardStatusMap(res.receiveStatusMap);
        }
    
	public IMessage[] OfflineREQ_UserLogout(REQ_UserLogout req)
	{
		var messages = new List<IMessage>();
		return messages.ToArray();
	}

	#endregion

	/// <summary>
	/// heartRemainSecs carries the time-based timer while that mode is on, otherwise the regain
	/// countdown. Reading isTimeBaseHeartEnabled here can itself switch the mode off when its timer
	/// has run out.
	/// </summary>
	private RES_V190_AssetSync getAssetSync()
	{
		var res = new RES_V190_AssetSync();
		res.heart = storage.getAsset(CommonRewardType.CRT_HEART);
		res.mailCount = 0;

        if (isTimeBaseHeartEnabled)
        {
            res.heartRemainSecs = heartInfiniteTime;
        }
        else
        {
            res.heartRemainSecs = heartRemainSecs;
        }
        res.isInfiniteHeartEnabled = false;
        res.isTimeBaseHeartEnabled = isTimeBaseHeartEnabled;
		res.moveBuffRemainMills = moveBuffRemainTime;
		res.friendReqCount = 0;
		res.activityCount = 0;

		return res;
	}

	private RES_RefreshFriendCoin GetFriendCoin()
	{
		return new RES_RefreshFriendCoin{
			friendCoin = storage.getAsset(CommonRewardType.CRT_FRIEND_COIN),
		};
	}

	private RES_RefreshRuby GetRuby()
	{
		return new RES_RefreshRuby{
			ruby = storage.getAsset(CommonRewardType.CRT_RUBY),
		};
	}

	private RES_RefreshHeart GetHeart()
	{
		return new RES_RefreshHeart{
			heart = (short)storage.getAsset(CommonRewardType.CRT_HEART),
			heartRemainSecs = heartRemainSecs,
			isInfiniteHeartEnabled = LPCommon.instance.isInfiniteHeartEnabled,
			isTimeBaseHeartEnabled = isTimeBaseHeartEnabled,
		};
	}

	/// <summary>
	/// Every event flag is off in offline answers.
	/// </summary>
	private RES_V160_EventStatus getEventStatus()
	{
		return new RES_V160_EventStatus {
			isEnableCashBackEvent = false,
			isEnableItemDiscountEvent = false,
			isEnableItemBonusEvent = false,
			isEnableOvenChanceEvent = false,
			isEnableOvenDiscountEvent = false,
			isEnableHeartDiscountEvent = false,
			isEnableHeartTimeGoodsEvent = false,
			isEnableLinePOPCollaboEvent = false,
		};
	}

    private void Awake()
    {
        instance = this;
    }
    #region Server connection check
    /// <summary>
    /// Reports reachable only when the OS shows some connectivity and the weak-network flag is
    /// clear. The result is stored in the static field and passed to setGrowthyOffline.
    /// </summary>
    public static bool isNetWorkReachable()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            _isNetWorkReachable = false;
        }
        else if (_isWeakNetWork)
        {
            _isNetWorkReachable = false;
        }
        else
        {
            _isNetWorkReachable = true;
        }
		setGrowthyOffline();
        Logger.Log("_isNetWorkReachable:----" + _isNetWorkReachable);
        return _isNetWorkReachable;
    }

    /// <summary>
    /// Coroutines are started and stopped by string name because Unity's StopCoroutine(string) only
    /// stops coroutines that were started by name. Clearing pings first makes the average start
    /// fresh.
    /// </summary>
    public void StartHttpCheck()
    {
        pings.Clear();
        StopCoroutine("HTTPOverstep");
        StopCoroutine("HttpCheck");
        StartCoroutine("HttpCheck");
    }


    /// <summary>
    /// Each round sends one request to the server URL, with HTTPOverstep running as a 30-second
    /// watchdog until it finishes. Every branch waits reconnectTime and then starts a new HttpCheck
    /// instead of looping.
    /// </summary>
    public IEnumerator HttpCheck()
    {
        Debug.Log("Start HttpCheck  Application.internetReachability:" + Application.internetReachability);
        Debug.Log("@@@@@@@@ ping " + NetworkController.instance.serverUrl);
        WWW www = new WWW(NetworkController.instance.serverUrl);
        long startTime = System.DateTime.Now.Ticks;
        StartCoroutine("HTTPOverstep");
        yield return www;
        StopCoroutine("HTTPOverstep");
        // A failed request marks the network as weak and as reconnecting, then retries after 5
        // seconds.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("@@@@@@@@ ping fail: " + www.error + " ||  isWeakNetwork = true");
            _isWeakNetWork = true;
            _isReconnect = true;
            pings.Clear();
            yield return new WaitForSeconds(reconnectTime);
            StartCoroutine("HttpCheck");
        }
        else
        {
            // The first success after a failure or timeout only clears the weak flag. Its time is
            // not recorded, since it may include the reconnect.
            if (_isReconnect)
            {
                Debug.Log("@@@@@@@@ reconnected isWeakNetwork = false");
                _isWeakNetWork = false;
                _isReconnect = false;
            }
            else
            {
                long timeCost = System.DateTime.Now.Ticks;
                // The cost is ticks / 1000. Ticks are 100 ns, so the value is in tenths of a
                // millisecond.
                long cost = (timeCost - startTime) / 1000;
                pings.Add(cost);
                int count = pings.Count;
                // The list is trimmed to the newest three samples. For example, costs 20000, 35000
                // and 40000 average to 31666, which is above 30000, so the network is marked weak.
                if (count >= 3)
                {
                    if (count > 3)
                    {
                        pings.RemoveAt(0);
                        count--;
                    }
                    long average = (pings[count - 1] + pings[count - 2] + pings[count - 3]) / 3;
                    if (average > maxPing)
                    {
                        Debug.Log("@@@@@@@@  average ping cost > max ping cost, isWeakNetwork = true");
                        Debug.Log("@@@@@@@@  切换为弱网模式");
                        _isWeakNetWork = true;
                    }
                    else
                    {
                        // The weak flag is only cleared by a good average while
                        // NewLobbyControl.instance exists.
                        if (NewLobbyControl.instance != null)
                        {
                            Debug.Log("@@@@@@@@  average ping cost <= max ping cost, isWeakNetwork = false");
                            Debug.Log("@@@@@@@@  切换为强网模式");
                            _isWeakNetWork = false;
                        }
                    }
                }

            }
            Debug.Log("@@@@@@@@  waiting for next ping");
            yield return new WaitForSeconds(reconnectTime);
            StartCoroutine("HttpCheck");
        }
    }

    /// <summary>
    /// Runs only while an HttpCheck request is pending. After 30 seconds it marks the network weak,
    /// cancels that check, waits 5 seconds and starts a new one.
    /// </summary>
    public IEnumerator HTTPOverstep()
    {
        yield return new WaitForSeconds(30);
        _isWeakNetWork = true;
        _isReconnect = true;
        Debug.Log("HTTPOverstep isWeakNetwork = true");
        StopCoroutine("HttpCheck");
        pings.Clear();
        Logger.Log("-----ping timeout, weak network-----");
        yield return new WaitForSeconds(reconnectTime);
        StartCoroutine("HttpCheck");
    }

    /// <summary>
    /// Called when a request times out. Unlike the ping watchdog, HTTPOverstep2 marks the network
    /// weak at once before restarting the checks.
    /// </summary>
    public void CloseNet()
    {
        Debug.Log("请求超时，转为弱网模式");
        Logger.Log("-----request timeout, weak network-----");
        StartCoroutine("HTTPOverstep2");
    }
    public IEnumerator HTTPOverstep2()
    {
        _isWeakNetWork = true;
        _isReconnect = true;
        StopCoroutine("HttpCheck");
        StopCoroutine("HTTPOverstep");
        pings.Clear();
        yield return new WaitForSeconds(reconnectTime);
        StartCoroutine("HttpCheck");
    }
    /// <summary>
    /// Stops polling without scheduling a restart. StartHttpCheck must be called to resume.
    /// </summary>
    public void CloseNet2()
    {
        Debug.Log("-----on application pause, stop ping-----");
        StopCoroutine("HttpCheck");
        StopCoroutine("HTTPOverstep");
    }

    /// <summary>
    /// Calls Growthy.setOfflineMode only when reachability has changed since the last call and the
    /// library is initialized. Any exception is logged and not passed on.
    /// </summary>
    public static void setGrowthyOffline()
    {
        try
        {
            if (lastNetWorkReachable != _isNetWorkReachable)
            {
                lastNetWorkReachable = _isNetWorkReachable;
                if (Growthy.Growthy.isInitialized())
                {
                    Growthy.Growthy.setOfflineMode(!_isNetWorkReachable);
                }
            }
        }
        catch (Exception e)
        {
            Logger.Log("setGrowthyOffline" + e);
        }
    }


    /// <summary>
    /// The TcpClient constructor connects synchronously to a fixed public host on port 80, so this
    /// blocks the calling thread. A failed lookup or connection throws and returns false.
    /// </summary>
    public static bool TcpSocketCheck()
    {
        try
        {
            var tc = new TcpClient("www.baidu.com", 80);
            Logger.Log("System.Net.Dns.GetHostName() : " + "www.baidu.com");
            if (tc.Connected)
            {
                tc.Close();
                return true;
            }
            else
            {
                tc.Close();
                return false;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Returns true when offline, after showing the localized message for messageid. Callers should
    /// then skip the online action.
    /// </summary>
    public static bool CheckOfflineAndShowHint(string messageid)
    {
        if (!isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get(messageid), null);
            return true;
        }
        return false;
    }

    #endregion

    // UTC time stamp in milliseconds
    public static long getUnixTimeStamp()
    {
        // Turns the epoch into local time and subtracts it from local now; 10000 ticks make one
        // millisecond, which gives milliseconds since the Unix epoch.
        DateTime st = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        DateTime now = System.DateTime.Now;
        return (now.Ticks - st.Ticks) / 10000;
    }

    // unixTimeStamp: UTC time stamp in milliseconds
    public static string formatUnixTimeStamp(long unixTimeStamp)
    {
        // Reverses getUnixTimeStamp by adding the milliseconds to the local-time epoch, then
        // formats the result as local date and time.
        DateTime now, st = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        now = st.AddMilliseconds(unixTimeStamp);
        return now.ToString("yyyy-MM-dd HH:mm:ss");
    }

	/// <summary>
	/// The first access binds LocalStorage.instance and starts SaveStorage every 5 seconds. The
	/// repeat starts only once because _storage is non-null after that.
	/// </summary>
	public LocalStorage storage
	{
		get {
			if(_storage == null)
			{
				_storage = LocalStorage.instance;
				InvokeRepeating("SaveStorage", 5.0f, 5.0f);
			}
			return _storage;
		}
	}

	private void SaveStorage()
	{
		storage.SaveAll();
	}

    /// <summary>
    /// Saves one last time, then cancels every pending Invoke on this component, including the
    /// repeating save.
    /// </summary>
    private void OnDestroy()
    {
        SaveStorage();
        CancelInvoke();
    }

	private void Update()
	{
        // A pending stage-result request is sent again once the network is both reachable and not
        // weak, and the no-network tip is cancelled.
        if (isNeedSendREQMessage)
        {
            if (_isNetWorkReachable && !_isWeakNetWork)
            {
                isNeedSendREQMessage = false;
                CancelInvoke("ShowNoNetWorkTip");
                StageControl.instance.ReRequestResult();
            }
        }

		if (!_needLocalUpdate)
		{
			return;
		}

		processHeartRecovery();
	}

	/// <summary>
	/// Without force, a request with nothing to upload runs its callback at once. Otherwise the
	/// callback is queued, and only the first queued call sends the upload; later callers wait for
	/// the same response.
	/// </summary>
	private void SynchronizeData(IMessageSyncCallback callback, bool force = false)
	{
		if (!force && !storage.needSynchronize())
		{
            callback.Exec();
			return;
		}

		if (syncCallback == null)
		{
			syncCallback = new List<IMessageSyncCallback>();
		}

		syncCallback.Add(callback);

		if (_isSynchronising)
		{
			return;
		}

		ReqSyncOfflineData();
	}

	// send offline data request
	private void ReqSyncOfflineData()
	{
        // The upload is filled from storage, then given the local time, current hearts and regain
        // countdown. It is sent to the "rest/" path.
        REQ_OfflineDataSync offlineSyncReq = new REQ_OfflineDataSync();
        storage.LoadOfflineSync(offlineSyncReq);
		offlineSyncReq.nLocalTS = TimeManager.instance.getLocalTime();
		offlineSyncReq.heart = (short)storage.getAsset(CommonRewardType.CRT_HEART);
		offlineSyncReq.heartRemainSecs = heartRemainSecs;
		NetworkController.instance.SendRequest(offlineSyncReq, false, false, false, false, 0, true, "rest/");
		_isSynchronising = true;
	}

	// rest server đẩy lại, bao gồm offline data
	public void OnlineRES_OfflineDataSync(RES_OfflineDataSync res)
	{
		// The sync flag is cleared and queued callbacks run on any response. Local data is only
		// marked synchronized when the error code is 0.
		_isSynchronising = false;
		if (res.nErrorCode == 0)
		{
			storage.setSynchronized();
		}

		if(syncCallback != null)
		{
			for(int i = 0, c = syncCallback.Count; i < c; i++)
			{
				syncCallback[i].Exec();
			}
			syncCallback = null;
		}
	}

	public void ShowNoNetWorkTip()
	{
        LPCommonDialog.ShowOkay(Localization.Get("lb_offline_cant_network_tip"), null);
    }

    #region MemoServer

    /// <summary>
    /// Offline: the request is answered locally on the next frame and local heart recovery is
    /// switched on. Online: pending offline data is uploaded first, and the REQMsgSyncCallback then
    /// sends the actual request.
    /// </summary>
    public void SendRequest(IMessage reqMessage, bool ignoreFailure, bool forcedRequest, bool gotoLogin, string type, bool hideLoading = false, long txid = -1, bool blockInput = true)
	{
        if (!isNetWorkReachable())
        {
            StartCoroutine(ProcessLocalMessage(reqMessage, ignoreFailure, forcedRequest, gotoLogin, type, hideLoading, txid, blockInput));
            _needLocalUpdate = true;
        } else
        {
            // send req with rest server data first, that will be update current data if success:
            {                
                IMessageSyncCallback callback = new REQMsgSyncCallback(reqMessage, ignoreFailure, forcedRequest, gotoLogin, type, hideLoading, txid, blockInput);
                SynchronizeData(callback);
				_needLocalUpdate = false;
            }			
        }        
	}

	// method name Offline + online
	private IEnumerator ProcessLocalMessage(IMessage message, bool ignoreFailure, bool forcedRequest, bool gotoLogin, string type, bool hideLoading = false, long txid = -1, bool blockInput = true)
	{
        
        // Waiting one frame lets SendRequest return before the local responses are relayed.
        yield return null;

		string funcName = "Offline" + message.GetName();
		// GetMethod with no binding flags only finds public methods, which is why the Offline
		// handlers are public.
		MethodInfo funcInfo = this.GetType().GetMethod(funcName);
		if(funcInfo != null)
		{
			IMessage[] messages = (IMessage[])funcInfo.Invoke(this, new object[]{message});

			NetworkController.instance.OnRelayLobby(messages);
		}
		else
		{
            // With no offline handler, the player is asked whether to send the request online
            // anyway. In the Stage scene, answering no goes back to the lobby. Elsewhere the
            // prompt also shows the reachability state, and no just closes it.
            if (LPCommon._curScene == "Stage")
            {
                LPCommonDialog.ShowYesNo(Localization.Get("lobby_forced_disconnection"), 
                    () =>
                    {
                        NetworkController.instance.SendRequest(message, ignoreFailure, forcedRequest, gotoLogin, hideLoading, txid, blockInput, type);
                    },
                    () =>
                    {
                        LPCommon.instance.GotoLobby();
                    },
                    "msg_btn_yes",
                    "msg_btn_no", 0);
                yield break;
            }
            else
            {
                LPCommonDialog.ShowYesNo(Localization.Get("lobby_forced_disconnection") + " Application.internetReachability: " +
                Application.internetReachability + " _isWeakNetWork: " + _isWeakNetWork + " _isNetWorkReachable: " + _isNetWorkReachable,
                () =>
                {
                    NetworkController.instance.SendRequest(message, ignoreFailure, forcedRequest, gotoLogin, hideLoading, txid, blockInput, type);

                },
                null,
                "msg_btn_yes",
                "msg_btn_no", 0);
            }
		}
    }

    /// <summary>
    /// Finds the public handler named "Online" plus GetName(). A two-parameter handler gets the
    /// callback and must call Exec itself. A one-parameter handler, or a missing handler, has Exec
    /// called here.
    /// </summary>
    private void UpdateStorage(RENVIVIA.IMessage message, IMessageSyncCallback callback)
    {
        
        string funcName = "Online" + message.GetName();
        MethodInfo funcInfo = this.GetType().GetMethod(funcName);
        if(funcInfo != null)
        {
            if (funcInfo.GetParameters().Length > 1)
            {
                Logger.Log("GetParameters:2");
                funcInfo.Invoke(this, new object[] { message, callback });
            }
            else
            {
                Logger.Log("GetParameters:1");
                funcInfo.Invoke(this, new object[] { message });
                callback.Exec();
            }
        }
        else
        {
            callback.Exec();
        }
    }

	/// <summary>
	/// Every message gets its own callback and is handled in array order.
	/// </summary>
	public void OnResponse(RENVIVIA.IMessage[] messages)
	{
		foreach(var message in messages)
		{
			var callback = new RESMsgSyncCallback(message);
			UpdateStorage(message, callback);
		}
	}

    #endregion

	#region offline property
	private int getTickCount()
	{
		// Environment.TickCount turns negative after about 24.9 days. Adding int.MaxValue maps
		// those values back to non-negative, so -1 becomes 2147483646.
		int tickCount = System.Environment.TickCount;
		if(tickCount < 0) tickCount += int.MaxValue;
		return tickCount;
	}

	/// <summary>
	/// Countdown in seconds to the next regained heart; it goes negative once overdue, and
	/// processHeartRecovery relies on that. On first read, the stored Unix-ms deadline becomes a
	/// tick deadline. A stored 0 defaults to 1800 seconds from now. For example, a deadline 90000
	/// ms ahead reads as 90.
	/// </summary>
	private int heartRemainSecs
	{
		get
		{
			if(_nextHeartTime == long.MaxValue)
			{
				long timestamp = storage.getHeartRegainTime();
				if(timestamp == 0)
				{
					timestamp = getUnixTimeStamp() + c_heartRecoveryTime * 1000;
				}
				_nextHeartTime = getTickCount() + timestamp - getUnixTimeStamp();
			}
			return (int)((_nextHeartTime - getTickCount())/1000);
		}
		set
		{
			// Sets both the in-memory tick deadline and the stored wall-clock deadline from the
			// same value in seconds.
			_nextHeartTime = getTickCount() + value * 1000;
			storage.setHeartRegainTime(getUnixTimeStamp() + value * 1000);
		}
	}

	/// <summary>
	/// Same pattern as heartRemainSecs but in milliseconds: the getter does not divide by 1000, and
	/// a stored 0 defaults to one hour.
	/// </summary>
	private int moveBuffRemainTime
	{
		get
		{
			if(_moveBuffRemainTime == long.MaxValue)
			{
				long timestamp = storage.getMoveBuffRemainTime();
				if(timestamp == 0)
				{
					timestamp = getUnixTimeStamp() + c_onehourRecoveryTime * 1000;
				}
				_moveBuffRemainTime = getTickCount() + timestamp - getUnixTimeStamp();
			}
            return (int)(_moveBuffRemainTime - getTickCount());
		}
		set
		{
			_moveBuffRemainTime = getTickCount() + value;
			long timestamp = getUnixTimeStamp() + value;
			storage.setMoveBuffRemainTime(timestamp);
		}
	}

	/// <summary>
	/// Remaining seconds of time-based hearts, loaded and stored the same way as heartRemainSecs. A
	/// stored 0 defaults to one hour.
	/// </summary>
	private int heartInfiniteTime
	{
		get
		{
			if(_heartBuffRemainTime == long.MaxValue)
			{
				long timestamp = storage.getHeartInfiniteTime();
				if(timestamp == 0)
				{
					timestamp = getUnixTimeStamp() + c_onehourRecoveryTime * 1000;
				}
				_heartBuffRemainTime = getTickCount() + timestamp - getUnixTimeStamp();
			}
            return (int)((_heartBuffRemainTime - getTickCount())/1000);
		}
		set{
			_heartBuffRemainTime = getTickCount() + value * 1000;
			long timestamp = getUnixTimeStamp() + value * 1000L;
			storage.setHeartInfiniteTime(timestamp);
		}
	}

    /// <summary>
    /// Reading can change state: once false, the flag stays false until set again, and while true
    /// it turns false as soon as heartInfiniteTime reaches 0 or below.
    /// </summary>
    private bool isTimeBaseHeartEnabled
    {
        get
        {
            // 如果是状态变更,旧状态确定设置为false
            if (_isTimeBaseHeartEnabled == false)
            { // return false directly
                return _isTimeBaseHeartEnabled;
            }

            // 如果是不变的情况，那么还需要根据时间判定, 时间吗之前已经设置过啦
            if (heartInfiniteTime <= 0)
            {
                _isTimeBaseHeartEnabled = false;
            }
            else
            {
                _isTimeBaseHeartEnabled = true;
            }
            return _isTimeBaseHeartEnabled;
        }

        set
        {
            _isTimeBaseHeartEnabled = value;
        }
    }
	#endregion

	#region offline logic

	/// <summary>
	/// Applies the change in storage, then returns a log only for friend coins and hearts; every
	/// other type returns null.
	/// </summary>
	private LocalBaseLog appendAsset(CommonRewardType type, int delta)
	{
		storage.appendAsset(type, delta);

		LocalBaseLog log = null;
		switch(type)
		{
		case CommonRewardType.CRT_FRIEND_COIN:
			log = new LocalCoinLog{
				time = TimeManager.instance.getLocalTime(),
				delta = delta
			};
			break;
		case CommonRewardType.CRT_HEART:
			log = new LocalHeartLog{
				time = TimeManager.instance.getLocalTime(),
				delta = (byte)delta
			};
			break;
		}
		return log;
	}

	private LocalItemLog appendInvenItem(CommonRewardType type, int delta)
	{
		// This type is refused with an error log and a null log, and inventory is left unchanged.
		if(type == CommonRewardType.CRT_SYSTEM_CLOSED)
		{
			// 没有对应的道具
			Logger.LogError("enter stage but can not find reward type of " + type);
            return null;
		}

		storage.appendInvenItem(type, delta);

		LocalItemLog log = new LocalItemLog{
			time = TimeManager.instance.getLocalTime(),
			id = type,
			delta = delta,
		};

		return log;
	}

    /// <summary>
    /// Keeps the best medal and score seen for the level, with a negative score clamped to 0. For
    /// example, stored medal 3 / 12000 and a play of medal 1 / 15000 saves 3 / 15000. The log
    /// records this attempt's raw values.
    /// </summary>
    private LocalLevelLog changeStage(int level, int medal, int score, RENVIVIAInGameStat inGameStat)
    {
        int savedScore = Math.Max(0, score);
        int savedMedal = medal;

        var stageInfo = this.storage.getStageInfo(level);
        if (stageInfo != null)
        {
            savedScore = Math.Max(stageInfo.score, savedScore);
            savedMedal = Math.Max(stageInfo.medal, savedMedal);
        }

        // The stored record is only updated when this attempt earned a medal.
        if (medal > 0)
        {
            this.storage.changeStage(level, savedMedal, savedScore);
        }

        LocalLevelLog levelLog = new LocalLevelLog {
            level = level,
            medal = (byte)medal,
            score = score,
            time = TimeManager.instance.getLocalTime(),
            inGameStat = inGameStat
        };
        return levelLog;
    }

	/// <summary>
	/// Works only after the user file is loaded. At 5 or more hearts it marks the count full and
	/// leaves the timer alone. The first pass below the cap restarts the full 1800-second interval.
	/// </summary>
	void processHeartRecovery()
	{
		if(!storage.isUserFileLoaded())
		{
			return;
		}

		int heart = storage.getAsset(CommonRewardType.CRT_HEART);
		if(heart >= 5)	// max
		{
			_isHeartFull = true;
			return;
		}
		else if(_isHeartFull)
		{
			heartRemainSecs = c_heartRecoveryTime;
			_isHeartFull = false;
		}

		if(heartRemainSecs > 0)
		{
			return;
		}

        // One heart is due, plus one more for each full interval overdue. For example, at -4000 s
        // the count is 1 + 4000 / 1800 = 3. With 2 hearts, canAdd is 3, so 3 are added. The timer
        // then restarts at 1800 s, and the leftover overdue time is dropped.
        int count = 1 + (-heartRemainSecs / c_heartRecoveryTime);
		int canAdd = 5 - heart;
		int delta = Math.Min(canAdd, count);

		var log = appendAsset(CommonRewardType.CRT_HEART, delta);
		storage.saveUserLog(log);
		heartRemainSecs = c_heartRecoveryTime;
	}

	void processInfiniteHeart()
	{
		// check is infinite heart available
		if(!storage.isUserFileLoaded())
		{
			return;
		}

		if(isTimeBaseHeartEnabled)
		{
			if(heartInfiniteTime >= 0)
			{
				return;
			}
			isTimeBaseHeartEnabled = false;
		}
	}

	/// <summary>
	/// A heart is only taken when time-based hearts are off and at least one heart remains. Each
	/// listed item then uses one unit.
	/// </summary>
	void processEnterStage(List<CommonRewardType> itemList, int level)
	{
		// seccond hearts
		if (isTimeBaseHeartEnabled == true)
		{	// do not dec local heart
            Logger.LogWarning("enter stage heart isTimeBaseHeartEnabled ");
        }
		else
        {
			int curHeart = storage.getAsset(CommonRewardType.CRT_HEART);
			if (curHeart > 0)
            {
				var log = appendAsset(CommonRewardType.CRT_HEART, -1);
				storage.saveUserLog(log);
			}
		}

		foreach(var itemType in itemList)
		{
			processUseItem(itemType, 1);
		}
	}

	/// <summary>
	/// Too little stock logs an error and changes nothing. Otherwise the negative change goes
	/// through appendInvenItem and is logged if it returns one.
	/// </summary>
	void processUseItem(CommonRewardType itemType, int useCount)
	{
		int stock = storage.getItemCount(itemType);
		if(stock < useCount)
		{
			// can not use this count
			Logger.LogError("use " + useCount + " of " + itemType + " but item count is " + stock);
            return;
		}
		var log = appendInvenItem(itemType, -useCount);
		if (log != null) storage.saveUserLog(log);
	}

	/// <summary>
	/// Gives back one heart only when the finished level equals LPCommon.instance.lastLevel.
	/// </summary>
	void ReclaimHeart(int levelId)
	{
		// add hearts
		bool ReclaimHeart = false;
		if(LPCommon.instance.lastLevel == levelId)
		{	// 最新開放錯誤 
			ReclaimHeart = true;
		}
		if (!ReclaimHeart) { return; }

		var heartLog = appendAsset(CommonRewardType.CRT_HEART, 1);
		storage.saveUserLog(heartLog);
	}

	/// <summary>
	/// Always records the attempt. With a medal and time-based hearts off, ReclaimHeart may give a
	/// heart back. When the stage lookup (index level - 1) finds nothing, a medal also raises the
	/// stored current level to at least this level.
	/// </summary>
	void processFinishStage(int level, int medal, int score, RENVIVIAInGameStat inGameStat)
	{
		var levelLog = changeStage(level, medal, score, inGameStat);
		storage.saveUserLog(levelLog);

		// complete stage then refill hearts
		Dictionary<string, object> dict = LPCommon.instance.GetStage(level - 1);

		if(dict != null)
		{
			Logger.LogWarning("processFinishStage is have dict");
			if (medal > 0)
			{
				if (isTimeBaseHeartEnabled)
                {	// do not dec local heart
                    Logger.LogWarning("processFinishStage is isTimeBaseHeartEnabled");
                }
				else
				{
                    ReclaimHeart(level);
				}
			}
		}
		else
		{
			if (medal > 0)
			{
				if (isTimeBaseHeartEnabled)
				{	// do not dec local heart
					Logger.LogWarning("processFinishStage is isTimeBaseHeartEnabled");
				}
				else
				{
                    ReclaimHeart(level);
                }
				int curLevel = storage.getCurrentLevel();
				curLevel = Math.Max(curLevel, level);
				storage.setCurrentLevel(curLevel);
			}
		}
	}
    /// <summary>
    /// Raises the last unlocked stage by one, sets the current level and logs the opening. KEY
    /// costs map keys from inventory and RUBY costs rubies from assets; other types charge nothing
    /// here.
    /// </summary>
    private void processUnlockStage(ChapterUnlockRequirementType type, int cost, int nextLevel)
    {
        int unlockStage = this.storage.getLastUnlockStage() + 1;
        this.storage.setLastUnlockStage(unlockStage);
        this.storage.setCurrentLevel(nextLevel);

        LocalStageOpenLog log = new LocalStageOpenLog();
        log.time = TimeManager.instance.getLocalTime();
		log.unlockStage = (short)unlockStage;
        this.storage.saveUserLog(log);

        if(type == ChapterUnlockRequirementType.KEY)
        {
			var keyLog = appendInvenItem(CommonRewardType.CRT_MAP_KEY, -cost);
            this.storage.saveUserLog(keyLog);
        }
        else if(type == ChapterUnlockRequirementType.RUBY)
        {
			var rubyLog = appendAsset(CommonRewardType.CRT_RUBY, -cost);
            this.storage.saveUserLog(rubyLog);
        }
    }
    #endregion
}
