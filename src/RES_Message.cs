/*
 * Defines several request and response messages, each of which turns its public fields into a
 * binary stream and reads them back. Every class follows one contract: GetLength sums the
 * serialized size, Save writes the fields, and Load reads them, with all three walking the same
 * fields in the same order. Adding, removing or reordering a field therefore means changing all
 * three methods together, or sizes and offsets drift apart. Unless SetSubMessageFlag(true) has
 * been called, Save first writes the class's nMsgID as a big-endian Int32, and Load checks that
 * header before reading any field. Field encoding goes through Translator.Serializer, and nested
 * USER_MONEYINFO objects use its message-level calls.
 */
using System;
using System.Collections.Generic;
using RENVIVIA;

/// <summary>
/// Response message whose body holds an error code, an index, a string identifier, two signed-byte
/// flags and two unsigned amounts, in the order Save writes them.
/// </summary>
public sealed class RES_SendPresentMail : IMessage
{
    /// <summary>
    /// Written as the header and compared on Load, so sender and receiver must agree on this exact
    /// value for a stream to be accepted.
    /// </summary>
    public const int nMsgID = 254525066;

    /// <summary>
    /// False by default, so the header is included. The same setting must be used for writing and
    /// reading, because GetLength, Save and Load all branch on it.
    /// </summary>
    private bool bSubMessageFlag;
    public int nErrCode;
    public UInt32 nFriendIndex;
    public string strFriendMid;
    public sbyte nMailType;
    public UInt32 nRewardFriendsCoin;
    public UInt32 nFriendsCoin;
    public sbyte nExceedMoneyLimitType;

    public RES_SendPresentMail()
    {
        // A new instance starts as a top-level message, which carries its own identifier header.
        bSubMessageFlag = false;
    }

    // GetID
    public override int GetID()
    {
        return nMsgID;
    }

    // GetLength
    public override int GetLength()
    {
        // The total is built in Save's order. The header is counted only when Save will actually
        // write it, so the result matches the bytes produced.
        int nLength = 0;
        if (bSubMessageFlag == false)
        {
            // Adds the header size only for top-level messages; a sub-message relies on its
            // enclosing message to identify it.
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += Translator.Serializer.GetIntLength(nErrCode);
        nLength += Translator.Serializer.GetUIntLength(nFriendIndex);
        nLength += Translator.Serializer.GetStringLength(strFriendMid, "utf-8");
        nLength += Translator.Serializer.GetSByteLength(nMailType);
        nLength += Translator.Serializer.GetUIntLength(nRewardFriendsCoin);
        nLength += Translator.Serializer.GetUIntLength(nFriendsCoin);
        nLength += Translator.Serializer.GetSByteLength(nExceedMoneyLimitType);
        return nLength;
    }

    // Save
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // HostToNetworkOrder flips the Int32 to big-endian before BinaryWriter writes its four
            // bytes, so the header bytes are the same on any host.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Field order here is the wire layout; Load reads in exactly this sequence, and GetLength
        // counts in it too.
        Translator.Serializer.SaveInt(stream, nErrCode);
        Translator.Serializer.SaveUInt(stream, nFriendIndex);
        // The string is written with the utf-8 encoding name, and GetLength and Load name the same
        // encoding so the byte counts agree.
        Translator.Serializer.SaveString(stream, strFriendMid, "utf-8");
        Translator.Serializer.SaveSByte(stream, nMailType);
        Translator.Serializer.SaveUInt(stream, nRewardFriendsCoin);
        Translator.Serializer.SaveUInt(stream, nFriendsCoin);
        Translator.Serializer.SaveSByte(stream, nExceedMoneyLimitType);
    }

