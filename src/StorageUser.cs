using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;

/// <summary>
/// Each value kind pairs a silent overwrite path with a dirty-marking edit path. Every mutator sets
/// the dataChanged flag used by StorageBase only when something actually differs, except
/// setIsGoodGuy and the bonus-map setters, which always set it.
/// </summary>
public class StorageUser : StorageBase
{
    string strMid = string.Empty;
    string nickName = string.Empty;
    /// <summary>
    /// Defaults to the text "0", the same shape LoadFromStream produces when it converts a byte
    /// "headIcon" entry to a string.
    /// </summary>
    string headiconUrl = "0";

    //爱心回复时间戳
    long heartRegainTime;
    //加三步截止时间戳
    long moveBuffRemainTime;
    //无限爱心截止时间
    long heartInfiniteTime;

    //挑战中的章节
    BaseValue currentStage = new BaseValue();
    //当前章信息
    BaseValue currentLevel = new BaseValue();
    //已开启的章节
    BaseValue lastUnlockStage = new BaseValue();
    //货币信息
    Dictionary<CommonRewardType, UserAsset> mapAsset = new Dictionary<CommonRewardType, UserAsset>();
    //各个道具的数量
    Dictionary<CommonRewardType, UserAsset> mapInven = new Dictionary<CommonRewardType, UserAsset>();
    //各个关卡的详细数据
    Dictionary<int, UserStage> mapStage = new Dictionary<int, UserStage>();
    /// <summary>
    /// Maps a short key to a wrapper around a List&lt;byte&gt;; only the bonus getters and setters
    /// touch it, and none of the dirty checks look at it.
    /// </summary>
    Dictionary<short, BonusLevelReward> bonusLevelRewardMap = new Dictionary<short, BonusLevelReward>();
    Dictionary<short, BonusLEvelRewardStatus> bonusLevelRewardStatusMap = new Dictionary<short, BonusLEvelRewardStatus>();

    //所有资源是否已经下载好了/为了方便判断第一次登陆不显示红点
    bool _isAllResDownloaded = false;
    /// <summary>
    /// 是否点击同意了用户协议
    /// </summary>
    bool _isGoodGuy = false;
    //用户数据是否发生了改变
    bool _dataDirty = false;

    public StorageUser()
    {
    }

    /// <summary>
    /// Empties the save of the user numbered userName (the file LocalStorage.LoadUserConfig reads).
    /// </summary>
    public void ClearFileContent(string userName)
    {
        // WriteAllBytes creates the file or truncates it to zero bytes. The path is
        // persistentDataPath, a slash, the given name and a fixed suffix, so an empty or unusual
        // userName changes only the file name.
        File.WriteAllBytes(Application.persistentDataPath + "/" + userName + "_conf_xxaxc.bin", new byte[0]);
    }

