/*
 * Defines binary wire messages that can each measure, write and read themselves on a BinaryWriter
 * and BinaryReader. Every class follows one pattern: unless its sub-message flag is set, a
 * four-byte message ID goes first in network (big-endian) byte order, then each field in
 * declaration order through RENVIVIA.Translator.Serializer. GetLength adds up the same pieces Save
 * writes, and Load reads them back in the same order, so these three methods must change together.
 * Load rejects a header ID that differs from the class constant, and the flag must match on writer
 * and reader for the byte positions to line up.
 */
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using XLua;

/// <summary>
/// XLua's Hotfix attribute marks the class for hotfix injection, so its methods can be replaced
/// from Lua at run time; every message class here carries it.
/// </summary>
[Hotfix]
public sealed class RES_V240_MinimonGatchaRoulette : RENVIVIA.IMessage
{
    /// <summary>
    /// Written as the header of a standalone message and compared by Load; changing it makes this
    /// side reject peers that still use the old value, and makes them reject this side.
    /// </summary>
    public const int nMsgID = 43132858;
    /// <summary>
    /// When true, GetLength, Save and Load all leave out the ID header, as when the message is
    /// embedded in another one; it starts false and only SetSubMessageFlag changes it.
    /// </summary>
    private bool bSubMessageFlag = false;
    public int resultCode; //1
    /// <summary>
    /// Built in the constructor so GetLength, Save and Load can use it without a null check;
    /// assigning null makes those methods throw NullReferenceException at the foreach, Count or
    /// Clear call.
    /// </summary>
    public List<int> minimonIdList; //2
    public uint currentRuby; //3
    public uint currentCoin; //4
    public uint remainRubyDoubleChance; //5
    public uint remainCoinDoubleChance; //6
    public RES_V240_MinimonGatchaRoulette()
    {
        minimonIdList = new List<int>();
    }
    public override int GetID()
    {
        return nMsgID;
    }
    /// <summary>
    /// Returns the number of bytes Save would write for the current field values and flag, adding
    /// one term per field in the same order as Save.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(resultCode);
        // The count is written with BinaryWriter.Write(int), which always emits four bytes, rather
        // than through Serializer, so this constant matches it; an empty list still costs these
        // four bytes and nothing more.
        nLength += 4; // add the number of elements
        foreach (int item in minimonIdList)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(item);
        }
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(currentRuby);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(currentCoin);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(remainRubyDoubleChance);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(remainCoinDoubleChance);
        return nLength;
    }
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder swaps to big-endian on little-endian hosts, so the ID bytes are
            // the same on every platform; Load undoes it with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, resultCode);
        // The element count goes before the items so Load knows how many to read; it must stay in
        // step with the items the loop below writes.
        stream.Write(IPAddress.HostToNetworkOrder(minimonIdList.Count));
        foreach (int item in minimonIdList)
        {
            RENVIVIA.Translator.Serializer.SaveInt(stream, item);
        }
        RENVIVIA.Translator.Serializer.SaveUInt(stream, currentRuby);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, currentCoin);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, remainRubyDoubleChance);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, remainCoinDoubleChance);
    }
    /// <summary>
    /// Overwrites every field from the stream in Save's order; the stream must be positioned at the
    /// ID header, or at the first field when the sub-message flag is set.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Reading the header consumes four bytes even when the check then fails; a stream with
            // fewer than four bytes left makes ReadInt32 throw EndOfStreamException instead.
            int nMsgGot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgGot != nMsgID)
            {
                throw new RENVIVIAException("RES_V240_MinimonGatchaRoulette.Load() - Invalid message identifier");
            }
        }
        resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        // Clearing first lets the same instance be loaded again without keeping ids from an
        // earlier message.
        minimonIdList.Clear();
        int nMinimonIdListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A negative count from the wire makes this loop run zero times and leaves the list empty;
        // a count larger than the data left makes a read throw partway through, after some ids
        // were already added.
        for (int i = 0; i < nMinimonIdListLength; i++)
        {
            int item;
            item = RENVIVIA.Translator.Serializer.LoadInt(stream);
            minimonIdList.Add(item);
        }
        currentRuby = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        currentCoin = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        remainRubyDoubleChance = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        remainCoinDoubleChance = RENVIVIA.Translator.Serializer.LoadUInt(stream);
    }
    /// <summary>
    /// Must be called before GetLength, Save or Load for the flag to affect them; the writer and
    /// the reader of one message need the same setting, or the reader takes the header for the
    /// first field, or the first field for the header.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} //RES_V240_MinimonGatchaRoulette

