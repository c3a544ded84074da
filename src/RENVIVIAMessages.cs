/*
 * Defines seven message types that convert their public fields to and from a binary stream through
 * the Serializer helpers. Each type keeps three methods in step: GetLength adds up the bytes, Save
 * writes the fields in declaration order, and Load reads them back in that same order. If the
 * instance is not marked as a sub-message, an int message id is written first, and Load checks it,
 * throwing RENVIVIAException when it does not match. The sub-message flag is the only state shared
 * by these methods, so the writing and reading sides must set it the same way. GameConstValue also
 * picks how to encode its value from a type byte.
 */
using System.IO;

using RENVIVIA;
using RENVIVIA.Translator;
using System.Net;

/// <summary>
/// On the wire: optional id header, then id, salePrice, canBuy and leftUseNum, all read by Load in
/// this exact order.
/// </summary>
public sealed class HeartGoods_V130 : IMessage
{
    /// <summary>
    /// Constants are resolved by static type, so code that holds only an IMessage reference should
    /// call GetID to get this value.
    /// </summary>
    public new const int nMsgID = 105124506;
    /// <summary>
    /// False by default, so a newly built instance reads and writes the id header until
    /// SetSubMessageFlag(true) is called.
    /// </summary>
    private bool bSubMessageFlag = false;
    public int id;
    public int salePrice;
    public bool canBuy;
    public int leftUseNum;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        // The sum must cover the same fields under the same header rule as Save; otherwise a
        // buffer sized from it will not match the bytes written.
        int __nLength__ = 0;

        // The header is counted only when the flag is false, the same condition Save and Load
        // test.
        if (!bSubMessageFlag)
            __nLength__ += Serializer.GetIntLength(nMsgID);
        // for member id
        __nLength__ += Serializer.GetIntLength(id);
        // for member salePrice
        __nLength__ += Serializer.GetIntLength(salePrice);
        // for member canBuy
        __nLength__ += Serializer.GetBooleanLength(canBuy);
        // for member leftUseNum
        __nLength__ += Serializer.GetIntLength(leftUseNum);

        return __nLength__;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        // The id passes through HostToNetworkOrder before writing, and Load reverses this with
        // NetworkToHostOrder.
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // for member id
        Serializer.SaveInt(stream, id);
        // for member salePrice
        Serializer.SaveInt(stream, salePrice);
        // for member canBuy
        Serializer.SaveBoolean(stream, canBuy);
        // for member leftUseNum
        Serializer.SaveInt(stream, leftUseNum);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The header is read before any field, so the stream must be positioned at the first
            // byte of this message.
            int __nMessageID__ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong id throws before any field is assigned, so a stream holding another message
            // type cannot fill this instance with misread values; the four header bytes are
            // already consumed when it throws.
            if (__nMessageID__ != nMsgID)
            {
                throw new RENVIVIAException("HeartGoods_V130.Load() - Invalid message identifier");
            }
        }
        // for member id
        id = Serializer.LoadInt(stream);
        // for member salePrice
        salePrice = Serializer.LoadInt(stream);
        // for member canBuy
        canBuy = Serializer.LoadBoolean(stream);
        // for member leftUseNum
        leftUseNum = Serializer.LoadInt(stream);
    }

    /// <summary>
    /// Set this before GetLength, Save or Load. If one side omits the header and the other expects
    /// it, Load takes the first field as the id and throws.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} // HeartGoods_V130
/// <summary>
/// Carries a short key and a value whose wire form depends on _type: 0 sends value as an int, and
/// any other byte sends it as a UTF-8 string.
/// </summary>
public sealed class GameConstValue : IMessage
{
    public new const int nMsgID = 180784010;
    private bool bSubMessageFlag = false;
    /// <summary>
    /// Private, and only Load assigns it, so an instance built in code keeps 0 and sends value as
    /// an integer.
    /// </summary>
    private byte _type;
    /// <summary>
    /// Stays -1 until assigned or loaded, and is written as a short right after _type.
    /// </summary>
    public short _key = -1;
    public string name;
    public string value;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int __nLength__ = 0;