    /// <summary>
    /// The loop reads a key string and then lets the matching case read that key's value, so
    /// entries may come in any order. Keys that don't match any case go to SkipData, which must
    /// step past the unknown value or the next key read would start mid-value. If a key appears
    /// twice, the later value replaces the earlier one.
    /// </summary>
    protected override void LoadFromStream(BinaryReader reader)
    {
        int intValue;
        // A zero-length stream never enters the loop and leaves every field at its default.
        while (reader.BaseStream.Position < reader.BaseStream.Length)
        {
            switch (RENVIVIA.Translator.Serializer.LoadString(reader))
            {
                case "strMid":
                    strMid = LoadSimple<string>(reader, RENVIVIA.Translator.Serializer.LoadString);
                    break;
                case "nickName":
                    nickName = LoadSimple<string>(reader, RENVIVIA.Translator.Serializer.LoadStringUTF8);
                    break;
                // A byte head icon is stored as its decimal text, for example byte 7 becomes "7".
                // If the same stream also holds "headiconUrl", whichever of the two comes later
                // wins.
                case "headIcon":
                    intValue = LoadSimple<byte>(reader, RENVIVIA.Translator.Serializer.LoadByte);
                    headiconUrl = intValue.ToString();
                    break;
                case "heartRegainTime":
                    heartRegainTime = LoadSimple<long>(reader, RENVIVIA.Translator.Serializer.LoadLong);
                    break;
                case "moveBuffRemainTime":
                    moveBuffRemainTime = LoadSimple<long>(reader, RENVIVIA.Translator.Serializer.LoadLong);
                    break;
                case "heartInfiniteTime":
                    heartInfiniteTime = LoadSimple<long>(reader, RENVIVIA.Translator.Serializer.LoadLong);
                    break;
                case "currentStage":
                    currentStage = LoadSimple(reader, BaseMessage.Load<BaseValue>);
                    break;
                case "currentLevel":
                    currentLevel = LoadSimple(reader, BaseMessage.Load<BaseValue>);
                    break;
                case "lastUnlockStage":
                    lastUnlockStage = LoadSimple(reader, BaseMessage.Load<BaseValue>);
                    break;
                case "mapAsset":
                    // Both currency and inventory use the same key reader, so their keys are
                    // CommonRewardType values read through UserAsset.LoadIntCommonRewardType.
                    mapAsset = LoadDict<CommonRewardType, UserAsset>(reader, UserAsset.LoadIntCommonRewardType);
                    break;
                case "mapInven":
                    mapInven = LoadDict<CommonRewardType, UserAsset>(reader, UserAsset.LoadIntCommonRewardType);
                    break;
                case "mapStage":
                    mapStage = LoadDict<int, UserStage>(reader, RENVIVIA.Translator.Serializer.LoadInt);
                    break;

                //new
                case "headiconUrl":
                    headiconUrl = LoadSimple<string>(reader, RENVIVIA.Translator.Serializer.LoadString);
                    break;
                case "isAllResDownloaded":
                    _isAllResDownloaded = LoadSimple<bool>(reader, RENVIVIA.Translator.Serializer.LoadBoolean);
                    break;
                case "isGoodGuy":
                    _isGoodGuy = LoadSimple<bool>(reader, RENVIVIA.Translator.Serializer.LoadBoolean);
                    break;
                case "bonusLevelRewardMap":
                    bonusLevelRewardMap = LoadDict<short, BonusLevelReward>(reader, RENVIVIA.Translator.Serializer.LoadShort);
                    break;
                case "bonusLevelRewardStatusMap":
                    bonusLevelRewardStatusMap = LoadDict<short, BonusLEvelRewardStatus>(reader, RENVIVIA.Translator.Serializer.LoadShort);
                    break;
                default:
                    // Skipping keeps loading working when a stream holds entries this class no
                    // longer has a case for.
                    SkipData(reader);
                    break;
            }
        }

        //第一时间算出 变更flag
        _dataDirty = checkDataDirty();
    }

    /// <summary>
    /// Each key string written here must match a case label in LoadFromStream exactly, or the value
    /// is skipped on the next load. Only "headiconUrl" is written; the byte "headIcon" form is read
    /// but never produced here.
    /// </summary>
    protected override void SaveToStream(BinaryWriter writer)    //将此对象(class) 序列化 store到 byte stream
    {
        // Each call passes a saver and a matching length function for the value's type. nickName
        // alone uses the UTF-8 string saver, which must stay paired with LoadStringUTF8 on the
        // load side.
        SaveSimple(writer, "strMid", strMid, RENVIVIA.Translator.Serializer.SaveString, RENVIVIA.Translator.Serializer.GetStringLength);
        SaveSimple(writer, "nickName", nickName, RENVIVIA.Translator.Serializer.SaveStringUTF8, RENVIVIA.Translator.Serializer.GetStringLength);
        SaveSimple(writer, "headiconUrl", headiconUrl, RENVIVIA.Translator.Serializer.SaveString, RENVIVIA.Translator.Serializer.GetStringLength);
        SaveSimple(writer, "heartRegainTime", heartRegainTime, RENVIVIA.Translator.Serializer.SaveLong, RENVIVIA.Translator.Serializer.GetLongLength);
        SaveSimple(writer, "moveBuffRemainTime", moveBuffRemainTime, RENVIVIA.Translator.Serializer.SaveLong, RENVIVIA.Translator.Serializer.GetLongLength);
        SaveSimple(writer, "heartInfiniteTime", heartInfiniteTime, RENVIVIA.Translator.Serializer.SaveLong, RENVIVIA.Translator.Serializer.GetLongLength);
        SaveSimple(writer, "currentStage", currentStage, BaseMessage.Save, BaseMessage.GetLength);
        SaveSimple(writer, "currentLevel", currentLevel, BaseMessage.Save, BaseMessage.GetLength);
        SaveSimple(writer, "lastUnlockStage", lastUnlockStage, BaseMessage.Save, BaseMessage.GetLength);
        SaveDict<CommonRewardType, UserAsset>(writer, "mapAsset", mapAsset, UserAsset.SaveIntCommonRewardType, UserAsset.GetIntCommonRewardTypeLength);
        SaveDict<CommonRewardType, UserAsset>(writer, "mapInven", mapInven, UserAsset.SaveIntCommonRewardType, UserAsset.GetIntCommonRewardTypeLength);
        SaveDict<int, UserStage>(writer, "mapStage", mapStage, RENVIVIA.Translator.Serializer.SaveInt, RENVIVIA.Translator.Serializer.GetIntLength);

        SaveSimple(writer, "isAllResDownloaded", _isAllResDownloaded, RENVIVIA.Translator.Serializer.SaveBoolean, RENVIVIA.Translator.Serializer.GetBooleanLength);
        SaveSimple(writer, "isGoodGuy", _isGoodGuy, RENVIVIA.Translator.Serializer.SaveBoolean, RENVIVIA.Translator.Serializer.GetBooleanLength);

        SaveDict(writer, "bonusLevelRewardMap", bonusLevelRewardMap, RENVIVIA.Translator.Serializer.SaveShort, RENVIVIA.Translator.Serializer.GetShortLength);
        SaveDict<short, BonusLEvelRewardStatus>(writer, "bonusLevelRewardStatusMap", bonusLevelRewardStatusMap, RENVIVIA.Translator.Serializer.SaveShort, RENVIVIA.Translator.Serializer.GetShortLength);
    }