    // Load
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            // Reads the four header bytes and converts them back from big-endian before comparing.
            // For sub-messages this step is skipped and the first bytes read belong to the first
            // field.
            Int32 nMessageIdentifier = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong identifier throws RENVIVIAException before any field is touched, so a mismatched
            // stream leaves the fields as they were.
            if (nMessageIdentifier != nMsgID)
            {
                throw new RENVIVIAException("RES_SendPresentMail.Load() - Invalid message identifier");
            }
        }

        // Fields are assigned one at a time, so if a read fails partway through, the fields
        // already assigned keep their new values while later ones keep their old values.
        nErrCode = Translator.Serializer.LoadInt(stream);
        nFriendIndex = Translator.Serializer.LoadUInt(stream);
        strFriendMid = Translator.Serializer.LoadString(stream, "utf-8");
        nMailType = Translator.Serializer.LoadSByte(stream);
        nRewardFriendsCoin = Translator.Serializer.LoadUInt(stream);
        nFriendsCoin = Translator.Serializer.LoadUInt(stream);
        nExceedMoneyLimitType = Translator.Serializer.LoadSByte(stream);
    }

    // SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Must be called before GetLength, Save or Load to take effect, because each of them reads
        // the flag at call time.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // GetSubMessageFlag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request message carrying two Int64 identifiers and an unsigned index, written as long, uint,
/// long.
/// </summary>
public sealed class REQ_V1_ReceivePresentInMailBox : IMessage
{
    public const int nMsgID = 249408634;

    private bool bSubMessageFlag;
    public Int64 nUserNo;
    public UInt32 nMailIndex;
    public Int64 nMailID;

    public REQ_V1_ReceivePresentInMailBox()
    {
        // Defaults to a top-level message with its own header.
        bSubMessageFlag = false;
    }

    // GetID
    public override int GetID()
    {
        return nMsgID;
    }

    // GetLength
    public override int GetLength()
    {
        // Counts the optional header, then the three fields in Save's order: nUserNo, nMailIndex,
        // nMailID.
        int nLength = 0;
        if (bSubMessageFlag == false)
        {
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += Translator.Serializer.GetLongLength(nUserNo);
        nLength += Translator.Serializer.GetUIntLength(nMailIndex);
        nLength += Translator.Serializer.GetLongLength(nMailID);
        return nLength;
    }

    // Save
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // The header is written only when this message is not embedded in another one.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // nMailIndex sits between the two Int64 values on the wire, so the two longs are not
        // adjacent in the stream.
        Translator.Serializer.SaveLong(stream, nUserNo);
        Translator.Serializer.SaveUInt(stream, nMailIndex);
        Translator.Serializer.SaveLong(stream, nMailID);
    }

    // Load
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            // Rejects a stream whose leading identifier is not this class's nMsgID, by throwing
            // before any field is read.
            Int32 nMessageIdentifier = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                throw new RENVIVIAException("REQ_V1_ReceivePresentInMailBox.Load() - Invalid message identifier");
            }
        }

        // The read order mirrors Save, so nMailIndex is taken from the middle of the three values.
        nUserNo = Translator.Serializer.LoadLong(stream);
        nMailIndex = Translator.Serializer.LoadUInt(stream);
        nMailID = Translator.Serializer.LoadLong(stream);
    }

    // SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // GetSubMessageFlag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Response message holding an error code, identifiers, counts, a string, several Int32 codes, an
/// enum, a signed-byte flag and a nested USER_MONEYINFO written last.
/// </summary>
public sealed class RES_V1_ReceivePresentInMailBox : IMessage
{
    public const int nMsgID = 210040410;

    private bool bSubMessageFlag;
    public int nErrCode;
    public Int64 nMailID;
    public UInt32 nMailIndex;
    public UInt32 nNewMailCount;
    public string strFriendMid;
    public int nMailType;
    public int nEventType;
    public int nEventSubType;
    public CommonRewardType nRewardType;
    public int nRewardAmount;
    public sbyte nExceedMoneyLimitType;
    /// <summary>
    /// Always points to an instance created in the constructor. Load fills this object rather than
    /// replacing it, so a reference taken before Load sees the loaded values.
    /// </summary>
    public USER_MONEYINFO oUserMoneyInfo;

