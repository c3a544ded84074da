/*
 * Defines wire messages for a goods shop: request and response pairs for listing goods and buying
 * them, each implementing RENVIVIA.IMessage. Every class keeps the same contract: GetLength
 * predicts the byte count, Save writes the fields in a fixed order, and Load reads them back in
 * that order. Unless the sub-message flag is set, Save puts the message ID in front as a
 * network-order Int32, and Load checks it and throws on a mismatch. Responses that carry lists
 * write a 4-byte element count and then each element through the shared Serializer, and rebuild
 * the list on load.
 */
using System;
using System.Collections.Generic;
using System.Net;

/// <summary>
/// Response carrying a list of HEARTGOODS; its body is only a signed 4-byte count followed by the
/// elements, with no other fields.
/// </summary>
public sealed class RES_GetHeartGoodsList : RENVIVIA.IMessage
{
    /// <summary>
    /// Written as the header by Save and compared by Load; sender and receiver must use the same
    /// value or Load throws.
    /// </summary>
    public const int nMsgID = 267601114;

    /// <summary>
    /// When true, the message is embedded in another, so GetLength, Save and Load all leave out the
    /// ID header; writer and reader must set it the same way or the stream shifts by the header's
    /// width.
    /// </summary>
    private bool bSubMessageFlag = false;

    /// <summary>
    /// Never null after construction; Load clears and refills this same list instead of replacing
    /// it, so outside references see the reloaded contents.
    /// </summary>
    public System.Collections.Generic.List<HEARTGOODS> lstGoods = new System.Collections.Generic.List<HEARTGOODS>();

    public RES_GetHeartGoodsList()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// Must equal what Save writes. Example: with the flag off and two goods that GetMessageLength
    /// measures at 10 bytes each, the result is the header length + 4 + 20.
    /// </summary>
    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The fixed 4 matches the raw Int32 count that Save writes through BinaryWriter rather
        // than through a Serializer helper.
        size += 4;
        foreach (RENVIVIA.IMessage a in lstGoods)
        {
            size += RENVIVIA.Translator.Serializer.GetMessageLength(a);
        }

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count is swapped to network order before it is written, and Load reverses it with
        // NetworkToHostOrder; both ends must use this pair.
        stream.Write(IPAddress.HostToNetworkOrder(lstGoods.Count));
        foreach (RENVIVIA.IMessage a in lstGoods)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(stream, a);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Read and checked before any field is touched, so a mismatch leaves the object's
            // previous contents in place.
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_GetHeartGoodsList.Load() - Invalid message identifier");
            }
        }
        // Cleared only after the header check passes; if an element fails to load partway through,
        // the list keeps the elements read so far.
        lstGoods.Clear();
        // Signed count: zero or a negative value skips the loop and leaves the list empty.
        int len_lstGoods = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < len_lstGoods; ++i)
        {
            HEARTGOODS a;
            // A new instance for each element, so every list entry is a separate object.
            a = new HEARTGOODS();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, a);
            lstGoods.Add(a);
        }
    }

    /// <summary>
    /// Takes effect on the next GetLength, Save or Load; changing it between computing a length and
    /// saving makes the two disagree.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/// <summary>
/// Purchase request for one heart goods item, identified by user number and goods number; the body
/// has a fixed layout.
/// </summary>
public sealed class REQ_BuyHeartGoodsInShop : RENVIVIA.IMessage
{
    public const int nMsgID = 126917130;

    private bool bSubMessageFlag = false;

    public long nUserNo;

    public uint nGoodsNo;

    public REQ_BuyHeartGoodsInShop()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The order here, in Save and in Load must stay nUserNo then nGoodsNo; reordering them in
        // only one place breaks decoding on the other side.
        size += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
        size += RENVIVIA.Translator.Serializer.GetUIntLength(nGoodsNo);

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // Unlike the header and list counts, scalar fields go through Serializer helpers, so their
        // byte layout is whatever those helpers produce.
        RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, nGoodsNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_BuyHeartGoodsInShop.Load() - Invalid message identifier");
            }
        }
        // Values are assigned straight from the stream with no range checks.
        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        nGoodsNo = RENVIVIA.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/// <summary>
/// Result of a heart goods purchase: an error code followed by three counters.
/// </summary>
public sealed class RES_BuyHeartGoodsInShop : RENVIVIA.IMessage
{
    public const int nMsgID = 57144362;

    private bool bSubMessageFlag = false;

    /// <summary>
    /// Written first in the body; Load has no branch on its value and always reads the remaining
    /// three fields.
    /// </summary>
    public int nErrCode;