    /// <summary>
    /// Builds a multi-line text dump of every saved field for display or logging; it does not
    /// change any state.
    /// </summary>
    public string getReadableString()
    {
        var builder = new StringBuilder();

        builder.AppendFormat("【本地用户信息】\r\n");
        builder.AppendFormat("  用户Mid  ：{0}\r\n", strMid);
        builder.AppendFormat("  用户昵称 ：{0}\r\n", nickName);
        builder.AppendFormat("  用户头像 ：{0}\r\n", headiconUrl);
        // Timestamps are formatted through NetworkProxy.formatUnixTimeStamp, so the raw long
        // values are not shown.
        builder.AppendFormat("  爱心回复 ：{0}\r\n", NetworkProxy.formatUnixTimeStamp(heartRegainTime));
        builder.AppendFormat("  加三步截止时间 ：{0}\r\n", NetworkProxy.formatUnixTimeStamp(moveBuffRemainTime));
        builder.AppendFormat("  无限爱心截止时间 ：{0}\r\n", NetworkProxy.formatUnixTimeStamp(heartInfiniteTime));
        // {0,-6} left-aligns the key in six characters before the dirty flag. For example, key 12
        // and a clean flag print as "12     | False".
        builder.AppendFormat("  当前章   ：{0,-6} | {1}\r\n", currentStage.key, currentStage.dirty);
        builder.AppendFormat("  当前节   ：{0,-6} | {1}\r\n", currentLevel.key, currentLevel.dirty);
        builder.AppendFormat("  已解锁章 ：{0,-6} | {1}\r\n", lastUnlockStage.key, lastUnlockStage.dirty);

        builder.AppendFormat("  爱心、金币、钻石 ：\r\n");
        // sort asset types
        var assetTypes = new List<CommonRewardType>(mapAsset.Keys);
        // Dictionary enumeration order is not defined, so the keys are copied and sorted to make
        // the dump list entries in a stable order.
        assetTypes.Sort();
        foreach (var assetType in assetTypes)
        {
            var asset = mapAsset[assetType];
            var name = BaseTypes.RewardTypeToDesc(asset.type);
            // {1,4} and {2,4} right-align count and delta in four characters, for example count
            // 35, delta -2 prints as "  35 |   -2".
            builder.AppendFormat("    {0} x {1,4} | {2,4} | {3}\r\n", name, asset.count, asset.delta, asset.dirty);
        }

        builder.AppendFormat("  背包道具 ：\r\n");
        // sort inven types
        var invenTypes = new List<CommonRewardType>(mapInven.Keys);
        invenTypes.Sort();
        foreach (var invenType in invenTypes)
        {
            var inven = mapInven[invenType];
            var name = BaseTypes.RewardTypeToDesc(inven.type);
            builder.AppendFormat("    {0} x {1,4} | {2,4} | {3}\r\n", name, inven.count, inven.delta, inven.dirty);
        }

        builder.AppendFormat("  关卡信息 ：\r\n");
        // sort level ids
        var levelIds = new List<int>(mapStage.Keys);
        levelIds.Sort();
        foreach (var levelId in levelIds)
        {
            var level = mapStage[levelId];
            // Score is left-aligned in five characters and the medal is shown as text from
            // BaseTypes.medalToDesc.
            builder.AppendFormat("    {0,4}: {1}牌, 分数 {2,-5} | {3}\r\n", levelId, BaseTypes.medalToDesc(level.medal), level.score, level.dirty);
        }

        builder.AppendFormat("  资源是否加载完成 ：{0}\r\n", _isAllResDownloaded.ToString());
        builder.AppendFormat("  是否已同意用户协议：{0}\r\n", _isGoodGuy.ToString());

        return builder.ToString();
    }