    public RES_V1_ReceivePresentInMailBox()
    {
        // Created up front because GetLength, Save and Load all hand this object to the serializer
        // and none of them creates it.
        oUserMoneyInfo = new USER_MONEYINFO();
        bSubMessageFlag = false;
    }

    // GetID
    public override int GetID()
    {
        return nMsgID;
    }

    // GetLength
    public override int GetLength()
    {
        int nLength = 0;
        if (bSubMessageFlag == false)
        {
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        }

        // The sizes follow Save's order exactly, with the nested message counted last.
        nLength += Translator.Serializer.GetIntLength(nErrCode);
        nLength += Translator.Serializer.GetLongLength(nMailID);
        nLength += Translator.Serializer.GetUIntLength(nMailIndex);
        nLength += Translator.Serializer.GetUIntLength(nNewMailCount);
        nLength += Translator.Serializer.GetStringLength(strFriendMid, "utf-8");
        nLength += Translator.Serializer.GetIntLength(nMailType);
        nLength += Translator.Serializer.GetIntLength(nEventType);
        nLength += Translator.Serializer.GetIntLength(nEventSubType);
        // The enum is measured as an int, matching the int written by Save.
        nLength += Translator.Serializer.GetIntLength((int)nRewardType);
        nLength += Translator.Serializer.GetIntLength(nRewardAmount);
        nLength += Translator.Serializer.GetSByteLength(nExceedMoneyLimitType);
        // The nested message's size is included in this total, so the result covers the whole
        // body, not just the scalar fields.
        nLength += Translator.Serializer.GetMessageLength(oUserMoneyInfo);
        return nLength;
    }

    // Save
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveInt(stream, nErrCode);
        Translator.Serializer.SaveLong(stream, nMailID);
        Translator.Serializer.SaveUInt(stream, nMailIndex);
        Translator.Serializer.SaveUInt(stream, nNewMailCount);
        Translator.Serializer.SaveString(stream, strFriendMid, "utf-8");
        Translator.Serializer.SaveInt(stream, nMailType);
        Translator.Serializer.SaveInt(stream, nEventType);
        Translator.Serializer.SaveInt(stream, nEventSubType);
        // The enum goes out as its underlying int value, so renumbering CommonRewardType members
        // changes what is sent for the same name.
        Translator.Serializer.SaveInt(stream, (int)nRewardType);
        Translator.Serializer.SaveInt(stream, nRewardAmount);
        Translator.Serializer.SaveSByte(stream, nExceedMoneyLimitType);
        // The nested message comes last; anything appended after it would also need matching
        // changes in GetLength and Load.
        Translator.Serializer.SaveMessage(stream, oUserMoneyInfo);
    }

    // Load
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            Int32 nMessageIdentifier = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                // Thrown before any field is read, so a stream meant for another message type does
                // not overwrite this object.
                throw new RENVIVIAException("RES_V1_ReceivePresentInMailBox.Load() - Invalid message identifier");
            }
        }

        nErrCode = Translator.Serializer.LoadInt(stream);
        nMailID = Translator.Serializer.LoadLong(stream);
        nMailIndex = Translator.Serializer.LoadUInt(stream);
        nNewMailCount = Translator.Serializer.LoadUInt(stream);
        strFriendMid = Translator.Serializer.LoadString(stream, "utf-8");
        nMailType = Translator.Serializer.LoadInt(stream);
        nEventType = Translator.Serializer.LoadInt(stream);
        nEventSubType = Translator.Serializer.LoadInt(stream);
        // Casting an int to an enum never fails in C#, so an undefined number is kept as-is and
        // callers may see values outside the named members.
        nRewardType = (CommonRewardType)Translator.Serializer.LoadInt(stream);
        nRewardAmount = Translator.Serializer.LoadInt(stream);
        nExceedMoneyLimitType = Translator.Serializer.LoadSByte(stream);
        // The return value is not used; the existing oUserMoneyInfo instance is passed in to
        // receive the nested data.
        Translator.Serializer.LoadMessage(stream, oUserMoneyInfo);
    }

    // SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // GetSubMessageFlag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// 获取别人邀请我时的信息
