/*
 * Keeps the game's local save data in three stores: a shared game file loaded when the single
 * instance is built, and a per-user settings file and log file loaded by LoadUserConfig. Most
 * methods either copy fields from a server response object into one of these stores or fill a
 * response object back from them. Each forwarding call first checks that its store is not null,
 * and getters fall back to 0, false, an empty string or an empty collection. Changes to the game
 * and user stores are written to disk only by SaveAll, setSynchronized, saveUserLog and
 * LoadUserConfig, while log entries are appended to their file one at a time.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Code reaches the shared copy through the instance property rather than by constructing it, so
/// every caller works on the same loaded files.
/// </summary>
public class LocalStorage
{
    private static LocalStorage _inst = null;

    /// <summary>
    /// Stays 0 until LoadUserConfig is called, and isUserFileLoaded relies on that.
    /// </summary>
    private long _userNo;
    
    /// <summary>
    /// 游戏存档
    /// </summary>
    private string _gameFilePath; //游戏文件路径
    private StorageGame _gameFile; //用戶游戏信息文件

    /// <summary>
    /// 用户存档
    /// </summary>
    private string _userFilePath; //用户文件路径    
    /// <summary>
    /// Unlike the other stores this field is public, so outside code can replace it or set it to
    /// null, which is why the methods below check it before each use.
    /// </summary>
    public StorageUser _userFile; //用戶信息文件

    /// <summary>
    /// 日志
    /// </summary>
    private string _logsFilePath;
    private StorageLogs _logsFile;

    /// <summary>
    /// The user and log stores start empty with empty paths, and only the game file is read here,
    /// because the user-specific file names are not known until LoadUserConfig supplies a user
    /// number.
    /// </summary>
    public LocalStorage()
    {
        //初始化

        _gameFilePath = "";
        _gameFile = new StorageGame();

        _userFilePath = "";
        _userFile = new StorageUser();

        _logsFilePath = "";
        _logsFile = new StorageLogs();


        //加载已有用戶游戏信息文件
        _gameFilePath = Application.persistentDataPath + "/game_xxaxc.bin";
        _gameFile.LoadFromFile(_gameFilePath);
    }

    /// <summary>
    /// Builds the instance on the first read, so the game file is loaded from disk at that point.
    /// </summary>
    public static LocalStorage instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new LocalStorage();
            }
            return _inst;
        }
    }

    /// <summary>
    /// 加载对应prfoile信息
    /// </summary>
    /// <param name="userNo"></param>
    public void LoadUserConfig(long userNo)
    {
        // The number is set first, so the new paths built below use it.
        _userNo = userNo;

        //保存原来的用戶信息
        if (_userFile != null)
        {
            // The outgoing user's data is written to its old path before that path is replaced, so
            // switching users keeps their unsaved changes.
            _userFile.SaveToFile(_userFilePath);
        }

        //切换用户 
        _userFilePath = Application.persistentDataPath + "/" + _userNo + "_conf_xxaxc.bin";
        _userFile.LoadFromFile(_userFilePath);
        _logsFilePath = Application.persistentDataPath + "/" + _userNo + "_cache_xxaxc.bin";
        // The list of logs returned here is discarded; LoadOfflineSync reads the same file again
        // when it needs the entries.
        _logsFile.LoadFromFile(_logsFilePath);
    }

    public bool isUserFileLoaded()
    {
        // Only checks that a user number was set, so any nonzero number, including a negative one,
        // counts as loaded.
        return _userNo == 0 ? false : true;
    }

    /// <summary>
    /// The log file is not written here because saveUserLog appends each entry to disk as it
    /// arrives.
    /// </summary>
    public void SaveAll()
    {
        _gameFile.SaveToFile(_gameFilePath);
        _userFile.SaveToFile(_userFilePath);

        TimeManager.instance.SaveLocalTime();
    }

    /// <summary>
    /// 是否有脏数据
    /// </summary>
    /// <returns></returns>
    public bool needSynchronize()
    {
        // A missing user store reports no pending changes rather than failing.
        return _userFile == null ? false : _userFile.isDataDirty();
    }

    /// <summary>
    /// 设置同步标识
    /// 
    /// 将清理脏标识
    /// 并清理游戏操作记录
    /// </summary>
    public void setSynchronized()
    {
        if (_userFile != null)
        {
            // The flag is cleared before saving, so the saved file also records that no sync is
            // pending.
            _userFile.clearDirtyFlag();
            _userFile.SaveToFile(_userFilePath);
        }

        if (_logsFile != null)
        {
            // The recorded play logs are removed once the server has received them, so they are
            // not sent a second time.
            _logsFile.EmptyLog(_logsFilePath);
        }
    }

    /// <summary>
    /// 保存最近一次的用户号
    /// </summary>
    /// <param name="userId"></param>
    public void saveLastUserId(long userId)
    {
        if (_gameFile != null)
        {
            _gameFile.setLastUserId(userId);
        }
    }

    public long getLastUserId()
    {
        return _gameFile == null ? 0 : _gameFile.getLastUserId();
    }

    /// <summary>
    /// 保存验证信息
    /// </summary>
    /// <param name="res"></param>
    public void saveUserVerify(RES_V120_UserVerify res)
    {
        // A failed verification response (nonzero error code) leaves the stored identity
        // unchanged.
        if (_userFile != null && res.nErrCode == 0)
        {
            _userFile.setUserVerify(res);
        }
    }

    /// <summary>
    /// 加载验证信息
    /// </summary>
    /// <param name="res"></param>
    public bool loadUserVerfity(RES_V120_UserVerify res)
    {
        if (_userFile == null)
        {
            return false;
        }

        res.strMid = _userFile.getStrMid();
        res.name = _userFile.getNickName();
        res.iconUrl = _userFile.getHeadIconUrl();

        return true;
    }

    /// <summary>
    /// 保存通关章节记录
    /// </summary>
    /// <param name="res"></param>
    public void saveMaxChapter(RES_MaxChapter res)
    {
        if (_gameFile != null)
        {
            _gameFile.setMaxChapter(res.maxChapter);
        }
    }
    /// <summary>
    /// If the game store is null, res.maxChapter keeps whatever value the caller set.
    /// </summary>
    public void loadMaxChapter(RES_MaxChapter res)
    {
        //加载章节关数需求
        if (_gameFile != null)
        {
            res.maxChapter = _gameFile.getMaxChapter();
        }
    }

    /// <summary>
    /// 保存用户资产信息
    /// </summary>
    /// <param name="res"></param>
    public void saveAssetInfo(RES_V190_AssetSync res)
    {
        // Only the heart count is taken from the sync response, and other assets stay as they
        // were.
        if (_userFile != null)
        {
            _userFile.setAsset(CommonRewardType.CRT_HEART , res.heart);
        }
    }

    public void setAsset(CommonRewardType type , int count)
    {
        if (_userFile != null)
        {
            _userFile.setAsset(type , count);
        }
    }

    public int getAsset(CommonRewardType type)
    {
        if (_userFile != null)
        {
            return _userFile.getAsset(type);
        }
        return 0;
    }

    public int getInvenItemCount(CommonRewardType type)
    {
        return _userFile == null ? 0 : _userFile.getInvenItemCount(type);
    }

    public void appendInvenItem(CommonRewardType type , int value)
    {
        if (_userFile != null)
        {
            _userFile.appendInvenItemCount(type , value);
        }
    }

    /// <summary>
    /// 增加资产
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    public void appendAsset(CommonRewardType type , int value)
    {
        if (_userFile != null)
        {
            _userFile.appendAsset(type , value);
        }
    }

    /// <summary>
    /// 保存信箱领取资产信息
    /// </summary>
    /// <param name="res"></param>
    public void saveMailBoxAssetInfo(RES_V1_ReceivePresentInMailBox res)
    {
        if (_userFile != null && res.nErrCode == 0)
        {
            // Closed and opening flags, hearts, friend coins and rubies are not inventory items,
            // so this method ignores them and leaves them to the asset paths.
            CommonRewardType type = res.nRewardType;
            //特殊标识
            if (type == CommonRewardType.CRT_SYSTEM_CLOSED ||
                type == CommonRewardType.CRT_SYSTEM_OPPENING ||
                type == CommonRewardType.CRT_HEART ||
                type == CommonRewardType.CRT_FRIEND_COIN ||
                type == CommonRewardType.CRT_RUBY)
            {
                return;
            }
            int rewardAmount = res.nRewardAmount;
            //得到当前道具数
            int count = getInvenItemCount(type);
            // The reward is added to the current stock: with 3 items held and a reward of 2, the
            // stored count becomes 5.
            int newCount = count + rewardAmount;

            this.saveInvenItemInfo(type, newCount);


        }
    }

    /// <summary>
	/// 保存道具数量
	/// </summary>
	public void saveInvenItemInfo(CommonRewardType type, int rewardAmount)
    {
        _userFile.setInvenItemCount(type, rewardAmount);
    }

    /// <summary>
    /// 保存玩家信息
    /// </summary>
    /// <param name="res"></param>
    public void saveStageLobbyInfo(RES_UserStageLobbyInfo_v244 res)
    {
        // The response is split between the two stores: lobby and stage data go to the user file
        // and the function list to the shared game file.
        if (_userFile != null)
        {
            _userFile.setStageLobbyInfo(res);
        }
        //功能
        if(_gameFile !=null)
        {
            _gameFile.SetFunctionList(res.functionList);
        }
    }

    public void saveLevelClearRewardList(RES_LevelClearRewardList res)
    {
        if (_gameFile != null)
        {
            _gameFile.setLevelClearRewardMap(res.levelClearRewardMap);
        }
    }

    public void saveStageOpenPriceInfo(RES_StageOpenPriceInfo res)
    {
        if (_gameFile != null)
        {
            _gameFile.setStageOpenPriceMap(res.mapStageOpenPrice);
        }
    }

    public void saveItemSync(RES_ItemSync res)
    {
        if (_userFile != null)
        {
            // Replaces the whole inventory map with the server's item list.
            _userFile.setUserInvenMap(res.lstUserItem);
        }
    }


    public void loadUserStageLobbyInfo(RES_UserStageLobbyInfo_v244 res)
    {
        if (_userFile != null)
        {
            // The stored values are narrowed to short to fit the response fields.
            res.nCurrentLevel = (short)_userFile.getCurrentLevel();           
            res.nCurrentStage = (short)_userFile.getCurrentStage();
            res.nLastUnlockStage = (short)_userFile.getLastUnlockStage();

            res.levelPlayInfo = _userFile.getLevelPlayInfo();
        }

        //功能
        res.functionList =getFunctionList();

    }

    public void loadLevelClearRewardList(RES_LevelClearRewardList res)
    {
        if (_gameFile != null)
        {
            res.levelClearRewardMap = _gameFile.getLevelClearRewardMap();
        }
    }
    public void loadStageOpenPriceInfo(RES_StageOpenPriceInfo res)
    {
        if (_gameFile != null)
        {
            res.mapStageOpenPrice = _gameFile.getStageOpenPriceMap();
        }
    }

    /// <summary>
    /// Shared config values and shop goods lists go to the game file, so every user on the device
    /// sees the same copy.
    /// </summary>
    public void saveGameDataSync(RES_GameDataSync res)
    {
        if (_gameFile != null)
        {
            _gameFile.setConstValues(res.constValues);
            _gameFile.setItemGoodsData(res.itemGoodsDatas);
            _gameFile.setHeartGoodsData(res.heartGoodsDatas);
        }
    }

    public void loadGameDataSync(RES_GameDataSync res)
    {
        if (_gameFile != null)
        {
            res.constValues = _gameFile.getConstValues();
            res.itemGoodsDatas = _gameFile.getItemGoodsData();
            res.heartGoodsDatas = _gameFile.getHeartGoodsData();
        }
    }


    /// <summary>
    /// 记录游戏过程
    /// </summary>
    /// <param name="log"></param>
    public void saveUserLog(LocalBaseLog log)
    {
        // A null entry writes nothing, not even the user file.
        if (log == null)
        {
            return;
        }

        if (_logsFile != null)
        {
            _logsFile.AppendLogToFile(log, _logsFilePath);
        }

        if (_userFile != null)
        {
            _userFile.SaveToFile(_userFilePath);
        }

    }

    /// <summary>
    /// 记录pc version 的游戏过程
    /// </summary>
    /// <param name="res"></param>
    public void savePlayLevelMain(RES_PlayLevelMain res)
    {

        if (_userFile != null && res.nErrCode == 0)
        {
            _userFile.setAsset(CommonRewardType.CRT_HEART , res.nHeart);
            // The inventory is rebuilt from ItemDataManage's current item data rather than from
            // the response, so that data must be up to date before this call.
            _userFile.setUserInvenMap(ItemDataManage.instance.GetDicItemConversionUSERITEM());
        }

    }
    public Dictionary<CommonRewardType, USER_ITEM> getUserItemMap()
    {
        if (_userFile != null)
        {
            return _userFile.getUserInvenMap();
        }
        // Returns a new empty map rather than null, so callers can iterate the result without a
        // null check.
        return new Dictionary<CommonRewardType, USER_ITEM>();
    }
    /// <summary>
    /// Gives the same result as getInvenItemCount.
    /// </summary>
    public int getItemCount(CommonRewardType type)
    {
        return _userFile == null ? 0 : _userFile.getInvenItemCount(type);
    }


    /// <summary>
    /// 游戏结束 修改章节，奖章数，分数
    /// </summary>
    /// <param name="level"></param>
    /// <param name="medal"></param>
    /// <param name="score"></param>
    public void changeStage(int level, int medal, int score)
    {
        if (_userFile != null)
        {
            _userFile.changeStage(level, medal, score);
        }

    }

    /// <summary>
    /// Returns null when the user store is missing, so callers must handle a missing stage.
    /// </summary>
    public UserStage getStageInfo(int level)
    {
        return _userFile == null ? null : _userFile.getStageInfo(level);
    }

    /// <summary>
    /// Returns null when the game store or its price map is missing, or when the stage has no
    /// entry.
    /// </summary>
    public STAGE_OPEN_PRICEINFO_LIST getStageOpenPrice(ushort stage)
    {
        if (_gameFile != null)
        {
            Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST> openPriceMap = _gameFile.getStageOpenPriceMap();
            if (openPriceMap != null)
            {
                STAGE_OPEN_PRICEINFO_LIST ret = null;
                if (openPriceMap.TryGetValue(stage, out ret))
                {
                    return ret;
                }
            }
        }

        return null;
    }

    public int getLastUnlockStage()
    {
        return _userFile == null ? 0 : _userFile.getLastUnlockStage();
    }

    public void setLastUnlockStage(int stage)
    {
        if (_userFile != null)
        {
            _userFile.changeLastUnlockStage(stage);
        }
    }

    public int getCurrentLevel()
    {
        return _userFile == null ? 0 : _userFile.getCurrentLevel();
    }

    public void setCurrentLevel(int level)
    {
        if (_userFile != null)
        {
            _userFile.changeCurrentLevel(level);
        }
    }

    public void setHeartRegainTime(long heartRegainTime)
    {
        if (_userFile != null)
        {
            _userFile.setHeartRegainTime(heartRegainTime);
        }
    }

    public long getHeartRegainTime()
    {
        return _userFile == null ? 0 : _userFile.getHeartRegainTime();
    }

    public void setMoveBuffRemainTime(long moveBuffRemainTim)
    {
        if (_userFile != null)
        {
            _userFile.setMoveBuffRemainTime(moveBuffRemainTim);
        }
    }

    public long getMoveBuffRemainTime()
    {
        return _userFile == null ? 0 : _userFile.getMoveBuffRemainTime();
    }

    public void setHeartInfiniteTime(long heartInfiniteTim)
    {
        if (_userFile != null)
        {
            _userFile.setHeartInfiniteTime(heartInfiniteTim);
        }
    }

    public long getHeartInfiniteTime()
    {
        return _userFile == null ? 0 : _userFile.getHeartInfiniteTime();
    }

    /// <summary>
    /// 加载离线会话
    /// </summary>
    /// <param name="req"></param>
    public void LoadOfflineSync(REQ_OfflineDataSync req)
    {
        //模拟联网用戶名（唯一约束）
        LPCommon.UserName_OffLine = _userNo.ToString();

        //日志
        if (_logsFile != null)
        {
            // The entries are read back from the log file on disk, so they include steps appended
            // since the last setSynchronized.
            req.lstUserLogs = _logsFile.LoadFromFile(_logsFilePath);
        }
    }
    /// <summary>
    /// 用完 道具后，保存道具信息
    /// </summary>
    /// <param name="res"></param>
    public void saveUseGameItem(RES_UseGameInven res)
    {
        if (_userFile != null && res.nErrCode == 0)
        {
            // As in savePlayLevelMain, the inventory is replaced with ItemDataManage's current
            // data and not with values from the response.
            _userFile.setUserInvenMap(ItemDataManage.instance.GetDicItemConversionUSERITEM());
        }
    }

    //购买 玩法限时 道具
    public void saveInventoryItem(CommonRewardType type, int count)
    {
        if (_userFile != null)
        {
            _userFile.setInvenItemCount(type, count);
        }
    }

    public void saveBuyGameItemGoods(RES_V130_BuyGameItemGoods res)
    {
        // Both the new ruby balance and the new item count come from the response, and each is
        // cast to int before it is stored.
        if (_userFile != null && res.nErrCode == 0)
        {
            _userFile.setAsset(CommonRewardType.CRT_RUBY , (int)res.nRuby);
            _userFile.setInvenItemCount(res.nItemType , (int)res.nItemCount);
        }
    }

    /// <summary>
    /// 保存 玩法 结果
    /// </summary>
    /// <param name="res"></param>
    public void savePlayLevelResult(RES_V200_PlayLevelResult res)
    {
        // The medal and score are stored only when the result code is 0 and the level was
        // completed, so a failed attempt leaves the stage record unchanged.
        if (_userFile != null && res.resultCode == 0 && res.isComplete)
        {
            //奖章，分数
            _userFile.setStageInfo((int)res.levelId, res.medal, (int)res.score);
        }
    }

    public void saveStageOpen(RES_StageOpen res)
    {
        if (_userFile != null && res.nErrCode == 0)
        {
            _userFile.setStageOpen(res);
        }
    }

    public void setCDNVersion(string value)
    {
        if (_gameFile != null)
        {
            _gameFile.SetCDNVersion(value);
        }
    }

    /// <summary>
    /// The version getters below return an empty string when the game store is missing.
    /// </summary>
    public string getCDNVersion()
    {
        return _gameFile == null ? "" : _gameFile.GetCDNVersion();
    }

    public void setLuaScriptsVersion(string value)
    {
        if (_gameFile != null)
        {
            _gameFile.SetLuaScriptsVersion(value);
        }
    }

    public string getLuaScriptsVersion()
    {
        return _gameFile == null ? "" : _gameFile.GetLuaScriptsVersion();
    }

    /// <summary>
    /// The download flag is kept in the user file and not in the shared game file, so it is tracked
    /// separately for each user.
    /// </summary>
    public bool getIsAllResDownloaded()
    {
        return _userFile == null ? false : _userFile.getIsAllResDownloaded();
    }

    public void setIsAllResDownloaded(bool value)
    {
        if(_userFile != null)
        {
            _userFile.setIsAllResDownloaded(value);
        }
    }

    public string getLoginClientVersion()
    {
        return _gameFile == null ? "" : _gameFile.GetLoginClientVersion();
    }

    public void setLoginClientVersion(string value)
    {
        if (_gameFile != null)
        {
            _gameFile.SetLoginClientVersion(value);
        }
    }

    public bool getIsGoodGuy()
    {
        return _userFile == null ? false : _userFile.getIsGoodGuy();
    }

    public void setIsGoodGuy(bool value)
    {
        if (_userFile != null)
        {
            _userFile.setIsGoodGuy(value);
        }
    }

    public string getSharePoolUrl()
    {
        return _gameFile == null ? "" : _gameFile.GetSharePoolUrl();
    }

    public void setSharepoolUrl(string value)
    {
        if (_gameFile != null)
        {
            _gameFile.SetSharepoolUrl(value);
        }
    }

    public void saveBonusLevelRewardMap(Dictionary<short, List<byte>> value)
    {
        if (_userFile != null)
        {
            _userFile.setBonusLevelRewardMap(value);
        }
    }

    /// <summary>
    /// The bonus map getters return a new empty map when the user store is missing, never null.
    /// </summary>
    public Dictionary<short, List<byte>> getBonusLevelRewardMap()
    {
        if (_userFile != null)
        {
            return _userFile.getBonusLevelRewardMap();
        }

        return new Dictionary<short, List<byte>>();
    }

    public void saveBonusLevelRewardStatusMap(Dictionary<short, List<byte>> value)
    {
        if (_userFile != null)
        {
            _userFile.setBonusLevelRewardStatusMap(value);
        }
    }

    public Dictionary<short, List<byte>> getBonusLevelRewardStatusMap()
    {
        if (_userFile != null)
        {
            return _userFile.getBonusLevelRewardStatusMap();
        }

        return new Dictionary<short, List<byte>>();
    }

    /// <summary>
    /// 获取功能列表
    /// </summary>
    /// <returns></returns>
    public List<FunctionBean> getFunctionList()
    {
        if(_gameFile != null)
        {
            return _gameFile.GetFunctionList();
        }
        return new List<FunctionBean>();
    }
}
