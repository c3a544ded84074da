/*
 * Four message classes use the same binary format as the other message classes: a REQ_/RES_ pair
 * for starting a level and a REQ_/RES_ pair for a level-clear reward list. Besides plain numbers
 * they carry variable-length data: enum lists stored as shorts behind a one-byte count, a list of
 * objects that serialize themselves behind an int count, and a dictionary written as a four-byte
 * count followed by key/value pairs. In each class GetLength, Save and Load walk the fields in one
 * shared order, with the big-endian ID header present only while the sub-message flag is clear.
 * Load clears every collection before refilling it, so one instance can be read into again. A set
 * static XLua.DelegateBridge replaces each method body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;


/// <summary>
/// The body is levelId as a short, then equippedItemIdList as a one-byte count followed by one
/// short per CommonRewardType value.
/// </summary>
public sealed class REQ_V180_LevelStart : RENVIVIA.IMessage
{
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            // Same value as nMsgID and the hex literal below (254644618 is 0xF2D918A).
            return 254644618;
        }
    }

    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0xf2d918a);
            }
            // levelId is counted with the short helper, matching SaveShort in Save.
            num += Serializer.GetShortLength(this.levelId);
            // This single byte stands for the list count that Save writes with SaveByte.
            num++;
            using (List<CommonRewardType>.Enumerator enumerator = this.equippedItemIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CommonRewardType current = enumerator.Current;
                    // Each value is counted through the same short cast that Save uses; with three
                    // items the list adds one byte plus three short lengths.
                    short num2 = (short) current;
                    num += Serializer.GetShortLength(num2);
                }
            }
            return num;
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(0xf2d918a));
            }
            Serializer.SaveShort(stream, this.levelId);
            // The count is narrowed to one byte, so the list must hold at most 255 items for Load
            // to read back the number of shorts that follow; the loop below writes every item
            // regardless.
            Serializer.SaveByte(stream, (byte) this.equippedItemIdList.Count);
            using (List<CommonRewardType>.Enumerator enumerator = this.equippedItemIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CommonRewardType current = enumerator.Current;
                    // Enum values are written as shorts, so only values within the short range
                    // come back unchanged.
                    short num = (short) current;
                    Serializer.SaveShort(stream, num);
                }
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public const int nMsgID = 254644618;
    private bool bSubMessageFlag;
    [ElementProperty]
    public short levelId;
    [ElementProperty, ElementClassType(typeof(byte))]
    public List<CommonRewardType> equippedItemIdList;

    public REQ_V180_LevelStart()
    {
        // The list is created here so GetLength and Save can enumerate it without a null check and
        // Load can clear and refill it.
        this.equippedItemIdList = new List<CommonRewardType>();
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override void Load(BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (num != 0xf2d918a)
                {
                    throw new RENVIVIAException("REQ_V180_LevelStart.Load() - Invalid message identifier");
                }
            }
            this.levelId = Serializer.LoadShort(stream);
            // Clearing first keeps entries from an earlier Load, or added by the caller, from
            // being mixed with the ones just read.
            this.equippedItemIdList.Clear();
            // A byte count limits the loop to 0..255 passes; a count of 0 leaves the list empty.
            int num2 = Serializer.LoadByte(stream);
            for (int i = 0; i < num2; i++)
            {
                // Each short is cast back to the enum with no range check, so a number
                // CommonRewardType does not name is still stored.
                CommonRewardType type = (CommonRewardType) Serializer.LoadShort(stream);
                this.equippedItemIdList.Add(type);
            }
        }
    }

    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}

/// <summary>
/// The body is resultCode, txId, levelId, turnCount, failCount, goldenTimeBonus, itemTypeId,
/// equippedItemIdList, showActivity and the itemLimit list, in that order for counting, writing and
/// reading.
/// </summary>
public sealed class RES_V180_LevelStart : RENVIVIA.IMessage
{
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            // Same value as nMsgID and the hex literal below (46954074 is 0x2CC765A).
            return 46954074;
        }
    }

    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0x2cc765a);
            }
            num += Serializer.GetIntLength(this.resultCode);
            num += Serializer.GetLongLength(this.txId);
            num += Serializer.GetShortLength(this.levelId);
            // turnCount and failCount are uints, counted with the unsigned helper to match
            // SaveUInt.
            num += Serializer.GetUIntLength(this.turnCount);
            num += Serializer.GetUIntLength(this.failCount);
            num += Serializer.GetFloatLength(this.goldenTimeBonus);
            // itemTypeId is counted through the same short cast Save applies to it.
            num += Serializer.GetShortLength((short) this.itemTypeId);
            // One byte for the equippedItemIdList count, as in the request.
            num++;
            using (List<CommonRewardType>.Enumerator enumerator = this.equippedItemIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CommonRewardType current = enumerator.Current;
                    short num2 = (short) current;
                    num += Serializer.GetShortLength(num2);
                }
            }
            num += Serializer.GetIntLength(this.showActivity);
            // Unlike the equipped list, itemLimit's count is sized as an int, because Save writes
            // it with SaveInt.
            num += Serializer.GetIntLength(this.itemLimit.Count);
            for (int num3 = 0; num3 < this.itemLimit.Count; num3++)
            {
                // Each element reports its own length, so this total is right only while
                // MapExtraItemLimit.GetLength agrees with what its Save writes.
                num += this.itemLimit[num3].GetLength();
            }
            return num;
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(0x2cc765a));
            }
            // Write order must stay in step with Load and GetLength; a field moved in one of them
            // shifts every later field for the reader.
            Serializer.SaveInt(stream, this.resultCode);
            Serializer.SaveLong(stream, this.txId);
            Serializer.SaveShort(stream, this.levelId);
            Serializer.SaveUInt(stream, this.turnCount);
            Serializer.SaveUInt(stream, this.failCount);
            Serializer.SaveFloat(stream, this.goldenTimeBonus);
            // The enum is written as a short, like the list entries after it.
            Serializer.SaveShort(stream, (short) this.itemTypeId);
            // The equipped list's count is cut to one byte here too, so more than 255 entries
            // would not read back with the same count.
            Serializer.SaveByte(stream, (byte) this.equippedItemIdList.Count);
            using (List<CommonRewardType>.Enumerator enumerator = this.equippedItemIdList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CommonRewardType current = enumerator.Current;
                    short num2 = (short) current;
                    Serializer.SaveShort(stream, num2);
                }
            }
            Serializer.SaveInt(stream, this.showActivity);
            // itemLimit's count goes out through SaveInt, and each element then writes itself with
            // its own Save rather than through Serializer.SaveMessage.
            Serializer.SaveInt(stream, this.itemLimit.Count);
            for (int num = 0; num < this.itemLimit.Count; num++)
            {
                this.itemLimit[num].Save(stream);
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public const int nMsgID = 46954074;
    private bool bSubMessageFlag;
    [ElementProperty]
    public int resultCode;
    [ElementProperty]
    public long txId;
    /// <summary>
    /// The Order values 2 through 9 follow the declaration order, which is also the order the
    /// fields have on the wire.
    /// </summary>
    [ElementProperty(Order=2 )]
    public short levelId;
    [ElementProperty(Order=3 )]
    public uint turnCount;
    [ElementProperty(Order=4 )]
    public uint failCount;
    [ElementProperty(Order=5 )]
    public float goldenTimeBonus;
    [ElementProperty(Order=6 )]
    public CommonRewardType itemTypeId;
    [ElementProperty(Order=7 ), ElementClassType(typeof(byte))]
    public List<CommonRewardType> equippedItemIdList;
    [ElementProperty(Order=8 )]
    public int showActivity;
    /// <summary>
    /// Created empty by the constructor; Load fills it with a fresh MapExtraItemLimit per entry.
    /// </summary>
    [ElementProperty(Order=9 ), ElementClassType(typeof(MapExtraItemLimit))]
    public List<MapExtraItemLimit> itemLimit;

    public RES_V180_LevelStart()
    {
        // Both lists are created before the constructor bridge runs, so neither is null when the
        // counting and writing loops reach them.
        this.equippedItemIdList = new List<CommonRewardType>();
        this.itemLimit = new List<MapExtraItemLimit>();
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override void Load(BinaryReader stream)
    {
        // One counter serves both read loops below.
        int num;
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                int num3 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (num3 != 0x2cc765a)
                {
                    throw new RENVIVIAException("RES_V180_LevelStart.Load() - Invalid message identifier");
                }
            }
            // Fields are read back in exactly the order Save wrote them, starting with resultCode.
            this.resultCode = Serializer.LoadInt(stream);
            this.txId = Serializer.LoadLong(stream);
            this.levelId = Serializer.LoadShort(stream);
            this.turnCount = Serializer.LoadUInt(stream);
            this.failCount = Serializer.LoadUInt(stream);
            this.goldenTimeBonus = Serializer.LoadFloat(stream);
            // The short is turned back into the enum without a range check.
            this.itemTypeId = (CommonRewardType) Serializer.LoadShort(stream);
            this.equippedItemIdList.Clear();
            // One-byte count, so at most 255 equipped entries are read.
            byte num2 = Serializer.LoadByte(stream);
            for (num = 0; num < num2; num++)
            {
                CommonRewardType type = (CommonRewardType) Serializer.LoadShort(stream);
                this.equippedItemIdList.Add(type);
            }
            this.showActivity = Serializer.LoadInt(stream);
            // The count is read as an int; zero or a negative value leaves itemLimit empty,
            // because the loop condition fails at once.
            int num4 = Serializer.LoadInt(stream);
            this.itemLimit.Clear();
            for (num = 0; num < num4; num++)
            {
                // A new object per entry, so list items never share state and each one reads its
                // own bytes from the stream.
                MapExtraItemLimit item = new MapExtraItemLimit();
                item.Load(stream);
                this.itemLimit.Add(item);
            }
        }
    }

    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}

/// <summary>
/// The body is a single long, userNo, after the optional header.
/// </summary>
public sealed class REQ_LevelClearRewardList : RENVIVIA.IMessage
{
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            // Same value as nMsgID and the hex literal below (150310618 is 0x8F58EDA).
            return 150310618;
        }
    }

    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0x8f58eda);
            }
            // With the flag set, the length is only userNo's.
            return (num + Serializer.GetLongLength(this.userNo));
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(0x8f58eda));
            }
            Serializer.SaveLong(stream, this.userNo);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public const int nMsgID = 150310618;
    private bool bSubMessageFlag;
    [ElementProperty]
    public long userNo;

    public REQ_LevelClearRewardList()
    {
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override void Load(BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A foreign header throws before userNo is read, leaving its earlier value.
                if (num != 0x8f58eda)
                {
                    throw new RENVIVIAException("REQ_LevelClearRewardList.Load() - Invalid message identifier");
                }
            }
            this.userNo = Serializer.LoadLong(stream);
        }
    }

    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}

/// <summary>
/// The body is levelClearRewardMap, written as a four-byte entry count followed by a uint key and a
/// nested LEVEL_CLEAR_REWARD_INFO message per entry.
/// </summary>
public sealed class RES_LevelClearRewardList : RENVIVIA.IMessage
{
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            // Same value as nMsgID and the hex literal below (211508154 is 0xC9B5BBA).
            return 211508154;
        }
    }

    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0xc9b5bba);
            }
            // A fixed 4 for the entry count, because Save writes that count with
            // BinaryWriter.Write(int), which always takes four bytes, rather than through
            // Serializer.
            num += 4;
            using (Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>.Enumerator enumerator = this.levelClearRewardMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<uint, LEVEL_CLEAR_REWARD_INFO> pair = enumerator.Current;
                    // Each entry adds its key's length and its nested message's length; an empty
                    // map yields only the header plus the 4-byte count.
                    num += Serializer.GetUIntLength(pair.Key);
                    num += Serializer.GetMessageLength(pair.Value);
                }
            }
            return num;
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(0xc9b5bba));
            }
            // The count is written big-endian like the header, and Load reverses it with
            // NetworkToHostOrder. Entries follow in the dictionary's enumeration order, which the
            // reader does not depend on because it rebuilds a map keyed by each uint.
            stream.Write(IPAddress.HostToNetworkOrder(this.levelClearRewardMap.Count));
            using (Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>.Enumerator enumerator = this.levelClearRewardMap.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<uint, LEVEL_CLEAR_REWARD_INFO> current = enumerator.Current;
                    uint num = current.Key;
                    LEVEL_CLEAR_REWARD_INFO info = current.Value;
                    Serializer.SaveUInt(stream, num);
                    // Each value is written as a nested message right after its key, the same
                    // pairing Load expects.
                    Serializer.SaveMessage(stream, info);
                }
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public const int nMsgID = 211508154;
    private bool bSubMessageFlag;
    [ElementProperty, ElementClassType(typeof(LEVEL_CLEAR_REWARD_INFO)), MapTypeKey(typeof(uint))]
    public Dictionary<uint, LEVEL_CLEAR_REWARD_INFO> levelClearRewardMap;

    public RES_LevelClearRewardList()
    {
        // Created here so the map is never null when GetLength, Save or Load walks it.
        this.levelClearRewardMap = new Dictionary<uint, LEVEL_CLEAR_REWARD_INFO>();
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override void Load(BinaryReader stream)
    {
        int num;
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                int num4 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (num4 != 0xc9b5bba)
                {
                    throw new RENVIVIAException("RES_LevelClearRewardList.Load() - Invalid message identifier");
                }
            }
            // Cleared before reading so old entries do not survive into the new map.
            this.levelClearRewardMap.Clear();
            // Read without Serializer, mirroring Save; a zero or negative count leaves the map
            // empty.
            int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (num = 0; num < num2; num++)
            {
                uint key = Serializer.LoadUInt(stream);
                // A fresh object per entry, filled in place by LoadMessage.
                LEVEL_CLEAR_REWARD_INFO value = new LEVEL_CLEAR_REWARD_INFO();
                Serializer.LoadMessage(stream, value);
                // Dictionary.Add throws ArgumentException on a key that is already present, so a
                // stream with a repeated key stops Load midway, with the earlier entries already
                // in the map.
                this.levelClearRewardMap.Add(key, value);
            }
        }
    }

    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}