/// </summary>
public sealed class REQ_GetInvitedFriends : IMessage
{
    /// <summary>
    /// Written as the header and checked on Load; it must match the value the peer uses for this
    /// request.
    /// </summary>
    public const int nMsgID = 104259098;

    private bool bSubMessageFlag;
    /// <summary>
    /// 玩家唯一ID
    /// </summary>
    public Int64 nUserNo;

    /// <summary>
    /// Starts as a top-level message so the header is written and checked.
    /// </summary>
    public REQ_GetInvitedFriends()
    {
        bSubMessageFlag = false;
    }

    // GetID
    public override int GetID()
    {
        return nMsgID;
    }

    // GetLength
    public override int GetLength()
    {
        int nLength = 0;
        if (bSubMessageFlag == false)
        {
            // Header size is counted only when Save writes the header.
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        }

        // The body is a single Int64, so the total is the optional header plus one long.
        nLength += Translator.Serializer.GetLongLength(nUserNo);
        return nLength;
    }

    // Save
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveLong(stream, nUserNo);
    }

    // Load
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            // Converts the header from big-endian and throws if it is not this request's
            // identifier.
            Int32 nMessageIdentifier = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                throw new RENVIVIAException("REQ_GetInvitedFriends.Load() - Invalid message identifier");
            }
        }

        nUserNo = Translator.Serializer.LoadLong(stream);
    }

    // SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // GetSubMessageFlag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// 获取别人邀请我的信息
/// </summary>
public sealed class RES_GetInvitedFriends : IMessage
{
    /// <summary>
    /// Response body: a count-prefixed list of strings followed by two unsigned values.
    /// </summary>
    public const int nMsgID = 4244330;

    private bool bSubMessageFlag;
    /// <summary>
    /// 邀请我的人列表
    /// </summary>
    public List<string> lstFriendMidList;
    /// <summary>
    /// 邀请奖励类型(CommonRewardType)
    /// </summary>
    public UInt32 nCommonRewardType;
    /// <summary>
    /// 奖励数量
    /// </summary>
    public UInt32 nRewardAmount;

    public RES_GetInvitedFriends()
    {
        // The list is created here so GetLength and Save can iterate it at once; an untouched
        // instance serializes as a count of 0 followed by the two numbers.
        lstFriendMidList = new List<string>();
        bSubMessageFlag = false;
    }

    // GetID
    public override int GetID()
    {
        return nMsgID;
    }

    // GetLength
    public override int GetLength()
    {
        int nLength = 0;
        if (bSubMessageFlag == false)
        {
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Reserves four bytes for the Int32 element count that Save writes directly with
        // stream.Write, outside the serializer helpers.
        nLength += sizeof(Int32);

        // Each string's size depends on its content. For example, with two entries the body size
        // is 4 plus both string lengths plus the two uint sizes.
        foreach (string strFriendMidItem in lstFriendMidList)
        {
            nLength += Translator.Serializer.GetStringLength(strFriendMidItem, "utf-8");
        }

        nLength += Translator.Serializer.GetUIntLength(nCommonRewardType);
        nLength += Translator.Serializer.GetUIntLength(nRewardAmount);
        return nLength;
    }

    // Save
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The element count is written as a big-endian Int32 by hand, and Load reverses it with
        // NetworkToHostOrder.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(lstFriendMidList.Count));
        foreach (string strFriendMidItem in lstFriendMidList)
        {
            // Each item is written in list order with utf-8, so Load rebuilds the list in the same
            // order.
            Translator.Serializer.SaveString(stream, strFriendMidItem, "utf-8");
        }

        Translator.Serializer.SaveUInt(stream, nCommonRewardType);
        Translator.Serializer.SaveUInt(stream, nRewardAmount);
    }

