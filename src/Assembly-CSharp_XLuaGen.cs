/*
 * Defines binary records and network messages that write and read their fields in a fixed order
 * through the shared RENVIVIA.Translator.Serializer helpers. The record classes offer GetLength,
 * Load and Save and carry no header. The RENVIVIA.IMessage subclasses put a 4-byte message
 * identifier in front of their fields unless they are flagged as sub-messages. The stream holds no
 * field names, so for each type Save, Load and any GetLength that sums fields must walk the same
 * fields in the same order; one mismatch shifts every later read. Lists are framed by a one-byte
 * count followed by their entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

/// <summary>
/// Four ints are written back to back, with no header or count. Load assigns every field, so one
/// instance can be reused for record after record.
/// </summary>
public sealed class MapExtraItemLimit
{
    public int itemId;
    public int limitCount;
    public int startTime;
    public int endTime;

    /// <summary>
    /// Adds the serialized size of each of the four fields that Save writes, so a caller can size a
    /// buffer before calling Save.
    /// </summary>
    public int GetLength()
    {
        int length = 0;
        length += RENVIVIA.Translator.Serializer.GetIntLength(itemId);
        length += RENVIVIA.Translator.Serializer.GetIntLength(limitCount);
        length += RENVIVIA.Translator.Serializer.GetIntLength(startTime);
        length += RENVIVIA.Translator.Serializer.GetIntLength(endTime);
        return length;
    }

    /// <summary>
    /// Reads in the order itemId, limitCount, startTime, endTime. This must match Save exactly:
    /// swapping two lines here would put one field's value into another without any error.
    /// </summary>
    public void Load(BinaryReader stream)
    {
        itemId = RENVIVIA.Translator.Serializer.LoadInt(stream);
        limitCount = RENVIVIA.Translator.Serializer.LoadInt(stream);
        startTime = RENVIVIA.Translator.Serializer.LoadInt(stream);
        endTime = RENVIVIA.Translator.Serializer.LoadInt(stream);
    }

    public void Save(BinaryWriter stream)
    {
        RENVIVIA.Translator.Serializer.SaveInt(stream, itemId);
        RENVIVIA.Translator.Serializer.SaveInt(stream, limitCount);
        RENVIVIA.Translator.Serializer.SaveInt(stream, startTime);
        RENVIVIA.Translator.Serializer.SaveInt(stream, endTime);
    }
}

/// <summary>
/// On the wire this is an int followed by a boolean, in the same order in GetLength, Load and Save.
/// </summary>
public sealed class DailyLevelRewardReceiveBean
{
    public int levelRank;
    public bool isReceive;

    public int GetLength()
    {
        int length = 0;
        length += RENVIVIA.Translator.Serializer.GetIntLength(levelRank);
        length += RENVIVIA.Translator.Serializer.GetBooleanLength(isReceive);
        return length;
    }

    public void Load(BinaryReader stream)
    {
        levelRank = RENVIVIA.Translator.Serializer.LoadInt(stream);
        isReceive = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
    }

    public void Save(BinaryWriter stream)
    {
        RENVIVIA.Translator.Serializer.SaveInt(stream, levelRank);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, isReceive);
    }
}

/// <summary>
/// The wire layout is friend_no, a byte-counted list of ints, friend_value, invited_time and then
/// the UTF-8 string avataUrl.
/// </summary>
public sealed class FriendInviteRewardReceiveBean
{
    public long friend_no;
    /// <summary>
    /// The list is created up front so Load can clear and refill it without a null check.
    /// </summary>
    public List<int> receivedValueList = new List<int>();
    public int friend_value;
    public long invited_time;
    public string avataUrl;

    public int GetLength()
    {
        return 0;
    }

    public void Load(BinaryReader stream)
    {
        friend_no = RENVIVIA.Translator.Serializer.LoadLong(stream);
        // The count is one byte, so this reads 0 to 255 entries. A count of zero leaves the list
        // empty and goes straight on to friend_value.
        byte count = RENVIVIA.Translator.Serializer.LoadByte(stream);
        // Clearing first stops entries from an earlier Load piling up when the instance is reused.
        receivedValueList.Clear();
        for (int i = 0; i < count; i++)
        {
            receivedValueList.Add(RENVIVIA.Translator.Serializer.LoadInt(stream));
        }
        friend_value = RENVIVIA.Translator.Serializer.LoadInt(stream);
        invited_time = RENVIVIA.Translator.Serializer.LoadLong(stream);
        avataUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
    }

    public void Save(BinaryWriter stream)
    {
        RENVIVIA.Translator.Serializer.SaveLong(stream, friend_no);
        // The count prefix is a single byte, so the list must hold at most 255 values for Load to
        // read back what Save wrote.
        RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)receivedValueList.Count);
        foreach (int value in receivedValueList)
        {
            RENVIVIA.Translator.Serializer.SaveInt(stream, value);
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, friend_value);
        RENVIVIA.Translator.Serializer.SaveLong(stream, invited_time);
        RENVIVIA.Translator.Serializer.SaveString(stream, avataUrl, "utf-8");
    }
}

/// <summary>
/// The wire layout is inviteValue, a byte-counted list of rewards (two ints each, type then amount)
/// and then the UTF-8 string desc.
/// </summary>
public sealed class FriendInviteRewardBean
{
    public int inviteValue;
    public List<Reward> rewardList = new List<Reward>();
    public string desc;

    public int GetLength()
    {
        return 0;
    }

    public void Load(BinaryReader stream)
    {
        inviteValue = RENVIVIA.Translator.Serializer.LoadInt(stream);
        // Same one-byte framing as the list in FriendInviteRewardReceiveBean: 0 to 255 rewards,
        // and the list is cleared before it is refilled.
        byte count = RENVIVIA.Translator.Serializer.LoadByte(stream);
        rewardList.Clear();
        for (int i = 0; i < count; i++)
        {
            Reward reward = new Reward();
            // Casting an int to an enum in C# does not check that the value names a defined
            // member, so unknown reward types pass through unchanged.
            reward.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadInt(stream);
            // The amount is a uint but is sent as an int. In the default unchecked context the
            // cast keeps the bits: 4294967295 is saved as -1 and read back as 4294967295.
            reward.rewardAmount = (uint)RENVIVIA.Translator.Serializer.LoadInt(stream);
            rewardList.Add(reward);
        }
        desc = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
    }

    public void Save(BinaryWriter stream)
    {
        RENVIVIA.Translator.Serializer.SaveInt(stream, inviteValue);
        RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)rewardList.Count);
        foreach (Reward reward in rewardList)
        {
            // Type is written before amount, which is the order the Load loop expects for each
            // reward.
            RENVIVIA.Translator.Serializer.SaveInt(stream, (int)reward.rewardType);
            RENVIVIA.Translator.Serializer.SaveInt(stream, (int)reward.rewardAmount);
        }
        RENVIVIA.Translator.Serializer.SaveString(stream, desc, "utf-8");
    }
}

/// <summary>
/// Only the three strings go on the wire. sortIndex is not serialized.
/// </summary>
public sealed class RegionUserInfoBean
{
    public string game_uid;
    public string username;
    public string userpwd;
    /// <summary>
    /// This field is not in GetLength, Load or Save, so it stays local and keeps its value across a
    /// Load.
    /// </summary>
    public int sortIndex;

    public int GetLength()
    {
        int length = 0;
        length += RENVIVIA.Translator.Serializer.GetStringLength(game_uid, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetStringLength(username, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetStringLength(userpwd, "utf-8");
        return length;
    }

    public void Load(BinaryReader stream)
    {
        // This class uses the LoadStringUTF8/SaveStringUTF8 pair rather than LoadString with a
        // charset. Load and Save use the same pair, which keeps them symmetric.
        game_uid = RENVIVIA.Translator.Serializer.LoadStringUTF8(stream);
        username = RENVIVIA.Translator.Serializer.LoadStringUTF8(stream);
        userpwd = RENVIVIA.Translator.Serializer.LoadStringUTF8(stream);
    }

    public void Save(BinaryWriter stream)
    {
        RENVIVIA.Translator.Serializer.SaveStringUTF8(stream, game_uid);
        RENVIVIA.Translator.Serializer.SaveStringUTF8(stream, username);
        RENVIVIA.Translator.Serializer.SaveStringUTF8(stream, userpwd);
    }
}

/// <summary>
/// Request message. The identifier header comes first, then sixteen body fields: mostly UTF-8
/// strings, plus a byte and four sbytes.
/// </summary>
public sealed class REQ_V120_UserVerify : RENVIVIA.IMessage
{
    /// <summary>
    /// This value is written as the header and must match on Load, or Load throws.
    /// </summary>
    public const int nMsgID = 6158202;
    private const string Charset = "utf-8";

    /// <summary>
    /// When true, the identifier header is left out of GetLength, Save and Load, so the message
    /// body can be embedded in another stream. The writer and the reader must use the same setting;
    /// otherwise the reader takes body bytes as the identifier and throws, or takes the identifier
    /// as body data.
    /// </summary>
    private bool bSubMessageFlag = false;
    public string strMid;
    public byte loginType;
    public string strNick;
    public string strAccessToken;
    public string strAppId;
    public string strCountryCode;
    public string strAcceptLanguage;
    public string strVerifyToken;
    public sbyte osType;
    public sbyte majorNo;
    public sbyte minorNo;
    public sbyte buildNo;
    public string strDevice;
    public string strOs;
    public string strMac;
    public string iconUrl;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int length = 0;
        // The header is counted only when Save will actually write it, so the length matches the
        // bytes produced.
        if (!bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += RENVIVIA.Translator.Serializer.GetStringLength(strMid, Charset);
        length += RENVIVIA.Translator.Serializer.GetByteLength(loginType);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strNick, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strAccessToken, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strAppId, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strCountryCode, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strAcceptLanguage, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strVerifyToken, Charset);
        length += RENVIVIA.Translator.Serializer.GetSByteLength(osType);
        length += RENVIVIA.Translator.Serializer.GetSByteLength(majorNo);
        length += RENVIVIA.Translator.Serializer.GetSByteLength(minorNo);
        length += RENVIVIA.Translator.Serializer.GetSByteLength(buildNo);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strDevice, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strOs, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strMac, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(iconUrl, Charset);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder turns the value into big-endian order before BinaryWriter writes
            // it in little-endian form, so the identifier goes out in network byte order on any
            // host.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The body order is fixed. Load and GetLength list the same fields in the same sequence,
        // so a new field must be added at the same position in all three.
        RENVIVIA.Translator.Serializer.SaveString(stream, strMid, Charset);
        RENVIVIA.Translator.Serializer.SaveByte(stream, loginType);
        RENVIVIA.Translator.Serializer.SaveString(stream, strNick, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, strAccessToken, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, strAppId, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, strCountryCode, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, strAcceptLanguage, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, strVerifyToken, Charset);
        RENVIVIA.Translator.Serializer.SaveSByte(stream, osType);
        RENVIVIA.Translator.Serializer.SaveSByte(stream, majorNo);
        RENVIVIA.Translator.Serializer.SaveSByte(stream, minorNo);
        RENVIVIA.Translator.Serializer.SaveSByte(stream, buildNo);
        RENVIVIA.Translator.Serializer.SaveString(stream, strDevice, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, strOs, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, strMac, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, iconUrl, Charset);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // This reverses the header write: read the raw int, then convert from network order.
            // If the identifier does not match, Load throws before any field is assigned, so the
            // instance keeps its earlier values.
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_V120_UserVerify.Load() - Invalid message identifier");
            }
        }
        // Body fields are read in exactly the order Save writes them.
        strMid = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        loginType = RENVIVIA.Translator.Serializer.LoadByte(stream);
        strNick = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        strAccessToken = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        strAppId = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        strCountryCode = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        strAcceptLanguage = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        strVerifyToken = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        osType = RENVIVIA.Translator.Serializer.LoadSByte(stream);
        majorNo = RENVIVIA.Translator.Serializer.LoadSByte(stream);
        minorNo = RENVIVIA.Translator.Serializer.LoadSByte(stream);
        buildNo = RENVIVIA.Translator.Serializer.LoadSByte(stream);
        strDevice = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        strOs = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        strMac = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        iconUrl = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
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
/// Response message. Its body is an error code, a long user number, three UTF-8 strings, two
/// booleans and a short.
/// </summary>
public sealed class RES_V120_UserVerify : RENVIVIA.IMessage
{
    /// <summary>
    /// This value is written as the header and must match on Load, or Load throws.
    /// </summary>
    public const int nMsgID = 144904186;
    private const string Charset = "utf-8";

    /// <summary>
    /// Same sub-message switch as in the request: true drops the identifier header from length,
    /// write and read.
    /// </summary>
    private bool bSubMessageFlag = false;
    public int nErrCode;
    public long nUserNo;
    public string strMid;
    public string name;
    public string iconUrl;
    public bool hasModify;
    public bool isNewUser;
    public short nLastUnlockStage;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            // The header is counted only when Save will write it.
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        length += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strMid, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(name, Charset);
        length += RENVIVIA.Translator.Serializer.GetStringLength(iconUrl, Charset);
        length += RENVIVIA.Translator.Serializer.GetBooleanLength(hasModify);
        length += RENVIVIA.Translator.Serializer.GetBooleanLength(isNewUser);
        length += RENVIVIA.Translator.Serializer.GetShortLength(nLastUnlockStage);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // The identifier is written in network byte order, like the request's header.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        // nErrCode comes first in the body, straight after the header; Load reads it first as
        // well.
        RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
        RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
        RENVIVIA.Translator.Serializer.SaveString(stream, strMid, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, name, Charset);
        RENVIVIA.Translator.Serializer.SaveString(stream, iconUrl, Charset);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, hasModify);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, isNewUser);
        RENVIVIA.Translator.Serializer.SaveShort(stream, nLastUnlockStage);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Read the header, convert it to host order and check it before reading the body; on a
            // mismatch no field is changed.
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V120_UserVerify.Load() - Invalid message identifier");
            }
        }
        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        strMid = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        name = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        iconUrl = RENVIVIA.Translator.Serializer.LoadString(stream, Charset);
        hasModify = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        isNewUser = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        nLastUnlockStage = RENVIVIA.Translator.Serializer.LoadShort(stream);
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
/// Request message with two UTF-8 strings and one option byte. It uses the literal "utf-8" instead
/// of a Charset constant, which is the same encoding.
/// </summary>
public sealed class REQ_UserLogout : RENVIVIA.IMessage
{
    /// <summary>
    /// This value is written as the header and must match on Load, or Load throws.
    /// </summary>
    public const int nMsgID = 10550;

    /// <summary>
    /// When true, the identifier header is skipped in all three of GetLength, Save and Load.
    /// </summary>
    private bool bSubMessageFlag = false;
    public string strMid;
    public string strAppId;
    public byte option;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += RENVIVIA.Translator.Serializer.GetStringLength(strMid, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetStringLength(strAppId, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetByteLength(option);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // The header is written in network byte order only for top-level messages.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveString(stream, strMid, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, strAppId, "utf-8");
        RENVIVIA.Translator.Serializer.SaveByte(stream, option);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A wrong identifier throws before strMid, strAppId or option are touched.
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_UserLogout.Load() - Invalid message identifier");
            }
        }
        strMid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        strAppId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        option = RENVIVIA.Translator.Serializer.LoadByte(stream);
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
/// Response message carrying an error code, the user number and a UTF-8 string, in that order.
/// </summary>
public sealed class RES_UserLogout : RENVIVIA.IMessage
{
    /// <summary>
    /// This value is written as the header and must match on Load, or Load throws.
    /// </summary>
    public const int nMsgID = 10551;

    private bool bSubMessageFlag = false;
    public int nErrCode;
    public long nUserNo;
    public string strMid;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            // The header is counted only when Save will write it.
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        length += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        length += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strMid, "utf-8");
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Header first, then the body in the same order that Load reads it.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
        RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
        RENVIVIA.Translator.Serializer.SaveString(stream, strMid, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Converts the header from network order and checks it before the body is read.
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_UserLogout.Load() - Invalid message identifier");
            }
        }
        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        strMid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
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
/// Request message with no body. On the wire it is only the identifier header. With the sub-message
/// flag set, GetLength returns 0, Save writes nothing and Load reads nothing.
/// </summary>
public sealed class REQ_UserInven : RENVIVIA.IMessage
{
    /// <summary>
    /// This identifier is the whole payload of the message, so the check on Load is the only
    /// validation it gets.
    /// </summary>
    public const int nMsgID = 117124458;

    private bool bSubMessageFlag = false;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!bSubMessageFlag)
        {
            // Without the flag the length is just the header's int length; with it the sum stays
            // 0.
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // When the header is written it is the only write, because the message has no fields.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Load only consumes and checks the header; a mismatch throws, and there is no body to
            // assign.
            int id = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_UserInven.Load() - Invalid message identifier");
            }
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
