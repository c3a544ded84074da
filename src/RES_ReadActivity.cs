/*
 * Defines request and response messages that write themselves to a binary stream and read
 * themselves back. Each class writes its constant identifier as a big-endian int, unless its
 * sub-message flag is set, and then writes its fields through Serializer in a fixed order.
 * GetLength counts exactly what Save writes, and Load reads the same sequence in the same order,
 * so these three methods must change together. The flag must be set the same way on the writing
 * and the reading side before any of them is called.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Response that carries only an error code: an optional identifier followed by errCode.
/// </summary>
public sealed class RES_ReadActivity : IMessage
{
    public const int nMsgID = 10291;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// The identifier is counted only when the message is not a sub-message, which mirrors the
    /// condition in Save, so the total always equals the bytes Save produces.
    /// </summary>
    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetIntLength(errCode);
        
        return iTotalLength;
    }

    /// <summary>
    /// The identifier goes straight through BinaryWriter as a four-byte int after
    /// HostToNetworkOrder, so it is big-endian on any machine; the payload fields go through
    /// Serializer instead.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveInt(stream, errCode);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The identifier is stored big-endian, so it is swapped back to host order before the
            // comparison; a mismatch means the bytes belong to a different message and loading
            // stops with an RENVIVIAException.
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("RES_V220_ActivityInfo.Load() - Invalid message identifier");
        }

        // The error code is read only after the identifier check, so a stream holding another
        // message fails before any field is assigned.
        errCode = Serializer.LoadInt(stream);

    }

    /// <summary>
    /// Set this before calling GetLength, Save or Load; if writer and reader disagree, the reader
    /// takes the first payload bytes as an identifier, or leaves the identifier to be read as the
    /// first field.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public int errCode;//错误码
    
    /// <summary>
    /// The default of false means a message created on its own carries its identifier unless a
    /// caller marks it as nested.
    /// </summary>
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Request whose wire layout is userNo, then position, then action, with both strings in UTF-8.
/// </summary>
public sealed class REQ_NoviceGuide : IMessage
{
    public const int nMsgID = 10260;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetLongLength(userNo);
        
        // The strings are measured with the same encoding they are written in, so the count
        // matches the written bytes even when the text has multi-byte characters.
        iTotalLength += Serializer.GetStringLength(position, "utf-8");
        
        iTotalLength += Serializer.GetStringLength(action, "utf-8");
        
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        // The write order here (long, string, string) is the contract that Load follows; swapping
        // two lines on only one side shifts every later field.
        Serializer.SaveLong(stream, userNo);
        
        Serializer.SaveString(stream, position, "utf-8");
        
        Serializer.SaveString(stream, action, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("REQ_NoviceGuide.Load() - Invalid message identifier");
        }

        // The fields are read in exactly the order Save wrote them; nothing in the stream marks
        // field boundaries except this order.
        userNo = Serializer.LoadLong(stream);

        position = Serializer.LoadString(stream, "utf-8");

        action = Serializer.LoadString(stream, "utf-8");

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // 玩家信息
    public long userNo;//玩家登录账号
    // 新手引导过渡id
    public string position;//节点信息
    // 节点被点击状态
    public string action;//节点动作信息
    
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Response to the novice-guide request that carries a single int error code.
/// </summary>
public sealed class RES_NoviceGuide : IMessage
{
    public const int nMsgID = 10261;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetIntLength(error);
        
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveInt(stream, error);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("RES_NoviceGuide.Load() - Invalid message identifier");
        }

        error = Serializer.LoadInt(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public int error;//错误码
    
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Request that carries only the account number as a long.
/// </summary>
public sealed class REQ_ServerTime : IMessage
{
    public const int nMsgID = 10240;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetLongLength(userNo);
        
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveLong(stream, userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("REQ_ServerTime.Load() - Invalid message identifier");
        }

        userNo = Serializer.LoadLong(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public long userNo;//玩家登录账号
    
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Response that carries the server time as a single long.
/// </summary>
public sealed class RES_ServerTime : IMessage
{
    public const int nMsgID = 10241;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetLongLength(serverTime);
        
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveLong(stream, serverTime);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("RES_ServerTime.Load() - Invalid message identifier");
        }

        // The value is taken as written; no unit conversion happens here.
        serverTime = Serializer.LoadLong(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public long serverTime;//服务器时间，单位：毫秒
    
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Request with no payload, so the identifier is its only content.
/// </summary>
public sealed class REQ_Notice : IMessage
{
    public const int nMsgID = 10220;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        // With the sub-message flag set, this returns 0, Save writes nothing and Load reads
        // nothing. Without the flag, the length is only the identifier's size.
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
    }

    /// <summary>
    /// The only work here is the identifier check; a valid stream advances by just the identifier.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("REQ_Notice.Load() - Invalid message identifier");
        }

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Response that carries one UTF-8 notice string after the optional identifier.
/// </summary>
public sealed class RES_Notice : IMessage
{
    public const int nMsgID = 10221;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetStringLength(noticeStr, "utf-8");
        
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveString(stream, noticeStr, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("RES_Notice.Load() - Invalid message identifier");
        }

        noticeStr = Serializer.LoadString(stream, "utf-8");

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public string noticeStr;//公告信息
    
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Request that carries only the account number; its layout is the same as REQ_ServerTime's, and
/// only the identifier tells them apart.
/// </summary>
public sealed class REQ_EveryReward : IMessage
{
    public const int nMsgID = 10210;

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetLongLength(userNo);
        
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveLong(stream, userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("REQ_EveryReward.Load() - Invalid message identifier");
        }

        userNo = Serializer.LoadLong(stream);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public long userNo;//玩家登录账号
    
    private bool bSubMessageFlag = false;

}

/// <summary>
/// Response with a received flag, a one-byte entry count, and that many Reward sub-messages written
/// one after another.
/// </summary>
public sealed class RES_EveryReward : IMessage
{
    public const int nMsgID = 10211;

    /// <summary>
    /// The list is created here, so Load can append to it and Save can enumerate it without a null
    /// check.
    /// </summary>
    public RES_EveryReward()
    {
        packsDatalst = new List<Reward>();
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int iTotalLength = 0;
        
        if (!bSubMessageFlag)
            iTotalLength += Serializer.GetIntLength(nMsgID);
        
        iTotalLength += Serializer.GetBooleanLength(hasReceive);
        
        // The count field is sized from lstCount, but the loop sizes every element actually in
        // packsDatalst, so lstCount must equal packsDatalst.Count for the bytes to read back
        // correctly. For example, lstCount 2 with three rewards gives a length and a Save output
        // that include three rewards, while Load reads only two and leaves the third in the
        // stream.
        iTotalLength += Serializer.GetByteLength(lstCount);
        for (int i = 0; i < packsDatalst.Count; i++)
            iTotalLength += Serializer.GetMessageLength(packsDatalst[i]);
        
        return iTotalLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        
        Serializer.SaveBoolean(stream, hasReceive);
        
        // The count is stored as one byte, so at most 255 rewards can be described; Save writes
        // every list element whatever this value is.
        Serializer.SaveByte(stream, lstCount);
        foreach (IMessage _v in packsDatalst)
        {
            // Each reward is written through SaveMessage, so its length is what GetMessageLength
            // reports for the same object.
            Serializer.SaveMessage(stream, _v);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int iSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (iSaveMsgID != nMsgID)
                throw new RENVIVIAException("RES_EveryReward.Load() - Invalid message identifier");
        }

        hasReceive = Serializer.LoadBoolean(stream);

        // The loop bound comes from the stream, not from the list, so the number of rewards read
        // is whatever the sender wrote in this byte.
        lstCount = Serializer.LoadByte(stream);
        
        for (int i = 0; i < lstCount; i++)
        {
            // A new Reward is built for each entry and filled by LoadMessage, so no entries share
            // state.
            Reward v = new Reward();
            Serializer.LoadMessage(stream, v);
            // Entries are appended and the list is not cleared first, so calling Load again on the
            // same instance adds to the rewards already held.
            packsDatalst.Add(v);
        }

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public bool hasReceive;//表示该奖励是否被领取
    public byte lstCount;//奖励池大小
    public List<Reward> packsDatalst;//奖励池
    
    private bool bSubMessageFlag = false;

}