    //检查内存数据 与 文件读入数据存在异同的
    bool checkDataDirty()
    {
        //关卡信息.
        if (currentStage.dirty)
            return true;
        if (currentLevel.dirty)
            return true;
        if (lastUnlockStage.dirty)
            return true;

        if (isAssetsDirty())
            return true;

        if (isInvenDirty())
            return true;

        if (isStageDirty())
            return true;

        return false;
    }

    //检查数据是否变更过
    public bool isDataDirty()
    {
        // When isClearData is set, this reports clean no matter what _dataDirty holds.
        if (LPCommon.isClearData == true)
            return false;   //一旦退出 就不在存档了 避免覆盖已经清空的档

        return _dataDirty;
    }

    //检查数值是否脏
    bool isAssetsDirty()
    {
        // Stops at the first dirty entry; an empty map is clean.
        foreach (var asset in mapAsset.Values)
        {
            if (asset.dirty)
                return true;
        }
        return false;
    }

    bool isInvenDirty()
    {
        foreach (var inven in mapInven.Values)
        {
            if (inven.dirty)
                return true;
        }
        return false;
    }

    bool isStageDirty()
    {
        foreach (var stage in mapStage.Values)
        {
            if (stage.dirty)
                return true;
        }
        return false;
    }

    //将当前数据标记为干净
    public void clearDirtyFlag()
    {
        // Resets every dirty flag and count delta at once, so any pending edit still needed must
        // be read through getDirty* before this call. Setting dataChanged marks that flags and
        // deltas now differ from what was last saved.
        currentStage.dirty = false;
        currentLevel.dirty = false;
        lastUnlockStage.dirty = false;

        //固定配置的asset一般都是dirty = dataChanged = false
        foreach (var inven in mapInven.Values)
        {
            inven.dirty = false;
            inven.delta = 0;
        }

        foreach (var stage in mapStage.Values)
        {
            stage.dirty = false;
        }

        foreach (var asset in mapAsset.Values)
        {
            asset.dirty = false;
            asset.delta = 0;
        }

        _dataDirty = false;
        dataChanged = true;
    }

    // 设置玩家某背包道具的数量
    public void setInvenItemCount(CommonRewardType type, int count)
    {
        // The two system types are ignored entirely, so no entry is created for them.
        if (type == CommonRewardType.CRT_SYSTEM_CLOSED
            || type == CommonRewardType.CRT_SYSTEM_OPPENING)
            return;

        UserAsset inven = null;
        // A missing entry is created clean with the given count. The check that follows then finds
        // nothing to change, so a new entry is written only once.
        if (!mapInven.TryGetValue(type, out inven))
        {
            inven = new UserAsset();
            inven.type = type;
            inven.count = count;
            inven.delta = 0;
            inven.dirty = false;
            mapInven.Add(type, inven);
            dataChanged = true;
        }

        // An existing entry is overwritten if the count differs, a delta is pending, or it is
        // dirty. For example, count 5, delta +2, dirty, then setInvenItemCount(type, 8) gives
        // count 8, delta 0, clean. In that case the pending +2 is dropped and an error is logged
        // unless isClearData is set.
        if (inven.count != count
            || inven.delta != 0
            || inven.dirty)
        {
            if (inven.dirty && LPCommon.isClearData == false)
            {
                // 数据损坏
                Debug.LogError(string.Format("set dirty type {0} from {1} to {2}", type, inven.count, count));
            }
            inven.count = count;
            inven.delta = 0;
            inven.dirty = false;
            // _dataDirty is left as it was here even when the last dirty flag is cleared; only
            // clearDirtyFlag and LoadFromStream reset it.
            dataChanged = true;
        }
    }