    /// <summary>
    /// Carried as ushort, so values above 65535 cannot be represented in this message.
    /// </summary>
    public ushort nHeart;

    public uint nRuby;

    /// <summary>
    /// ushort here, whereas RES_V120_BuyGameItemGoods carries nBuyItemCount as uint, so the two
    /// layouts are not interchangeable.
    /// </summary>
    public ushort nBuyItemCount;

    public RES_BuyHeartGoodsInShop()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Four scalar lengths in the same order Save writes them: int, ushort, uint, ushort.
        size += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        size += RENVIVIA.Translator.Serializer.GetUShortLength(nHeart);
        size += RENVIVIA.Translator.Serializer.GetUIntLength(nRuby);
        size += RENVIVIA.Translator.Serializer.GetUShortLength(nBuyItemCount);

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
        RENVIVIA.Translator.Serializer.SaveUShort(stream, nHeart);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, nRuby);
        RENVIVIA.Translator.Serializer.SaveUShort(stream, nBuyItemCount);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_BuyHeartGoodsInShop.Load() - Invalid message identifier");
            }
        }
        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        nHeart = RENVIVIA.Translator.Serializer.LoadUShort(stream);
        nRuby = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        nBuyItemCount = RENVIVIA.Translator.Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/// <summary>
/// V120 listing response: an item type, two event identifiers as UTF-8 strings, then a list of
/// GAMEGOODS_V120.
/// </summary>
public sealed class RES_V120_GetGameGoodsListByItemType : RENVIVIA.IMessage
{
    public const int nMsgID = 34046298;

    private bool bSubMessageFlag = false;

    public uint itemType;

    /// <summary>
    /// GetLength, Save and Load all pass the same encoding name; if one changed alone, the computed
    /// length and the bytes written could differ.
    /// </summary>
    public string discountEventId;

    public string bonusEventId;

    /// <summary>
    /// Never null after construction; Load empties and refills this same instance.
    /// </summary>
    public System.Collections.Generic.List<GAMEGOODS_V120> goods = new System.Collections.Generic.List<GAMEGOODS_V120>();

    public RES_V120_GetGameGoodsListByItemType()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        size += RENVIVIA.Translator.Serializer.GetUIntLength(itemType);
        // A string's length depends on its encoded content, so this message's size varies with the
        // event ids as well as with the list.
        size += RENVIVIA.Translator.Serializer.GetStringLength(discountEventId, "utf-8");
        size += RENVIVIA.Translator.Serializer.GetStringLength(bonusEventId, "utf-8");
        size += 4;
        foreach (RENVIVIA.IMessage a in goods)
        {
            size += RENVIVIA.Translator.Serializer.GetMessageLength(a);
        }

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveUInt(stream, itemType);
        RENVIVIA.Translator.Serializer.SaveString(stream, discountEventId, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, bonusEventId, "utf-8");
        // The count comes after both strings, and Load reads the strings before the count to keep
        // this order.
        stream.Write(IPAddress.HostToNetworkOrder(goods.Count));
        foreach (RENVIVIA.IMessage a in goods)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(stream, a);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V120_GetGameGoodsListByItemType.Load() - Invalid message identifier");
            }
        }
        itemType = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        discountEventId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        bonusEventId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        // Emptied only after itemType and both strings have been read, so a failure in those reads
        // leaves the old list in place.
        goods.Clear();
        int len_goods = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < len_goods; ++i)
        {
            GAMEGOODS_V120 a;
            a = new GAMEGOODS_V120();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, a);
            goods.Add(a);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/// <summary>
/// V120 purchase request: user, goods and the two event identifiers, with the strings in UTF-8.
/// </summary>
public sealed class REQ_V120_BuyGameItemGoods : RENVIVIA.IMessage
{
    public const int nMsgID = 202186154;

    private bool bSubMessageFlag = false;

    public long userNo;

    public uint goodsNo;

    public string discountEventId;

    public string bonusEventId;