        if (!bSubMessageFlag)
            __nLength__ += Serializer.GetIntLength(nMsgID);
        // for member _type
        __nLength__ += Serializer.GetByteLength(_type);
        // for member _key
        __nLength__ += Serializer.GetShortLength(_key);
        // This branch must match Save exactly. With _type 0, int.Parse throws FormatException for
        // non-numeric text and ArgumentNullException for null, so GetLength fails before anything
        // is written.
        if (_type == 0)
        {
            // for member value
            __nLength__ += Serializer.GetIntLength(int.Parse(value));
        }
        else
        {
            // for member value
            __nLength__ += Serializer.GetStringLength(value, "utf-8");
        }

        return __nLength__;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // for member _type
        Serializer.SaveByte(stream, _type);
        // for member _key
        Serializer.SaveShort(stream, _key);
        // value is parsed again here; for example "042" is written as the int 42.
        if (_type == 0)
        {
            // for member value
            Serializer.SaveInt(stream, int.Parse(value));
        }
        else
        {
            // for member value
            Serializer.SaveString(stream, value, "utf-8");
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int __nMessageID__ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (__nMessageID__ != nMsgID)
            {
                throw new RENVIVIAException("GameConstValue.Load() - Invalid message identifier");
            }
        }
        // for member _type
        _type = Serializer.LoadByte(stream);
        // for member _key
        _key = Serializer.LoadShort(stream);
        // The branch tests the _type just loaded, so the sender's byte decides how the rest of the
        // message is laid out.
        if (_type == 0)
        {
            // for member value
            int __value_val__ = Serializer.LoadInt(stream);
            // The int is turned back into text, so "042" saved with _type 0 loads as "42", and
            // "+7" loads as "7"; the text does not always survive the round trip unchanged.
            value = __value_val__.ToString();
        }
        else
        {
            // for member value
            value = Serializer.LoadString(stream, "utf-8");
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
} // GameConstValue
/// <summary>
/// Three scalar fields followed by a UTF-8 description. GetLength, Save and Load each name utf-8
/// for that string, and changing the encoding in only one place makes the computed length differ
/// from the bytes written.
/// </summary>
public sealed class ItemData : IMessage
{
    public new const int nMsgID = 37780474;
    private bool bSubMessageFlag = false;
    public int id;
    public int usePosition;
    public bool inventoryStackable;
    public string description;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int __nLength__ = 0;

        if (!bSubMessageFlag)
            __nLength__ += Serializer.GetIntLength(nMsgID);
        // for member id
        __nLength__ += Serializer.GetIntLength(id);
        // for member usePosition
        __nLength__ += Serializer.GetIntLength(usePosition);
        // for member inventoryStackable
        __nLength__ += Serializer.GetBooleanLength(inventoryStackable);
        // for member description
        __nLength__ += Serializer.GetStringLength(description, "utf-8");

        return __nLength__;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // for member id
        Serializer.SaveInt(stream, id);
        // for member usePosition
        Serializer.SaveInt(stream, usePosition);
        // for member inventoryStackable
        Serializer.SaveBoolean(stream, inventoryStackable);
        // for member description
        Serializer.SaveString(stream, description, "utf-8");
    }

    /// <summary>
    /// Fields are read in the order Save writes them: id, usePosition, inventoryStackable,
    /// description.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int __nMessageID__ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (__nMessageID__ != nMsgID)
            {
                throw new RENVIVIAException("ItemData.Load() - Invalid message identifier");
            }
        }
        // for member id
        id = Serializer.LoadInt(stream);
        // for member usePosition
        usePosition = Serializer.LoadInt(stream);
        // for member inventoryStackable
        inventoryStackable = Serializer.LoadBoolean(stream);
        // for member description
        description = Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} // ItemData