    /// <summary>
    /// Same rules as setInvenItemCount but on the currency map: system types are ignored, missing
    /// entries are created clean, and a dirty entry's pending delta is dropped with a logged error.
    /// </summary>
    public void setAsset(CommonRewardType type, int count)
    {
        if (type == CommonRewardType.CRT_SYSTEM_CLOSED
            || type == CommonRewardType.CRT_SYSTEM_OPPENING)
            return;

        UserAsset asset = null;
        if (!mapAsset.TryGetValue(type, out asset))
        {
            asset = new UserAsset();
            asset.type = type;
            asset.count = count;
            asset.delta = 0;
            asset.dirty = false;
            mapAsset.Add(type, asset);
            dataChanged = true;
        }

        if (asset.count != count
            || asset.delta != 0
            || asset.dirty)
        {
            if (asset.dirty && LPCommon.isClearData == false)
            {
                // 数据损坏
                Debug.LogError(string.Format("set dirty type {0} from {1} to {2}", type, asset.count, count));
            }
            asset.count = count;
            asset.delta = 0;
            asset.dirty = false;
            dataChanged = true;
        }
    }

    public int getInvenItemCount(CommonRewardType type)
    {
        // Only CRT_SYSTEM_CLOSED is short-circuited; CRT_SYSTEM_OPPENING falls through to the
        // lookup and normally finds nothing, because the setters refuse it. A missing type also
        // gives 0.
        if(type == CommonRewardType.CRT_SYSTEM_CLOSED)
            return 0;

        UserAsset inven = null;
        if (mapInven.TryGetValue(type, out inven))
        {
            return inven.count;
        }

        return 0;
    }

    public int getAsset(CommonRewardType type)
    {
        if (type == CommonRewardType.CRT_SYSTEM_CLOSED)
            return 0;

        UserAsset asset = null;
        if (mapAsset.TryGetValue(type, out asset))
        {
            return asset.count;
        }

        return 0;
    }

    // 修改玩家某件背包道具的数量（非0方向）
    public void appendInvenItemCount(CommonRewardType type, int delta)
    {
        // CRT_SYSTEM_CLOSED is rejected with a log, but CRT_SYSTEM_OPPENING is not checked here.
        if (type == CommonRewardType.CRT_SYSTEM_CLOSED)
        {
            Debug.LogError("change count " + delta + " to unknown item type " + type);
            return;
        }

        // A zero delta returns before the lookup, so it neither logs a missing type nor marks
        // anything dirty.
        if (delta == 0)
        {
            return;
        }

        UserAsset asset = null;
        // Only an entry already created by setInvenItemCount can be changed; a missing type is
        // logged and nothing is added. The delta adds to both count and the pending delta. For
        // example, count 10, append -3 then +1 gives count 8, delta -2, dirty. There is no lower
        // bound, so count can go negative.
        if (mapInven.TryGetValue(type, out asset))
        {
            asset.delta += delta;
            asset.count += delta;
            asset.dirty = true;
            dataChanged = true;
            _dataDirty = true;
        }
        else
        {
            Debug.LogError("change value " + delta + " to none exist type " + type + " !");
        }
    }

    /// <summary>
    /// Currency version of appendInvenItemCount: the entry must already exist through setAsset, and
    /// the delta adds to both count and the pending delta.
    /// </summary>
    public void appendAsset(CommonRewardType type, int delta)
    {
        if (type == CommonRewardType.CRT_SYSTEM_CLOSED)
        {
            Debug.LogError("change count " + delta + " to unknown item type " + type);
            return;
        }

        if (delta == 0)
        {
            return;
        }

        UserAsset asset = null;
        if (mapAsset.TryGetValue(type, out asset))
        {
            asset.delta += delta;
            asset.count += delta;
            asset.dirty = true;
            dataChanged = true;
            _dataDirty = true;
        }
        else
        {
            Debug.LogError("change value " + delta + " to none exist type " + type + " !");
        }
    }

    //数据直接load，不假设相关key本身就存在
    public void setUserVerify(RES_V120_UserVerify res)
    {
        // Each of the four fields is compared before it is assigned, so dataChanged is set only
        // for real differences. Unlike setStageOpen, lastUnlockStage's dirty flag is left as it is
        // here.
        if (strMid != res.strMid)
        {
            strMid = res.strMid;
            dataChanged = true;
        }

        if (nickName != res.name)
        {
            nickName = res.name;
            dataChanged = true;
        }

        if (headiconUrl != res.iconUrl)
        {
            headiconUrl = res.iconUrl;
            dataChanged = true;
        }

        if (lastUnlockStage.key != res.nLastUnlockStage)
        {
            lastUnlockStage.key = res.nLastUnlockStage;
            dataChanged = true;
        }
    }

    public string getStrMid()
    {
        return strMid;
    }

    public string getNickName()
    {
        return nickName;
    }

    public string getHeadIconUrl()
    {
        return headiconUrl;
    }
  
