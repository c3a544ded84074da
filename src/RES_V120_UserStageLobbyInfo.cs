/// <summary>
/// Response message 171851402. After the optional identifier, the body holds two ushorts, then
/// three ushort-keyed dictionaries of nested messages with the money info between the second and
/// third. Next comes a needUpdate flag that gates two strings, and then a byte-counted list of
/// FunctionBean entries. Save writes each part in that order, Load reads it back in the same order,
/// and GetLength must add up exactly what Save writes. The dictionaries and the list are created
/// with the object and cleared by Load, and oUserMoneyInfo is loaded in place.
/// </summary>
public sealed class RES_V120_UserStageLobbyInfo : RENVIVIA.IMessage
{

    public const int nMsgID = 171851402;

    private bool bSubMessageFlag;

    public ushort nCurrentStage;

    public ushort nCurrentLevel;

    public ushort nLastUnlockStage;

    /// <summary>
    /// Each entry is written as a ushort key followed by the nested LEVEL_PLAYINFO, with the count
    /// first as a 4-byte big-endian int.
    /// </summary>
    public System.Collections.Generic.Dictionary<ushort ,LEVEL_PLAYINFO> levelPlayInfo = new System.Collections.Generic.Dictionary<ushort ,LEVEL_PLAYINFO>();

    public System.Collections.Generic.Dictionary<ushort ,FRIENDS_LEVEL_PLAYINFO> friendsLevelPlayInfo = new System.Collections.Generic.Dictionary<ushort ,FRIENDS_LEVEL_PLAYINFO>();
    /// <summary>
    /// Created once with the object; Load fills this same instance rather than replacing it.
    /// </summary>
    public USER_MONEYINFO oUserMoneyInfo = new USER_MONEYINFO();

    public System.Collections.Generic.Dictionary<ushort, FRIENDS_PLAYINFO> friendsLevelList = new System.Collections.Generic.Dictionary<ushort, FRIENDS_PLAYINFO>();

    public bool needUpdate;

    /// <summary>
    /// Sent only while needUpdate is true; otherwise Load leaves both strings as they were.
    /// </summary>
    public string cdnVersion;
    public string cdnDesc;

    /// <summary>
    /// Its count is sent as one byte, so more than 255 entries wrap; for example, 256 becomes 0.
    /// </summary>
    public System.Collections.Generic.List<FunctionBean> functionList = new System.Collections.Generic.List<FunctionBean>();

