/*
 * Twelve fields live in memory; LoadFromStream fills them from the file and SaveToStream writes
 * them back, both called through StorageBase. Loading reads name-tagged records in any order until
 * the stream ends, so a field with no record keeps its initial value and a record with an unknown
 * name is skipped. Every setter marks dataChanged, and only that lets a later SaveToFile write;
 * the getters hand out the stored objects themselves. Saving always writes all twelve records in
 * one fixed order.
 */
using System.Collections.Generic;
using System.IO;
using RENVIVIA.Translator;

/// <summary>
/// Local save shared by every user of the device (game_xxaxc.bin): the last user, the versions of
/// the client, CDN and scripts, and the game data the server sent last, so an offline login can
/// answer from it.
/// </summary>
public class StorageGame : StorageBase
{
    /// <summary>
    /// Initial values stay when the file lacks a record; strings and collections start empty, not
    /// null.
    /// </summary>
    long lastUserId;
    uint maxChapter;
    string cdnVersion = string.Empty;
    string luaScriptsVersion = string.Empty;
    string loginClientVersion = string.Empty;
    string sharePoolUrl = string.Empty;
    List<FunctionBean> functionList = new List<FunctionBean>();
    Dictionary<uint, LEVEL_CLEAR_REWARD_INFO> levelClearRewardMap = new Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>();
    Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST> stageOpenPriceMap = new Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST>();
    List<GameConstValue> constValues = new List<GameConstValue>();
    List<ItemGoodsData> itemGoodsData = new List<ItemGoodsData>();
    List<HeartGoodsData> heartGoodsData = new List<HeartGoodsData>();

    protected override void LoadFromStream(BinaryReader reader)
    {
        // Each pass consumes one whole record, name first, so the loop stops exactly at the end of
        // a well-formed file.
        while (reader.BaseStream.Position < reader.BaseStream.Length)
        {
            // Names must match SaveToStream's strings exactly; a name changed on one side makes
            // existing files skip that record.
            switch (Serializer.LoadString(reader))
            {
                case "lastUserId":
                    // The load type must mirror the save call for the same name, here LoadLong
                    // against SaveLong.
                    lastUserId = LoadSimple<long>(reader, Serializer.LoadLong);
                    break;
                case "maxChapter":
                    maxChapter = LoadSimple<uint>(reader, Serializer.LoadUInt);
                    break;
                case "cdnVersion":
                    cdnVersion = LoadSimple<string>(reader, Serializer.LoadString);
                    break;
                case "luaScriptsVersion":
                    luaScriptsVersion = LoadSimple<string>(reader, Serializer.LoadString);
                    break;
                case "loginClientVersion":
                    loginClientVersion = LoadSimple<string>(reader, Serializer.LoadString);
                    break;
                case "sharePoolUrl":
                    sharePoolUrl = LoadSimple<string>(reader, Serializer.LoadString);
                    break;
                case "functionList":
                    // A loaded list replaces the field's whole object rather than adding to it.
                    functionList = LoadList<FunctionBean>(reader);
                    break;
                case "levelClearRewardMap":
                    // Keys are read with LoadUInt to match SaveUInt in SaveToStream, as
                    // stageOpenPriceMap pairs LoadUShort with SaveUShort.
                    levelClearRewardMap = LoadDict<uint, LEVEL_CLEAR_REWARD_INFO>(reader, Serializer.LoadUInt);
                    break;
                case "stageOpenPriceMap":
                    stageOpenPriceMap = LoadDict<ushort, STAGE_OPEN_PRICEINFO_LIST>(reader, Serializer.LoadUShort);
                    break;
                case "constValues":
                    constValues = LoadList<GameConstValue>(reader);
                    break;
                case "itemGoodsData":
                    itemGoodsData = LoadList<ItemGoodsData>(reader);
                    break;
                case "heartGoodsData":
                    heartGoodsData = LoadList<HeartGoodsData>(reader);
                    break;
                default:
                    // Unknown names are skipped by their stored byte count, so a file with extra
                    // records still loads.
                    SkipData(reader);
                    break;
            }
        }
    }