    public void setHeartRegainTime(long heartRegainTime)
    {
        // The three timestamp setters share this pattern: store and set dataChanged only when the
        // value differs. None of them touch _dataDirty.
        if (this.heartRegainTime != heartRegainTime)
        {
            this.heartRegainTime = heartRegainTime;
            dataChanged = true;
        }
    }

    public long getHeartRegainTime()
    {
        return heartRegainTime;
    }

    public void setMoveBuffRemainTime(long moveBuffRemainTim)
    {
        if (moveBuffRemainTime != moveBuffRemainTim)
        {
            moveBuffRemainTime = moveBuffRemainTim;
            dataChanged = true;
        }
    }

    public long getMoveBuffRemainTime()
    {
        return moveBuffRemainTime;
    }
 
    public void setHeartInfiniteTime(long heartInfiniteTim)
    {
        if (heartInfiniteTime != heartInfiniteTim)
        {
            heartInfiniteTime = heartInfiniteTim;
            dataChanged = true;
        }
    }

    public long getHeartInfiniteTime()
    {
        return heartInfiniteTime;
    }

    public void setStageInfo(int level, int medal, int score)
    {
        UserStage stage = null;
        // A missing level is created clean with the given medal and score. The check that follows
        // then sees no difference, so the entry is not written twice.
        if (!mapStage.TryGetValue(level, out stage))
        {
            stage = new UserStage();
            stage.level = level;
            stage.medal = medal;
            stage.score = score;
            stage.dirty = false;
            mapStage.Add(level, stage);
            dataChanged = true;
        }

        // Only a medal change or a dirty entry causes an overwrite. A score change alone is
        // ignored: with medal 2 and score 500, setStageInfo(level, 2, 900) keeps score 500. The
        // dirty-overwrite error is logged even when isClearData is set.
        if (stage.medal != medal
            || stage.dirty)
        {
            if (stage.dirty)
            {
                // 数据损坏
                Debug.LogError(string.Format("set dirty level {0} from {1} to {2}", level, stage.medal, medal));
            }
            stage.medal = medal;
            stage.score = score;
            stage.dirty = false;
            dataChanged = true;
        }
    }

    /// <summary>
    /// Local edit path for a level: a changed medal or score, or a level not yet in the map, marks
    /// the stage dirty and sets both dataChanged and _dataDirty.
    /// </summary>
    public void changeStage(int level, int medal, int score)
    {
        UserStage stage = null;
        if (mapStage.TryGetValue(level, out stage))
        {
            if (stage.medal != medal)
            {
                stage.medal = medal;
                stage.dirty = true;
                dataChanged = true;
                _dataDirty = true;
            }
            if (stage.score != score)
            {
                stage.score = score;
                stage.dirty = true;
                dataChanged = true;
                _dataDirty = true;
            }
        }
        else
        {
            stage = new UserStage();
            stage.dirty = true;
            stage.level = level;
            stage.medal = medal;
            stage.score = score;
            mapStage.Add(level, stage);
            dataChanged = true;
            _dataDirty = true;
        }
    }

    /// <summary>
    /// Returns the stored UserStage object itself, so changes made through it bypass the dirty flag
    /// and dataChanged.
    /// </summary>
    public UserStage getStageInfo(int level)
    {
        UserStage stage = null;
        if (mapStage.TryGetValue(level, out stage))
        {
            return stage;
        }

        return null;
    }

    public void setStageLobbyInfo(RES_UserStageLobbyInfo_v244 res)
    {
        Logger.Log("==========setStageLobbyInfo==========");
        // The three position values are overwritten and cleaned. The currentStage error is logged
        // regardless of isClearData, while the other two are logged only when isClearData is
        // false.
        if (currentStage.key != res.nCurrentStage)
        {
            if (currentStage.dirty)
            {
                Debug.LogError(string.Format("set dirty var currentStage from {0} to {1}", currentStage.key, res.nCurrentStage));
            }
            currentStage.key = res.nCurrentStage;
            currentStage.dirty = false;
            dataChanged = true;
        }
        Logger.Log("==========1==========");
        if (currentLevel.key != res.nCurrentLevel)
        {
            if (currentLevel.dirty && LPCommon.isClearData == false)
            {
                Debug.LogError(string.Format("set dirty var currentStage from {0} to {1}", currentLevel.key, res.nCurrentLevel));
            }
            currentLevel.key = res.nCurrentLevel;
            currentLevel.dirty = false;
            dataChanged = true;
        }
        Logger.Log("==========2==========");
        if (lastUnlockStage.key != res.nLastUnlockStage)
        {
            if (lastUnlockStage.dirty && LPCommon.isClearData == false)
            {
                Debug.LogError(string.Format("set dirty var lastUnlockStage from {0} to {1}", lastUnlockStage.key, res.nLastUnlockStage));
            }
            lastUnlockStage.key = res.nLastUnlockStage;
            lastUnlockStage.dirty = false;
            dataChanged = true;
        }
        Logger.Log("==========3==========");
        if (isStageDirty())
            Debug.LogError("set level play info but stage is drity");

        // The whole level map is discarded, dirty stages included (after the error above), then
        // rebuilt. Since the map is empty, every setStageInfo call takes its create branch.
        mapStage.Clear();
        dataChanged = true;

        foreach (var levelPlayInfo in res.levelPlayInfo.Values)
        {
            // Scores are not carried in levelPlayInfo and are reset to 0. For example, an entry
            // with nLevel 3 and nMedals 2 becomes level 3, medal 2, score 0, clean.
            setStageInfo(levelPlayInfo.nLevel, levelPlayInfo.nMedals, 0);
        }
        Logger.Log("==========4==========");
    }

