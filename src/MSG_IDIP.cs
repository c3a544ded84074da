/*
 * Defines the wire messages for listing mail, one mail entry and claiming all mail rewards, each
 * turning its fields into a binary stream and back. Every class follows one pattern: GetLength
 * predicts the byte count, Save writes the fields, and Load reads them back in exactly the same
 * order. Unless the sub-message flag is set, the stream starts with the class's message id in
 * network byte order, and Load checks that id. Each list is written as a four-byte big-endian
 * count followed by its elements through the shared Serializer helpers, and Load clears the list
 * and rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class RES_V180_MessageList : IMessage
{
    /// <summary>
    /// GetID, GetLength, Save and Load each repeat this number as a literal rather than reading the
    /// constant, so a new id must be changed in all five places.
    /// </summary>
    public const int nMsgID = 262086698;
    /// <summary>
    /// When true, GetLength, Save and Load all leave out the leading message id, so sender and
    /// receiver must set it the same way or every later field is read at the wrong offset.
    /// </summary>
    private bool bSubMessageFlag;

    public int resultCode;

    public List<MAILINFO_V160> giftMessageList;

    public List<MAILINFO_V160> normalMessageList;

    [DoNotGenCode(DoNotGenCodeOption.AllConstructor)]
    public RES_V180_MessageList()
    {
        // The lists start empty rather than null, so a fresh instance can be sized and saved at
        // once and writes a count of zero for each list.
        this.giftMessageList = new List<MAILINFO_V160>();
        this.normalMessageList = new List<MAILINFO_V160>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 262086698;
    }

    public override int GetLength()
    {
        // The sum follows the field order of Save; for example, with the flag false and both lists
        // empty, the result is GetIntLength(262086698) + GetIntLength(resultCode) + 4 + 4.
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(262086698);
        }

        num += Serializer.GetIntLength(this.resultCode);
        // The literal 4 covers the gift count, which Save writes through BinaryWriter.Write(int)
        // and not through Serializer, so its size is fixed at four bytes.
        num += 4;
        using (List<MAILINFO_V160>.Enumerator enumerator = this.giftMessageList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                // Each mail is handled as an IMessage, and the total is correct only if
                // Serializer.GetMessageLength agrees with what Serializer.SaveMessage writes for
                // that element.
                IMessage current = enumerator.Current;
                num += Serializer.GetMessageLength(current);
            }
        }

        // Four more bytes for the normal list's count, which sits between the two lists on the
        // wire.
        num += 4;
        using (List<MAILINFO_V160>.Enumerator enumerator2 = this.normalMessageList.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                IMessage current2 = enumerator2.Current;
                num += Serializer.GetMessageLength(current2);
            }
        }

        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The id is converted to big-endian before writing, and Load converts it back with
            // NetworkToHostOrder, so the id check passes whatever the byte order of the machine.
            stream.Write(IPAddress.HostToNetworkOrder(262086698));
        }

        Serializer.SaveInt(stream, this.resultCode);
        // The count is written before the elements so Load knows how many entries to read; a list
        // of two goes out as bytes 00 00 00 02.
        stream.Write(IPAddress.HostToNetworkOrder(this.giftMessageList.Count));
        using (List<MAILINFO_V160>.Enumerator enumerator = this.giftMessageList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IMessage current = enumerator.Current;
                Serializer.SaveMessage(stream, current);
            }
        }

        stream.Write(IPAddress.HostToNetworkOrder(this.normalMessageList.Count));
        using (List<MAILINFO_V160>.Enumerator enumerator2 = this.normalMessageList.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                IMessage current2 = enumerator2.Current;
                Serializer.SaveMessage(stream, current2);
            }
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong id throws before any field is assigned, so this object keeps its earlier
            // contents when the stream holds a different message.
            if (num != 262086698)
            {
                throw new RENVIVIAException("RES_V180_MessageList.Load() - Invalid message identifier");
            }
        }

        this.resultCode = Serializer.LoadInt(stream);
        // Clearing first makes a repeated Load on the same instance replace the entries rather
        // than add to them.
        this.giftMessageList.Clear();
        // A count of zero, or a negative value, skips the loop and leaves the list empty.
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            // Each entry gets its own instance, so no two list elements share state.
            MAILINFO_V160 giftMail = new MAILINFO_V160();
            Serializer.LoadMessage(stream, giftMail);
            this.giftMessageList.Add(giftMail);
        }

        // The normal list is read only after the whole gift list has been read, matching the order
        // in which Save writes them.
        this.normalMessageList.Clear();
        int num3 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int j = 0; j < num3; j++)
        {
            MAILINFO_V160 normalMail = new MAILINFO_V160();
            Serializer.LoadMessage(stream, normalMail);
            this.normalMessageList.Add(normalMail);
        }
    }

    /// <summary>
    /// Set this before GetLength, Save or Load, since all three check it on each call.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}

/// <summary>
/// One mail entry: fifteen fields written in a fixed order, with no lists and no nested messages.
/// </summary>
[Hotfix]
public sealed class MAILINFO_V220 : IMessage
{
    public const int nMsgID = 10252;
    private bool bSubMessageFlag;

    public long nMailID;

    public int nMailType;

    public int nEventType;

    public int nEventSubType;

    public CommonRewardType nRewardType;

    public uint nRewardAmount;

    public string strFriendMid;

    public long remainTime;

    public string strContents;

    public string playerName;

    public string playerIconUrl;

    public string msgContains;

    public bool isRead;

    public long mailTime;

    public long playerNum;

    [DoNotGenCode(DoNotGenCodeOption.AllConstructor)]
    public MAILINFO_V220()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10252;
    }

    public override int GetLength()
    {
        // Only the id and the five strings vary in size here; the string lengths depend on the
        // text content under the "utf-8" encoding passed to the Serializer.
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(10252);
        }

        num += Serializer.GetLongLength(this.nMailID);
        num += Serializer.GetIntLength(this.nMailType);
        num += Serializer.GetIntLength(this.nEventType);
        num += Serializer.GetIntLength(this.nEventSubType);
        // The reward type is sized and saved as its uint value, and Load casts it back, so the
        // enum travels as a plain number.
        num += Serializer.GetUIntLength((uint) this.nRewardType);
        num += Serializer.GetUIntLength(this.nRewardAmount);
        // The same "utf-8" name is passed here and in SaveString, which keeps the predicted length
        // in line with the bytes actually written.
        num += Serializer.GetStringLength(this.strFriendMid, "utf-8");
        num += Serializer.GetLongLength(this.remainTime);
        num += Serializer.GetStringLength(this.strContents, "utf-8");
        num += Serializer.GetStringLength(this.playerName, "utf-8");
        num += Serializer.GetStringLength(this.playerIconUrl, "utf-8");
        num += Serializer.GetStringLength(this.msgContains, "utf-8");
        num += Serializer.GetBooleanLength(this.isRead);
        num += Serializer.GetLongLength(this.mailTime);
        // playerNum is the last field in GetLength, Save and Load alike; a new field must be added
        // at the same position in all three.
        return num + Serializer.GetLongLength(this.playerNum);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(10252));
        }

        // The write order from here on is the wire format itself: nothing marks where one field
        // ends, so Load must read these in the same sequence.
        Serializer.SaveLong(stream, this.nMailID);
        Serializer.SaveInt(stream, this.nMailType);
        Serializer.SaveInt(stream, this.nEventType);
        Serializer.SaveInt(stream, this.nEventSubType);
        Serializer.SaveUInt(stream, (uint) this.nRewardType);
        Serializer.SaveUInt(stream, this.nRewardAmount);
        Serializer.SaveString(stream, this.strFriendMid, "utf-8");
        Serializer.SaveLong(stream, this.remainTime);
        Serializer.SaveString(stream, this.strContents, "utf-8");
        Serializer.SaveString(stream, this.playerName, "utf-8");
        Serializer.SaveString(stream, this.playerIconUrl, "utf-8");
        Serializer.SaveString(stream, this.msgContains, "utf-8");
        Serializer.SaveBoolean(stream, this.isRead);
        Serializer.SaveLong(stream, this.mailTime);
        Serializer.SaveLong(stream, this.playerNum);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 10252)
            {
                throw new RENVIVIAException("MAILINFO_V220.Load() - Invalid message identifier");
            }
        }

        this.nMailID = Serializer.LoadLong(stream);
        this.nMailType = Serializer.LoadInt(stream);
        this.nEventType = Serializer.LoadInt(stream);
        this.nEventSubType = Serializer.LoadInt(stream);
        // The cast accepts any uint read from the stream; a number with no matching named
        // CommonRewardType value still becomes an enum value without error.
        this.nRewardType = (CommonRewardType) Serializer.LoadUInt(stream);
        this.nRewardAmount = Serializer.LoadUInt(stream);
        // The strings are read back with the same encoding name used to write them, so the text
        // round-trips only while both sides keep "utf-8".
        this.strFriendMid = Serializer.LoadString(stream, "utf-8");
        this.remainTime = Serializer.LoadLong(stream);
        this.strContents = Serializer.LoadString(stream, "utf-8");
        this.playerName = Serializer.LoadString(stream, "utf-8");
        this.playerIconUrl = Serializer.LoadString(stream, "utf-8");
        this.msgContains = Serializer.LoadString(stream, "utf-8");
        this.isRead = Serializer.LoadBoolean(stream);
        this.mailTime = Serializer.LoadLong(stream);
        this.playerNum = Serializer.LoadLong(stream);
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

/// <summary>
/// A request with no payload: apart from the id, it carries nothing.
/// </summary>
[Hotfix]
public sealed class REQ_V220_MessageList : IMessage
{
    public const int nMsgID = 10250;
    private bool bSubMessageFlag;

    [DoNotGenCode(DoNotGenCodeOption.AllConstructor)]
    public REQ_V220_MessageList()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10250;
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(10250);
        }

        // With the sub-message flag set this returns 0, and Save writes no bytes at all.
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(10250));
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // Load reads only the id, so when the flag is set it consumes nothing from the stream.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 10250)
            {
                throw new RENVIVIAException("REQ_V220_MessageList.Load() - Invalid message identifier");
            }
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

/// <summary>
/// The response holds a result code, three mail lists and two trailing bytes, in that order on the
/// wire.
/// </summary>
[Hotfix]
public sealed class RES_V220_MessageList : IMessage
{
    public const int nMsgID = 10251;
    private bool bSubMessageFlag;

    public int resultCode;

    public List<MAILINFO_V220> giftMessageList;

    public List<MAILINFO_V220> normalMessageList;

    public List<MAILINFO_V220> friendMessageList;

    public byte getHeartMaxNum;

    public byte getHeartNum;

    [DoNotGenCode(DoNotGenCodeOption.AllConstructor)]
    public RES_V220_MessageList()
    {
        this.giftMessageList = new List<MAILINFO_V220>();
        this.normalMessageList = new List<MAILINFO_V220>();
        this.friendMessageList = new List<MAILINFO_V220>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10251;
    }

    public override int GetLength()
    {
        // For example, with the flag false, one gift mail of length L and the other two lists
        // empty, the total is GetIntLength(10251) + GetIntLength(resultCode) + 4 + L + 4 + 4 + the
        // two byte lengths.
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(10251);
        }

        num += Serializer.GetIntLength(this.resultCode);
        num += 4;
        using (List<MAILINFO_V220>.Enumerator enumerator = this.giftMessageList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IMessage current = enumerator.Current;
                num += Serializer.GetMessageLength(current);
            }
        }

        num += 4;
        using (List<MAILINFO_V220>.Enumerator enumerator2 = this.normalMessageList.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                IMessage current2 = enumerator2.Current;
                num += Serializer.GetMessageLength(current2);
            }
        }

        // The friend list comes third, so its count follows the last normal-list element directly.
        num += 4;
        using (List<MAILINFO_V220>.Enumerator enumerator3 = this.friendMessageList.GetEnumerator())
        {
            while (enumerator3.MoveNext())
            {
                IMessage current3 = enumerator3.Current;
                num += Serializer.GetMessageLength(current3);
            }
        }

        // The two heart bytes come after all three lists, so Load can reach them only by first
        // reading every list element.
        num += Serializer.GetByteLength(this.getHeartMaxNum);
        return num + Serializer.GetByteLength(this.getHeartNum);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(10251));
        }

        Serializer.SaveInt(stream, this.resultCode);
        stream.Write(IPAddress.HostToNetworkOrder(this.giftMessageList.Count));
        using (List<MAILINFO_V220>.Enumerator enumerator = this.giftMessageList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IMessage current = enumerator.Current;
                Serializer.SaveMessage(stream, current);
            }
        }

        stream.Write(IPAddress.HostToNetworkOrder(this.normalMessageList.Count));
        using (List<MAILINFO_V220>.Enumerator enumerator2 = this.normalMessageList.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                IMessage current2 = enumerator2.Current;
                Serializer.SaveMessage(stream, current2);
            }
        }

        // Each list count is taken from its current Count while saving, so changing a list between
        // GetLength and Save makes the predicted length wrong.
        stream.Write(IPAddress.HostToNetworkOrder(this.friendMessageList.Count));
        using (List<MAILINFO_V220>.Enumerator enumerator3 = this.friendMessageList.GetEnumerator())
        {
            while (enumerator3.MoveNext())
            {
                IMessage current3 = enumerator3.Current;
                Serializer.SaveMessage(stream, current3);
            }
        }

        // Saved as single bytes, so each heart value is limited to 0 to 255 by its byte type.
        Serializer.SaveByte(stream, this.getHeartMaxNum);
        Serializer.SaveByte(stream, this.getHeartNum);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 10251)
            {
                throw new RENVIVIAException("RES_V220_MessageList.Load() - Invalid message identifier");
            }
        }

        this.resultCode = Serializer.LoadInt(stream);
        this.giftMessageList.Clear();
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            MAILINFO_V220 giftMail = new MAILINFO_V220();
            Serializer.LoadMessage(stream, giftMail);
            this.giftMessageList.Add(giftMail);
        }

        this.normalMessageList.Clear();
        int num3 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int j = 0; j < num3; j++)
        {
            MAILINFO_V220 normalMail = new MAILINFO_V220();
            Serializer.LoadMessage(stream, normalMail);
            this.normalMessageList.Add(normalMail);
        }

        // Like the other two lists, the friend list is cleared before refilling, so earlier
        // entries do not survive a reload.
        this.friendMessageList.Clear();
        int num4 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int k = 0; k < num4; k++)
        {
            MAILINFO_V220 friendMail = new MAILINFO_V220();
            Serializer.LoadMessage(stream, friendMail);
            this.friendMessageList.Add(friendMail);
        }

        // These reads come last, after all three list loops, matching the order in which Save
        // writes them.
        this.getHeartMaxNum = Serializer.LoadByte(stream);
        this.getHeartNum = Serializer.LoadByte(stream);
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

/// <summary>
/// A request whose whole payload is one long user number after the optional id.
/// </summary>
[Hotfix]
public sealed class REQ_V1_ReceivePresentInMailAllBox : IMessage
{
    public const int nMsgID = 10420;
    private bool bSubMessageFlag;

    public long nUserNo;

    [DoNotGenCode(DoNotGenCodeOption.AllConstructor)]
    public REQ_V1_ReceivePresentInMailAllBox()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10420;
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(10420);
        }

        // For example, with the flag false, the length is GetIntLength(10420) +
        // GetLongLength(nUserNo), the same two values Save writes.
        return num + Serializer.GetLongLength(this.nUserNo);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(10420));
        }

        Serializer.SaveLong(stream, this.nUserNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 10420)
            {
                throw new RENVIVIAException("REQ_V1_ReceivePresentInMailAllBox.Load() - Invalid message identifier");
            }
        }

        this.nUserNo = Serializer.LoadLong(stream);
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

/// <summary>
/// The response carries an error code followed by a list of MailRewardData entries written with the
/// same count-then-elements layout as the mail lists.
/// </summary>
[Hotfix]
public sealed class RES_V1_ReceivePresentInMailAllBox : IMessage
{
    public const int nMsgID = 10421;
    private bool bSubMessageFlag;

    public int nErrCode;

    public List<MailRewardData> listMailRewardData;

    [DoNotGenCode(DoNotGenCodeOption.AllConstructor)]
    public RES_V1_ReceivePresentInMailAllBox()
    {
        this.listMailRewardData = new List<MailRewardData>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10421;
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(10421);
        }

        num += Serializer.GetIntLength(this.nErrCode);
        // The literal 4 is the reward count written with stream.Write, which is not sized through
        // the Serializer.
        num += 4;
        using (List<MailRewardData>.Enumerator enumerator = this.listMailRewardData.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                // Each MailRewardData is assigned to IMessage and sized by the Serializer, so its
                // own GetLength decides this total.
                IMessage current = enumerator.Current;
                num += Serializer.GetMessageLength(current);
            }
        }

        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(10421));
        }

        Serializer.SaveInt(stream, this.nErrCode);
        // An empty reward list still writes a four-byte zero count, so Load always finds a count
        // after the error code.
        stream.Write(IPAddress.HostToNetworkOrder(this.listMailRewardData.Count));
        using (List<MailRewardData>.Enumerator enumerator = this.listMailRewardData.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IMessage current = enumerator.Current;
                Serializer.SaveMessage(stream, current);
            }
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 10421)
            {
                throw new RENVIVIAException("RES_V1_ReceivePresentInMailAllBox.Load() - Invalid message identifier");
            }
        }

        // The error code is read before the list, matching the order in which Save writes them.
        this.nErrCode = Serializer.LoadInt(stream);
        this.listMailRewardData.Clear();
        // The count sets how many MailRewardData instances are created and loaded; each is read in
        // full before the next begins.
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num2; i++)
        {
            MailRewardData mailRewardData = new MailRewardData();
            Serializer.LoadMessage(stream, mailRewardData);
            this.listMailRewardData.Add(mailRewardData);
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