    // Load
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            Int32 nMessageIdentifier = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                throw new RENVIVIAException("RES_GetInvitedFriends.Load() - Invalid message identifier");
            }
        }

        // Clearing first means a reused instance ends up with only the newly read entries instead
        // of adding them to the old ones.
        lstFriendMidList.Clear();
        // Reads the count prefix. A zero or negative count skips the loop and leaves the list
        // empty.
        Int32 lstFriendMidListLen = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(Int32 i = 0; i < lstFriendMidListLen; ++i)
        {
            // Each string is read in sequence; the number read is exactly the count prefix, not
            // any end-of-stream check.
            string dummylstFriendMidListItem = Translator.Serializer.LoadString(stream, "utf-8");
            lstFriendMidList.Add(dummylstFriendMidListItem);
        }

        // These two values follow the list, so the string loop must consume exactly the bytes Save
        // wrote, or these reads start at the wrong offset.
        nCommonRewardType = Translator.Serializer.LoadUInt(stream);
        nRewardAmount = Translator.Serializer.LoadUInt(stream);
    }

    // SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // GetSubMessageFlag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// 邀请好友
/// </summary>
public sealed class REQ_InviteFriend : IMessage
{
    /// <summary>
    /// Request body: an Int64, a utf-8 string and a uint, in that wire order.
    /// </summary>
    public const int nMsgID = 234377562;

    private bool bSubMessageFlag;
    /// <summary>
    /// 玩家唯一ID
    /// </summary>
    public Int64 nUserNo;
    /// <summary>
    /// 好友EMAIL
    /// </summary>
    public string strFriendMid;
    /// <summary>
    /// 通信序号
    /// </summary>
    public UInt32 nFriendIndex;

    public REQ_InviteFriend()
    {
        // Defaults to a top-level message with a header.
        bSubMessageFlag = false;
    }

    // GetID
    public override int GetID()
    {
        return nMsgID;
    }

    // GetLength
    public override int GetLength()
    {
        int nLength = 0;
        if (bSubMessageFlag == false)
        {
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        }

        // The string length comes from its content, so the total for this message changes with
        // strFriendMid.
        nLength += Translator.Serializer.GetLongLength(nUserNo);
        nLength += Translator.Serializer.GetStringLength(strFriendMid, "utf-8");
        nLength += Translator.Serializer.GetUIntLength(nFriendIndex);
        return nLength;
    }

    // Save
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveLong(stream, nUserNo);
        // The string sits between the two numeric fields, so Load must read it second.
        Translator.Serializer.SaveString(stream, strFriendMid, "utf-8");
        Translator.Serializer.SaveUInt(stream, nFriendIndex);
    }

    // Load
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            Int32 nMessageIdentifier = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                // A mismatched identifier throws before nUserNo or the other fields are changed.
                throw new RENVIVIAException("REQ_InviteFriend.Load() - Invalid message identifier");
            }
        }

        nUserNo = Translator.Serializer.LoadLong(stream);
        strFriendMid = Translator.Serializer.LoadString(stream, "utf-8");
        nFriendIndex = Translator.Serializer.LoadUInt(stream);
    }

    // SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // GetSubMessageFlag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// 发送好友请求邀请
/// </summary>
public sealed class RES_InviteFriend : IMessage
{
    /// <summary>
    /// Response body: error code, index, string, counts including a UInt16, a signed-byte flag, and
    /// a nested USER_MONEYINFO written last.
    /// </summary>
    public const int nMsgID = 36934154;