    public Dictionary<short, LEVEL_PLAYINFO> getLevelPlayInfo()
    {
        // Builds a new dictionary from the level map, with medals only. Level is cast to short and
        // medal to byte; in the default unchecked context only the low bits survive, so medal 256
        // becomes 0.
        var levelPlayInfo = new Dictionary<short, LEVEL_PLAYINFO>();

        foreach (var stage in mapStage.Values)
        {
            var info = new LEVEL_PLAYINFO();
            info.nLevel = (short)stage.level;
            info.nMedals = (byte)stage.medal;
            //history内不记录各关的分数
            levelPlayInfo.Add(info.nLevel, info);
        }

        return levelPlayInfo;
    }

    public void setStageOpen(RES_StageOpen res)
    {
        // Updates only the unlocked stage; an overwritten dirty value is logged regardless of
        // isClearData.
        if (lastUnlockStage.key != res.nUnlockStage)
        {
            if (lastUnlockStage.dirty)
            {
                Debug.LogError(string.Format("set dirty var lastUnlockStage from {0} to {1}", lastUnlockStage.key, res.nUnlockStage));
            }
            lastUnlockStage.key = res.nUnlockStage;
            lastUnlockStage.dirty = false;
            dataChanged = true;
        }
    }

    /// <summary>
    /// These three change* methods are the local edit path for the position values: they set the
    /// key, mark it dirty and set both dataChanged and _dataDirty, but only when the key actually
    /// changes.
    /// </summary>
    public void changeCurrentStage(int stage)
    {
        if (currentStage.key != stage)
        {
            currentStage.key = stage;

            currentStage.dirty = true;
            dataChanged = true;
            _dataDirty = true;
        }
    }

    public void changeCurrentLevel(int level)
    {
        if (currentLevel.key != level)
        {
            currentLevel.key = level;

            currentLevel.dirty = true;
            dataChanged = true;
            _dataDirty = true;
        }
    }

    public void changeLastUnlockStage(int stage)
    {
        if (lastUnlockStage.key != stage)
        {
            lastUnlockStage.key = stage;

            lastUnlockStage.dirty = true;
            dataChanged = true;
            _dataDirty = true;
        }
    }

    public int getCurrentStage()
    {
        return currentStage.key;
    }

    public int getCurrentLevel()
    {
        return currentLevel.key;
    }

    public int getLastUnlockStage()
    {
        return lastUnlockStage.key;
    }

    public void setUserInvenMap(Dictionary<CommonRewardType, USER_ITEM> lstUserItem)
    {
        // Logs if any item is dirty before the overwrite. Each incoming item then goes through
        // setInvenItemCount, which drops pending deltas. Items already stored but absent from
        // lstUserItem are kept, unlike setStageLobbyInfo, which clears its map.
        if(isInvenDirty() && LPCommon.isClearData == false)
            Debug.LogError("set user item list but asset is drity");
        foreach (var item in lstUserItem.Values)
        {
            // nRemainCount is a uint cast to int; values above int.MaxValue wrap to negative in
            // the default unchecked context.
            setInvenItemCount(item.nItemType, (int)item.nRemainCount);
        }
    }

    public Dictionary<CommonRewardType, USER_ITEM> getUserInvenMap()
    {
        var lstUserItem = new Dictionary<CommonRewardType, USER_ITEM>();
        foreach (var asset in mapInven.Values)
        {
            // Closed-system entries are left out of the result. The count is cast to uint, so a
            // negative local count such as -1 becomes 4294967295 in the default unchecked context.
            if (asset.type == CommonRewardType.CRT_SYSTEM_CLOSED)
                continue;

            var item = new USER_ITEM();
            item.nItemType = asset.type;
            item.nRemainCount = (uint)asset.count;

            lstUserItem.Add(asset.type, item);
        }

        return lstUserItem;
    }