    public REQ_V120_BuyGameItemGoods()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The fixed-size userNo and goodsNo come before the variable-length strings, in both
        // GetLength and Save.
        size += RENVIVIA.Translator.Serializer.GetLongLength(userNo);
        size += RENVIVIA.Translator.Serializer.GetUIntLength(goodsNo);
        size += RENVIVIA.Translator.Serializer.GetStringLength(discountEventId, "utf-8");
        size += RENVIVIA.Translator.Serializer.GetStringLength(bonusEventId, "utf-8");

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, goodsNo);
        // discountEventId is written before bonusEventId; both are strings, so a swapped read
        // order in Load would not be detected and would silently exchange them.
        RENVIVIA.Translator.Serializer.SaveString(stream, discountEventId, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, bonusEventId, "utf-8");
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_V120_BuyGameItemGoods.Load() - Invalid message identifier");
            }
        }
        // Load reads the four fields in the same order Save wrote them.
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        goodsNo = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        discountEventId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        bonusEventId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/// <summary>
/// V120 purchase result; unlike RES_BuyHeartGoodsInShop it has no heart field and carries
/// nBuyItemCount as uint.
/// </summary>
public sealed class RES_V120_BuyGameItemGoods : RENVIVIA.IMessage
{
    public const int nMsgID = 23171226;

    private bool bSubMessageFlag = false;

    public int nErrCode;

    public uint nRuby;

    /// <summary>
    /// ushort here, while RES_V120_GetGameGoodsListByItemType carries itemType as uint, so an item
    /// type has different widths in the two messages.
    /// </summary>
    public ushort nItemType;

    public uint nItemCount;

    public uint nBuyItemCount;

    public RES_V120_BuyGameItemGoods()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Five fields, int, uint, ushort, uint, uint, in the order Save and Load use.
        size += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        size += RENVIVIA.Translator.Serializer.GetUIntLength(nRuby);
        size += RENVIVIA.Translator.Serializer.GetUShortLength(nItemType);
        size += RENVIVIA.Translator.Serializer.GetUIntLength(nItemCount);
        size += RENVIVIA.Translator.Serializer.GetUIntLength(nBuyItemCount);

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, nRuby);
        RENVIVIA.Translator.Serializer.SaveUShort(stream, nItemType);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, nItemCount);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, nBuyItemCount);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V120_BuyGameItemGoods.Load() - Invalid message identifier");
            }
        }
        // A mismatched header throws above before any of these assignments, leaving earlier values
        // intact.
        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        nRuby = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        nItemType = RENVIVIA.Translator.Serializer.LoadUShort(stream);
        nItemCount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        nBuyItemCount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/// <summary>
/// Listing request naming one item type as a ushort; that field is its whole body.
/// </summary>
public sealed class REQ_GetGameGoodsListByItemType : RENVIVIA.IMessage
{
    public const int nMsgID = 238762442;

    private bool bSubMessageFlag = false;

    public ushort nItemType;

    public REQ_GetGameGoodsListByItemType()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // With the flag set, the total is just this ushort's length.
        size += RENVIVIA.Translator.Serializer.GetUShortLength(nItemType);

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveUShort(stream, nItemType);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_GetGameGoodsListByItemType.Load() - Invalid message identifier");
            }
        }
        nItemType = RENVIVIA.Translator.Serializer.LoadUShort(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}

/// <summary>
/// Listing response: repeats the item type as ushort and carries a list of GAMEGOODS, using the
/// same count-plus-elements layout as the heart goods list but with nItemType in front.
/// </summary>
public sealed class RES_GetGameGoodsListByItemType : RENVIVIA.IMessage
{
    public const int nMsgID = 45401834;

    private bool bSubMessageFlag = false;

    public ushort nItemType;

    public System.Collections.Generic.List<GAMEGOODS> lstGoods = new System.Collections.Generic.List<GAMEGOODS>();

    public RES_GetGameGoodsListByItemType()
    {
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int size = 0;
        if (!bSubMessageFlag)
        {
            size += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        size += RENVIVIA.Translator.Serializer.GetUShortLength(nItemType);
        // 4 bytes for the raw count that Save writes with stream.Write below.
        size += 4;
        foreach (RENVIVIA.IMessage a in lstGoods)
        {
            size += RENVIVIA.Translator.Serializer.GetMessageLength(a);
        }

        return size;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveUShort(stream, nItemType);
        stream.Write(IPAddress.HostToNetworkOrder(lstGoods.Count));
        foreach (RENVIVIA.IMessage a in lstGoods)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(stream, a);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_GetGameGoodsListByItemType.Load() - Invalid message identifier");
            }
        }
        // Read before the list, matching Save; the list is cleared only after this succeeds.
        nItemType = RENVIVIA.Translator.Serializer.LoadUShort(stream);
        lstGoods.Clear();
        int len_lstGoods = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < len_lstGoods; ++i)
        {
            GAMEGOODS a;
            a = new GAMEGOODS();
            // Each element is loaded into the new GAMEGOODS before it is added, so an exception
            // here keeps that partial element out of lstGoods.
            RENVIVIA.Translator.Serializer.LoadMessage(stream, a);
            lstGoods.Add(a);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

}