/// <summary>
/// itemId is an enum that travels as its int value, and billingCode is the last field on the wire.
/// </summary>
public sealed class ItemGoodsData : IMessage
{
    public new const int nMsgID = 203265594;
    private bool bSubMessageFlag = false;
    public int id;
    /// <summary>
    /// Saved as (int)itemId. Load casts the int back without checking that it names a defined
    /// CommonRewardType member, so unknown numbers pass through unchanged.
    /// </summary>
    public CommonRewardType itemId;
    public int itemCount;
    public int consumeRuby;
    public string billingCode;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int __nLength__ = 0;

        if (!bSubMessageFlag)
            __nLength__ += Serializer.GetIntLength(nMsgID);
        // for member id
        __nLength__ += Serializer.GetIntLength(id);
        // for member itemId
        __nLength__ += Serializer.GetIntLength((int)itemId);
        // for member itemCount
        __nLength__ += Serializer.GetIntLength(itemCount);
        // for member consumeRuby
        __nLength__ += Serializer.GetIntLength(consumeRuby);
        // for member billingCode
        __nLength__ += Serializer.GetStringLength(billingCode, "utf-8");

        return __nLength__;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // for member id
        Serializer.SaveInt(stream, id);
        // for member itemId
        Serializer.SaveInt(stream, (int)itemId);
        // for member itemCount
        Serializer.SaveInt(stream, itemCount);
        // for member consumeRuby
        Serializer.SaveInt(stream, consumeRuby);
        // for member billingCode
        Serializer.SaveString(stream, billingCode, "utf-8");
    }

    /// <summary>
    /// Fields are read in the order Save writes them: id, itemId, itemCount, consumeRuby,
    /// billingCode.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int __nMessageID__ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (__nMessageID__ != nMsgID)
            {
                throw new RENVIVIAException("ItemGoodsData.Load() - Invalid message identifier");
            }
        }
        // for member id
        id = Serializer.LoadInt(stream);
        // for member itemId
        itemId = (CommonRewardType)Serializer.LoadInt(stream);
        // for member itemCount
        itemCount = Serializer.LoadInt(stream);
        // for member consumeRuby
        consumeRuby = Serializer.LoadInt(stream);
        // for member billingCode
        billingCode = Serializer.LoadString(stream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} // ItemGoodsData
/// <summary>
/// All four fields are ints, written in declaration order after the optional header.
/// </summary>
public sealed class HeartGoodsData : IMessage
{
    public new const int nMsgID = 46670042;
    private bool bSubMessageFlag = false;
    public int id;
    public int heartType;
    public int value;
    public int price;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int __nLength__ = 0;

        if (!bSubMessageFlag)
            __nLength__ += Serializer.GetIntLength(nMsgID);
        // for member id
        __nLength__ += Serializer.GetIntLength(id);
        // for member heartType
        __nLength__ += Serializer.GetIntLength(heartType);
        // for member value
        __nLength__ += Serializer.GetIntLength(value);
        // for member price
        __nLength__ += Serializer.GetIntLength(price);

        return __nLength__;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // for member id
        Serializer.SaveInt(stream, id);
        // for member heartType
        Serializer.SaveInt(stream, heartType);
        // for member value
        Serializer.SaveInt(stream, value);
        // for member price
        Serializer.SaveInt(stream, price);
    }

    /// <summary>
    /// heartType, value and price are stored as sent; no range check happens here.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int __nMessageID__ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (__nMessageID__ != nMsgID)
            {
                throw new RENVIVIAException("HeartGoodsData.Load() - Invalid message identifier");
            }
        }
        // for member id
        id = Serializer.LoadInt(stream);
        // for member heartType
        heartType = Serializer.LoadInt(stream);
        // for member value
        value = Serializer.LoadInt(stream);
        // for member price
        price = Serializer.LoadInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} // HeartGoodsData