    public RES_V120_UserStageLobbyInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 171851402;
    }

    public override string GetName()
    {
        return "RES_V120_UserStageLobbyInfo";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(171851402);
        }
        num += RENVIVIA.Translator.Serializer.GetUShortLength(this.nCurrentLevel);
        num += RENVIVIA.Translator.Serializer.GetUShortLength(this.nLastUnlockStage);
        // Four bytes for the dictionary count, which Save writes with BinaryWriter.Write(int).
        num += 4;
        foreach (System.Collections.Generic.KeyValuePair<ushort ,LEVEL_PLAYINFO> keyValuePair in this.levelPlayInfo)
        {
            num += RENVIVIA.Translator.Serializer.GetUShortLength(keyValuePair.Key);
            num += RENVIVIA.Translator.Serializer.GetMessageLength(keyValuePair.Value);
        }
        num += 4;
        foreach (System.Collections.Generic.KeyValuePair<ushort ,FRIENDS_LEVEL_PLAYINFO> keyValuePair2 in this.friendsLevelPlayInfo)
        {
            num += RENVIVIA.Translator.Serializer.GetUShortLength(keyValuePair2.Key);
            num += RENVIVIA.Translator.Serializer.GetMessageLength(keyValuePair2.Value);
        }
        num += RENVIVIA.Translator.Serializer.GetMessageLength(this.oUserMoneyInfo);
        num += 4;
        foreach (var kvp in this.friendsLevelList)
        {
            num += RENVIVIA.Translator.Serializer.GetUShortLength(kvp.Key);
            num += RENVIVIA.Translator.Serializer.GetMessageLength(kvp.Value);
        }
        // cdnVersion and cdnDesc are counted only when needUpdate is true, as Save writes them.
        num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.needUpdate);
        if (this.needUpdate)
        {
            num += RENVIVIA.Translator.Serializer.GetStringLength(this.cdnVersion);
            num += RENVIVIA.Translator.Serializer.GetStringLength(this.cdnDesc);
        }
        // One byte for the functionList count that Save writes with SaveByte.
        num++;
        foreach (FunctionBean current in this.functionList)
        {
            num += current.GetLength();
        }
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(171851402));
        }
        RENVIVIA.Translator.Serializer.SaveUShort(stream, this.nCurrentLevel);
        RENVIVIA.Translator.Serializer.SaveUShort(stream, this.nLastUnlockStage);
        // HostToNetworkOrder makes the count big-endian, and Load reverses it with
        // NetworkToHostOrder before looping.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.levelPlayInfo.Count));
        // Entries go out in the dictionary's enumeration order, and Load adds them back in that
        // order.
        foreach (System.Collections.Generic.KeyValuePair<ushort ,LEVEL_PLAYINFO> keyValuePair in this.levelPlayInfo)
        {
            RENVIVIA.Translator.Serializer.SaveUShort(stream, keyValuePair.Key);
            RENVIVIA.Translator.Serializer.SaveMessage(stream, keyValuePair.Value);
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.friendsLevelPlayInfo.Count));
        foreach (System.Collections.Generic.KeyValuePair<ushort ,FRIENDS_LEVEL_PLAYINFO> keyValuePair2 in this.friendsLevelPlayInfo)
        {
            RENVIVIA.Translator.Serializer.SaveUShort(stream, keyValuePair2.Key);
            RENVIVIA.Translator.Serializer.SaveMessage(stream, keyValuePair2.Value);
        }
        // The money info sits between the second and third dictionaries; moving it would shift
        // every later field on the receiving side.
        RENVIVIA.Translator.Serializer.SaveMessage(stream, this.oUserMoneyInfo);
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.friendsLevelList.Count));
        foreach(var kvp in this.friendsLevelList)
        {
            Logger.LogError("friendsLevelList : ushort" + kvp.Key);
            RENVIVIA.Translator.Serializer.SaveUShort(stream, kvp.Key);
            RENVIVIA.Translator.Serializer.SaveMessage(stream, kvp.Value);
        }
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.needUpdate);
        bool flag2 = this.needUpdate;
        if (flag2)
        {
            RENVIVIA.Translator.Serializer.SaveString(stream, this.cdnVersion, "utf-8");
            RENVIVIA.Translator.Serializer.SaveString(stream, this.cdnDesc, "utf-8");
        }
        RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)this.functionList.Count);
        foreach (FunctionBean current in this.functionList)
        {
            current.Save(stream);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 171851402;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V120_UserStageLobbyInfo.Load() - Invalid message identifier");
            }
        }
        // Reads in the same order Save writes: current level first, then last unlocked stage.
        this.nCurrentLevel = RENVIVIA.Translator.Serializer.LoadUShort(stream);
        this.nLastUnlockStage = RENVIVIA.Translator.Serializer.LoadUShort(stream);
        // Clearing first means a reused instance holds only what this stream contains, not entries
        // from an earlier load.
        this.levelPlayInfo.Clear();
        int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            ushort key = RENVIVIA.Translator.Serializer.LoadUShort(stream);
            LEVEL_PLAYINFO lEVEL_PLAYINFO = new LEVEL_PLAYINFO();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, lEVEL_PLAYINFO);
            // Dictionary.Add throws ArgumentException if the stream repeats a key.
            this.levelPlayInfo.Add(key, lEVEL_PLAYINFO);
        }
        this.friendsLevelPlayInfo.Clear();
        // Same layout as the first dictionary: a big-endian 4-byte count, then that many key and
        // message pairs.
        int num3 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int j = 0; j < num3; j++)
        {
            ushort key2 = RENVIVIA.Translator.Serializer.LoadUShort(stream);
            FRIENDS_LEVEL_PLAYINFO fRIENDS_LEVEL_PLAYINFO = new FRIENDS_LEVEL_PLAYINFO();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, fRIENDS_LEVEL_PLAYINFO);
            this.friendsLevelPlayInfo.Add(key2, fRIENDS_LEVEL_PLAYINFO);
        }
        // Loads into the existing oUserMoneyInfo, so anyone holding a reference to it sees the new
        // values.
        RENVIVIA.Translator.Serializer.LoadMessage(stream, this.oUserMoneyInfo);
        this.friendsLevelList.Clear();
        int num4 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int k = 0; k < num4; k++)
        {
            ushort key3 = RENVIVIA.Translator.Serializer.LoadUShort(stream);
            FRIENDS_PLAYINFO fRIENDS_PLAYINFO = new FRIENDS_PLAYINFO();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, fRIENDS_PLAYINFO);
            this.friendsLevelList.Add(key3, fRIENDS_PLAYINFO);
        }
        this.needUpdate = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        bool flag3 = this.needUpdate;
        // When needUpdate is false, no strings are read and the next byte is the functionList
        // count.
        if (flag3)
        {
            this.cdnVersion = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
            this.cdnDesc = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        }
        this.functionList.Clear();
        // A byte count of 0 leaves functionList empty after the Clear above.
        byte b = RENVIVIA.Translator.Serializer.LoadByte(stream);
        for (int l = 0; l < (int)b; l++)
        {
            FunctionBean functionBean = new FunctionBean();
            // Each entry reads its own fields through FunctionBean.Load, which must consume
            // exactly what FunctionBean.Save wrote.
            functionBean.Load(stream);
            this.functionList.Add(functionBean);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