    /// <summary>
    /// Returns a new dictionary holding the same UserAsset objects, keyed by each asset's own type.
    /// Later edits or clearDirtyFlag also change what a caller holds.
    /// </summary>
    public Dictionary<CommonRewardType, UserAsset> getDirtyAssets()
    {
        var dirtyAssets = new Dictionary<CommonRewardType, UserAsset>();
        foreach (var asset in mapAsset.Values)
        {
            if (asset.dirty)
                dirtyAssets.Add(asset.type, asset);
        }
        return dirtyAssets;
    }

    public Dictionary<CommonRewardType, UserAsset> getDirtyInvenItems()
    {
        var dirtyItems = new Dictionary<CommonRewardType, UserAsset>();
        foreach (var item in mapInven.Values)
        {
            if (item.dirty)
                dirtyItems.Add(item.type, item);
        }
        return dirtyItems;
    }

    /// <summary>
    /// Keyed by stage.level rather than by the map key. The two match for entries added through
    /// setStageInfo and changeStage, which use the same number for both.
    /// </summary>
    public Dictionary<int, UserStage> getDirtyStages()
    {
        var dirtyStages = new Dictionary<int, UserStage>();
        foreach (var stage in mapStage.Values)
        {
            if (stage.dirty)
                dirtyStages.Add(stage.level, stage);
        }
        return dirtyStages;
    }

    public bool getIsAllResDownloaded()
    {
        return _isAllResDownloaded;
    }

    public void setIsAllResDownloaded(bool value)
    {
        // dataChanged is set only when the flag actually flips.
        if (_isAllResDownloaded != value)
        {
            _isAllResDownloaded = value;
            dataChanged = true;
        }
    }

    public bool getIsGoodGuy()
    {
        return _isGoodGuy;
    }

    public void setIsGoodGuy(bool value)
    {
        // Unlike the other setters, this sets dataChanged even when the value is unchanged.
        _isGoodGuy = value;
        dataChanged = true;
    }

    public Dictionary<short, List<byte>> getBonusLevelRewardMap()
    {
        Dictionary<short, List<byte>> map = new Dictionary<short, List<byte>>();
        foreach (var pair in bonusLevelRewardMap)
        {
            // The returned dictionary is new, but each List<byte> is the stored instance, so
            // changing a list changes the saved data without setting dataChanged.
            map.Add(pair.Key, pair.Value.value);
        }

        return map;

    }

    public void setBonusLevelRewardMap(Dictionary<short, List<byte>> value)
    {
        // Merges by key: existing keys get the caller's list reference and new keys get a new
        // wrapper. Keys absent from value are never removed. dataChanged is set even when value is
        // empty.
        foreach (var pair in value)
        {
            if (!bonusLevelRewardMap.ContainsKey(pair.Key))
            {
                var vlaue = new BonusLevelReward();
                vlaue.value = pair.Value;
                bonusLevelRewardMap.Add(pair.Key, vlaue);
            }
            else
            {
                bonusLevelRewardMap[pair.Key].value = pair.Value;
            }
        }

        dataChanged = true;
    }

    public Dictionary<short, List<byte>> getBonusLevelRewardStatusMap()
    {
        // Same shape as getBonusLevelRewardMap: a new dictionary whose lists are the stored
        // instances.
        Dictionary<short, List<byte>> map = new Dictionary<short, List<byte>>();
        foreach (var pair in bonusLevelRewardStatusMap)
        {
            map.Add(pair.Key, pair.Value.value);
        }

        return map;

    }
/// <summary>
/// Same merge rules as setBonusLevelRewardMap, applied to the status map: keys are added or
/// replaced, never removed, and the caller's lists are stored by reference.
/// </summary>
public void setBonusLevelRewardStatusMap(Dictionary<short, List<byte>> value)
    {
        foreach (var pair in value)
        {
            if (!bonusLevelRewardStatusMap.ContainsKey(pair.Key))
            {
                var vlaue = new BonusLEvelRewardStatus();
                vlaue.value = pair.Value;
                bonusLevelRewardStatusMap.Add(pair.Key, vlaue);
            }
            else
            {
                bonusLevelRewardStatusMap[pair.Key].value = pair.Value;
            }
        }

        dataChanged = true;
    }
}