/// <summary>
/// Reward type and amount are unsigned and use the UInt serializer calls, while the header stays a
/// signed int.
/// </summary>
public sealed class LEVEL_CLEAR_REWARD_INFO : IMessage
{
    public new const int nMsgID = 261131210;
    private bool bSubMessageFlag = false;
    /// <summary>
    /// Kept as a raw uint with no enum cast in either direction, unlike ItemGoodsData.itemId, which
    /// is typed as CommonRewardType.
    /// </summary>
    public uint nCommonRewardType;
    public uint nRewardAmount;
    public bool isRewarded;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int __nLength__ = 0;

        if (!bSubMessageFlag)
            __nLength__ += Serializer.GetIntLength(nMsgID);
        // for member nCommonRewardType
        __nLength__ += Serializer.GetUIntLength(nCommonRewardType);
        // for member nRewardAmount
        __nLength__ += Serializer.GetUIntLength(nRewardAmount);
        // for member isRewarded
        __nLength__ += Serializer.GetBooleanLength(isRewarded);

        return __nLength__;
    }

    /// <summary>
    /// Writes nCommonRewardType, nRewardAmount and then isRewarded, the order Load expects.
    /// </summary>
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // for member nCommonRewardType
        Serializer.SaveUInt(stream, nCommonRewardType);
        // for member nRewardAmount
        Serializer.SaveUInt(stream, nRewardAmount);
        // for member isRewarded
        Serializer.SaveBoolean(stream, isRewarded);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int __nMessageID__ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (__nMessageID__ != nMsgID)
            {
                throw new RENVIVIAException("LEVEL_CLEAR_REWARD_INFO.Load() - Invalid message identifier");
            }
        }
        // for member nCommonRewardType
        nCommonRewardType = Serializer.LoadUInt(stream);
        // for member nRewardAmount
        nRewardAmount = Serializer.LoadUInt(stream);
        // for member isRewarded
        isRewarded = Serializer.LoadBoolean(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} // LEVEL_CLEAR_REWARD_INFO
/// <summary>
/// A uint remaining-time value placed between two booleans, with wire order isEventOpen,
/// nEventRemainTime, isRewardPeriod.
/// </summary>
public sealed class EVENT_STAGE_ENABLE_INFO : IMessage
{
    public new const int nMsgID = 259744538;
    private bool bSubMessageFlag = false;
    public bool isEventOpen;
    /// <summary>
    /// Unsigned, so a value of zero or more arrives as written; Load does no conversion beyond
    /// LoadUInt.
    /// </summary>
    public uint nEventRemainTime;
    public bool isRewardPeriod;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int __nLength__ = 0;

        if (!bSubMessageFlag)
            __nLength__ += Serializer.GetIntLength(nMsgID);
        // for member isEventOpen
        __nLength__ += Serializer.GetBooleanLength(isEventOpen);
        // for member nEventRemainTime
        __nLength__ += Serializer.GetUIntLength(nEventRemainTime);
        // for member isRewardPeriod
        __nLength__ += Serializer.GetBooleanLength(isRewardPeriod);

        return __nLength__;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        // for member isEventOpen
        Serializer.SaveBoolean(stream, isEventOpen);
        // for member nEventRemainTime
        Serializer.SaveUInt(stream, nEventRemainTime);
        // for member isRewardPeriod
        Serializer.SaveBoolean(stream, isRewardPeriod);
    }

    /// <summary>
    /// Moving a field here without moving it in Save and GetLength shifts every later read, because
    /// fields carry no tags and only their order identifies them.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int __nMessageID__ = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (__nMessageID__ != nMsgID)
            {
                throw new RENVIVIAException("EVENT_STAGE_ENABLE_INFO.Load() - Invalid message identifier");
            }
        }
        // for member isEventOpen
        isEventOpen = Serializer.LoadBoolean(stream);
        // for member nEventRemainTime
        nEventRemainTime = Serializer.LoadUInt(stream);
        // for member isRewardPeriod
        isRewardPeriod = Serializer.LoadBoolean(stream);
    }

    /// <summary>
    /// As in the other types, both ends must agree on this flag, since it decides whether the
    /// message starts with the id header.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
} // EVENT_STAGE_ENABLE_INFO