    protected override void SaveToStream(BinaryWriter writer)
    {
        // Order does not matter to LoadFromStream, which matches by name; each call writes the
        // name, the byte count, then the data.
        SaveSimple(writer, "lastUserId", lastUserId, Serializer.SaveLong, Serializer.GetLongLength);
        SaveSimple(writer, "maxChapter", maxChapter, Serializer.SaveUInt, Serializer.GetUIntLength);
        SaveSimple(writer, "cdnVersion", cdnVersion, Serializer.SaveString, Serializer.GetStringLength);
        SaveSimple(writer, "luaScriptsVersion", luaScriptsVersion, Serializer.SaveString, Serializer.GetStringLength);
        SaveSimple(writer, "loginClientVersion", loginClientVersion, Serializer.SaveString, Serializer.GetStringLength);
        SaveSimple(writer, "sharePoolUrl", sharePoolUrl, Serializer.SaveString, Serializer.GetStringLength);
        SaveList(writer, "functionList", functionList);
        SaveDict(writer, "levelClearRewardMap", levelClearRewardMap, Serializer.SaveUInt, Serializer.GetUIntLength);
        SaveDict(writer, "stageOpenPriceMap", stageOpenPriceMap, Serializer.SaveUShort, Serializer.GetUShortLength);
        SaveList(writer, "constValues", constValues);
        SaveList(writer, "itemGoodsData", itemGoodsData);
        SaveList(writer, "heartGoodsData", heartGoodsData);
    }

    /// <summary>
    /// Getters return the stored object, so changing a returned list or dictionary does not set
    /// dataChanged and is saved only once some setter also runs.
    /// </summary>
    public long getLastUserId() { return lastUserId; }
    /// <summary>
    /// Every setter marks dataChanged, even when the value is unchanged.
    /// </summary>
    public void setLastUserId(long value) { lastUserId = value; dataChanged = true; }

    public uint getMaxChapter() { return maxChapter; }
    public void setMaxChapter(uint value) { maxChapter = value; dataChanged = true; }

    public string GetCDNVersion() { return cdnVersion; }
    /// <summary>
    /// Null is stored as an empty string, so the getter does not return null after a set.
    /// </summary>
    public void SetCDNVersion(string value) { cdnVersion = value ?? string.Empty; dataChanged = true; }

    public string GetLuaScriptsVersion() { return luaScriptsVersion; }
    public void SetLuaScriptsVersion(string value) { luaScriptsVersion = value ?? string.Empty; dataChanged = true; }

    public string GetLoginClientVersion() { return loginClientVersion; }
    public void SetLoginClientVersion(string value) { loginClientVersion = value ?? string.Empty; dataChanged = true; }

    public string GetSharePoolUrl() { return sharePoolUrl; }
    public void SetSharepoolUrl(string value) { sharePoolUrl = value ?? string.Empty; dataChanged = true; }

    public List<FunctionBean> GetFunctionList() { return functionList; }
    /// <summary>
    /// The given list is kept as it is, not copied; null becomes a new empty list.
    /// </summary>
    public void SetFunctionList(List<FunctionBean> value) { functionList = value ?? new List<FunctionBean>(); dataChanged = true; }

    public Dictionary<uint, LEVEL_CLEAR_REWARD_INFO> getLevelClearRewardMap() { return levelClearRewardMap; }
    public void setLevelClearRewardMap(Dictionary<uint, LEVEL_CLEAR_REWARD_INFO> value) { levelClearRewardMap = value ?? new Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>(); dataChanged = true; }

    public Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST> getStageOpenPriceMap() { return stageOpenPriceMap; }
    public void setStageOpenPriceMap(Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST> value) { stageOpenPriceMap = value ?? new Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST>(); dataChanged = true; }

    public List<GameConstValue> getConstValues() { return constValues; }
    public void setConstValues(List<GameConstValue> value) { constValues = value ?? new List<GameConstValue>(); dataChanged = true; }

    public List<ItemGoodsData> getItemGoodsData() { return itemGoodsData; }
    public void setItemGoodsData(List<ItemGoodsData> value) { itemGoodsData = value ?? new List<ItemGoodsData>(); dataChanged = true; }

    public List<HeartGoodsData> getHeartGoodsData() { return heartGoodsData; }
    public void setHeartGoodsData(List<HeartGoodsData> value) { heartGoodsData = value ?? new List<HeartGoodsData>(); dataChanged = true; }
}