    private bool bSubMessageFlag;
    /// <summary>
    /// 错误码，0表示成功
    /// </summary>
    public int nErrCode;
    /// <summary>
    /// 通信序号
    /// </summary>
    public UInt32 nFriendIndex;
    /// <summary>
    /// 好友EMAIL
    /// </summary>
    public string strFriendMid;
    /// <summary>
    /// 收信人获得米粒
    /// </summary>
    public UInt32 nRewardFriendsCoin;
    /// <summary>
    /// 每日好友邮件体力数量
    /// </summary>
    public UInt16 nHeart;
    /// <summary>
    /// 发信获得米粒
    /// </summary>
    public UInt32 nFriendsCoin;
    /// <summary>
    /// 是否超过余额限制
    /// </summary>
    public sbyte nExceedMoneyLimitType;
    /// <summary>
    /// 玩家资源
    /// </summary>
    public USER_MONEYINFO oUserMoneyInfo;

    public RES_InviteFriend()
    {
        // The nested object is allocated here because Save and Load pass it straight to the
        // serializer.
        oUserMoneyInfo = new USER_MONEYINFO();
        bSubMessageFlag = false;
    }

    // GetID
    public override int GetID()
    {
        return nMsgID;
    }

    // GetLength
    public override int GetLength()
    {
        int nLength = 0;
        if (bSubMessageFlag == false)
        {
            nLength += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLength += Translator.Serializer.GetIntLength(nErrCode);
        nLength += Translator.Serializer.GetUIntLength(nFriendIndex);
        nLength += Translator.Serializer.GetStringLength(strFriendMid, "utf-8");
        nLength += Translator.Serializer.GetUIntLength(nRewardFriendsCoin);
        // nHeart is measured with the ushort helper, matching the SaveUShort and LoadUShort calls,
        // so this field is narrower than the uint fields around it.
        nLength += Translator.Serializer.GetUShortLength(nHeart);
        nLength += Translator.Serializer.GetUIntLength(nFriendsCoin);
        nLength += Translator.Serializer.GetSByteLength(nExceedMoneyLimitType);
        // The nested money info is included so the total covers the entire body.
        nLength += Translator.Serializer.GetMessageLength(oUserMoneyInfo);
        return nLength;
    }

    // Save
    public override void Save(System.IO.BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveInt(stream, nErrCode);
        Translator.Serializer.SaveUInt(stream, nFriendIndex);
        Translator.Serializer.SaveString(stream, strFriendMid, "utf-8");
        Translator.Serializer.SaveUInt(stream, nRewardFriendsCoin);
        // The ushort sits between two uints; changing its width would shift every later field for
        // the reader.
        Translator.Serializer.SaveUShort(stream, nHeart);
        Translator.Serializer.SaveUInt(stream, nFriendsCoin);
        Translator.Serializer.SaveSByte(stream, nExceedMoneyLimitType);
        Translator.Serializer.SaveMessage(stream, oUserMoneyInfo);
    }

    // Load
    public override void Load(System.IO.BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            Int32 nMessageIdentifier = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageIdentifier != nMsgID)
            {
                throw new RENVIVIAException("RES_InviteFriend.Load() - Invalid message identifier");
            }
        }

        // Reads follow Save's order exactly, including the ushort at the fifth position of the
        // body.
        nErrCode = Translator.Serializer.LoadInt(stream);
        nFriendIndex = Translator.Serializer.LoadUInt(stream);
        strFriendMid = Translator.Serializer.LoadString(stream, "utf-8");
        nRewardFriendsCoin = Translator.Serializer.LoadUInt(stream);
        nHeart = Translator.Serializer.LoadUShort(stream);
        nFriendsCoin = Translator.Serializer.LoadUInt(stream);
        nExceedMoneyLimitType = Translator.Serializer.LoadSByte(stream);
        // Fills the constructor-created oUserMoneyInfo in place, so that instance must not be
        // replaced with null before Load.
        Translator.Serializer.LoadMessage(stream, oUserMoneyInfo);
    }

    // SetSubMessageFlag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // GetSubMessageFlag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