/// <summary>
/// Carries three unsigned values and no list, so its length depends only on Serializer's per-field
/// sizes plus the optional header.
/// </summary>
[Hotfix]
public sealed class RES_NPCOvertakeNotify : RENVIVIA.IMessage
{
    public const int nMsgID = 239090538;
    private bool bSubMessageFlag = false;
    public uint npcId; //1
    public uint rewardType; //2
    public uint rewardAmount; //3
    public RES_NPCOvertakeNotify()
    {
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(npcId);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(rewardType);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(rewardAmount);
        return nLength;
    }
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveUInt(stream, npcId);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, rewardType);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, rewardAmount);
    }
    /// <summary>
    /// If the ID check throws, no field of the instance has changed yet, since every assignment
    /// comes after it.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgGot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgGot != nMsgID)
            {
                throw new RENVIVIAException("RES_NPCOvertakeNotify.Load() - Invalid message identifier");
            }
        }
        // Fields are read in the order they were declared and written; swapping two Load lines of
        // the same type would not fail, but would put values into the wrong fields.
        npcId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        rewardType = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        rewardAmount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} //RES_NPCOvertakeNotify
/// <summary>
/// Unlike the response classes, this one has no list or nested message; after the optional header
/// its layout is an int, a long, two uints and two booleans.
/// </summary>
[Hotfix]
public sealed class REQ_V250_MinimonGatchaRoulette : RENVIVIA.IMessage
{
    public const int nMsgID = 38013834;
    private bool bSubMessageFlag = false;
    public int payType; //1
    public long mailSeq; //2
    public uint rubyPrice; //3
    public uint coinPrice; //4
    public bool rubyDoubleChance; //5
    public bool coinDoubleChance; //6
    public REQ_V250_MinimonGatchaRoulette()
    {
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(payType);
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(mailSeq);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(rubyPrice);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(coinPrice);
        // Booleans are measured through Serializer too, so their size on the wire comes from
        // Serializer's own encoding.
        nLength += RENVIVIA.Translator.Serializer.GetBooleanLength(rubyDoubleChance);
        nLength += RENVIVIA.Translator.Serializer.GetBooleanLength(coinDoubleChance);
        return nLength;
    }
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, payType);
        RENVIVIA.Translator.Serializer.SaveLong(stream, mailSeq);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, rubyPrice);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, coinPrice);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, rubyDoubleChance);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, coinDoubleChance);
    }
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgGot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgGot != nMsgID)
            {
                throw new RENVIVIAException("REQ_V250_MinimonGatchaRoulette.Load() - Invalid message identifier");
            }
        }
        payType = RENVIVIA.Translator.Serializer.LoadInt(stream);
        mailSeq = RENVIVIA.Translator.Serializer.LoadLong(stream);
        rubyPrice = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        coinPrice = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        rubyDoubleChance = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        coinDoubleChance = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} //REQ_V250_MinimonGatchaRoulette
/// <summary>
/// Lays out the same six fields as RES_V240_MinimonGatchaRoulette in the same order, then appends
/// usedCouponType; only the differing message IDs keep one from being read as the other.
/// </summary>
[Hotfix]
public sealed class RES_V250_MinimonGatchaRoulette : RENVIVIA.IMessage
{
    public const int nMsgID = 139804202;
    private bool bSubMessageFlag = false;
    public int resultCode; //1
    public List<int> minimonIdList; //2
    public uint currentRuby; //3
    public uint currentCoin; //4
    public uint remainRubyDoubleChance; //5
    public uint remainCoinDoubleChance; //6
    public int usedCouponType; //7
    public RES_V250_MinimonGatchaRoulette()
    {
        minimonIdList = new List<int>();
    }
    public override int GetID()
    {
        return nMsgID;
    }
    /// <summary>
    /// Same sum as the V240 response plus one int term at the end, matching the extra field Save
    /// writes last.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(resultCode);
        nLength += 4; // add the number of elements
        foreach (int item in minimonIdList)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(item);
        }
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(currentRuby);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(currentCoin);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(remainRubyDoubleChance);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(remainCoinDoubleChance);
        // Measured last because Save writes it last; adding further fields means extending
        // GetLength, Save and Load at the same position.
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(usedCouponType);
        return nLength;
    }
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, resultCode);
        stream.Write(IPAddress.HostToNetworkOrder(minimonIdList.Count));
        foreach (int item in minimonIdList)
        {
            RENVIVIA.Translator.Serializer.SaveInt(stream, item);
        }
        RENVIVIA.Translator.Serializer.SaveUInt(stream, currentRuby);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, currentCoin);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, remainRubyDoubleChance);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, remainCoinDoubleChance);
        RENVIVIA.Translator.Serializer.SaveInt(stream, usedCouponType);
    }
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgGot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgGot != nMsgID)
            {
                throw new RENVIVIAException("RES_V250_MinimonGatchaRoulette.Load() - Invalid message identifier");
            }
        }
        resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        minimonIdList.Clear();
        // The count is read with ReadInt32 and NetworkToHostOrder, not through Serializer, to
        // mirror how Save wrote it.
        int nMinimonIdListLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nMinimonIdListLength; i++)
        {
            int item;
            item = RENVIVIA.Translator.Serializer.LoadInt(stream);
            minimonIdList.Add(item);
        }
        currentRuby = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        currentCoin = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        remainRubyDoubleChance = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        remainCoinDoubleChance = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        // Read after the four uints, matching its position at the end of Save.
        usedCouponType = RENVIVIA.Translator.Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} //RES_V250_MinimonGatchaRoulette
/// <summary>
/// A short request of two unsigned fields; its length is the optional header plus their two
/// Serializer sizes.
/// </summary>
[Hotfix]
public sealed class REQ_V250_UseItem : RENVIVIA.IMessage
{
    public const int nMsgID = 8009946;
    private bool bSubMessageFlag = false;
    public uint itemId; //1
    public uint count; //2
    public REQ_V250_UseItem()
    {
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(itemId);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(count);
        return nLength;
    }
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveUInt(stream, itemId);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, count);
    }
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgGot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgGot != nMsgID)
            {
                throw new RENVIVIAException("REQ_V250_UseItem.Load() - Invalid message identifier");
            }
        }
        itemId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        count = RENVIVIA.Translator.Serializer.LoadUInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} //REQ_V250_UseItem
[Hotfix]
public sealed class RES_V250_UseItem : RENVIVIA.IMessage
{
    public const int nMsgID = 230501018;
    private bool bSubMessageFlag = false;
    public int resultCode; //1
    public int usedItemId; //2
    /// <summary>
    /// Created in the constructor because Load hands this existing instance to LoadMessage and
    /// assigns no result, so the object must exist before Load runs.
    /// </summary>
    public RENVIVIAFixedReward boxOpenReward; //3
    public RES_V250_UseItem()
    {
        boxOpenReward = new RENVIVIAFixedReward();
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(resultCode);
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(usedItemId);
        // The size of the nested message comes from GetMessageLength rather than a fixed number,
        // so any change to RENVIVIAFixedReward's layout changes this message's length too.
        nLength += RENVIVIA.Translator.Serializer.GetMessageLength(boxOpenReward);
        return nLength;
    }
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, resultCode);
        RENVIVIA.Translator.Serializer.SaveInt(stream, usedItemId);
        // The reward is written after the two ints, and LoadMessage in Load reads it at the same
        // point.
        RENVIVIA.Translator.Serializer.SaveMessage(stream, boxOpenReward);
    }
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgGot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgGot != nMsgID)
            {
                throw new RENVIVIAException("RES_V250_UseItem.Load() - Invalid message identifier");
            }
        }
        resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        usedItemId = RENVIVIA.Translator.Serializer.LoadInt(stream);
        RENVIVIA.Translator.Serializer.LoadMessage(stream, boxOpenReward);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} //RES_V250_UseItem
/// <summary>
/// Holds a single long; with the flag unset, the wire form is the four-byte ID followed by userNo
/// as Serializer writes it.
/// </summary>
[Hotfix]
public sealed class REQ_ShopPackages : RENVIVIA.IMessage
{
    public const int nMsgID = 10530;
    private bool bSubMessageFlag = false;
    public long userNo; //1
    public REQ_ShopPackages()
    {
    }
    public override int GetID()
    {
        return nMsgID;
    }
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(userNo);
        return nLength;
    }
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
    }
    /// <summary>
    /// As in the other classes, a mismatched ID throws RENVIVIAException before userNo is read, so
    /// userNo keeps its previous value.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgGot = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgGot != nMsgID)
            {
                throw new RENVIVIAException("REQ_ShopPackages.Load() - Invalid message identifier");
            }
        }
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} //REQ_ShopPackages
