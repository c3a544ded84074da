/*
 * Defines request and response messages, each serialized as an optional leading message ID in
 * network byte order followed by its fields. The requests carry only a 64-bit user number, while
 * the responses carry an error code or two flags plus a byte-counted list of Reward sub-messages.
 * In every class GetLength, Save and Load walk the same fields in the same order, so a field added
 * to one must be added to all three at the same position. The private sub-message flag, set
 * through SetSubMessageFlag before any of those calls, makes all three skip the leading ID.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Response with ID 0x272F whose body is an int error code followed by a byte count and that many
/// Reward sub-messages.
/// </summary>
public sealed class RES_GetFirstPaymentReward : IMessage
{
    public int error;
    /// <summary>
    /// Count sent on the wire ahead of the list. Load reads exactly this many Reward messages and,
    /// being a byte, it limits that to 0–255, so it should equal rewardInfo.Count when saving.
    /// </summary>
    public byte rewardCount;
    /// <summary>
    /// Created empty in the constructor. Load appends to it without clearing, so a second Load on
    /// the same instance accumulates entries.
    /// </summary>
    public List<Reward> rewardInfo;
    public const int nMsgID = 0x272F;
    /// <summary>
    /// When true, GetLength, Load and Save all leave out the leading message ID. It stays false
    /// unless SetSubMessageFlag changes it.
    /// </summary>
    private bool bSubMessageFlag;

    public RES_GetFirstPaymentReward()
    {
        this.rewardInfo = new List<Reward>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x272F;
    }

    public override int GetLength()
    {
        // Sums the sizes of what Save writes, in the same order. For example, with the flag clear
        // and two rewards it is the ID int, the error int, the count byte and both Reward lengths.
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x272F);
        }
        intLength += Serializer.GetIntLength(this.error);
        intLength += Serializer.GetByteLength(this.rewardCount);
        for (int i = 0; i < this.rewardInfo.Count; i++)
        {
            intLength += Serializer.GetMessageLength(this.rewardInfo[i]);
        }
        return intLength;
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The ID is read as a raw four-byte int and converted from network (big-endian) order,
            // which matches the HostToNetworkOrder write in Save.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x272F)
            {
                throw new RENVIVIAException("RES_GetFirstPaymentReward.Load() - Invalid message identifier");
            }
        }
        this.error = Serializer.LoadInt(stream);
        // Only a zero error code is followed by the count and list. For any other code reading
        // stops here, and rewardCount and rewardInfo keep whatever they held before.
        if (this.error == 0)
        {
            this.rewardCount = Serializer.LoadByte(stream);
            for (int i = 0; i < this.rewardCount; i++)
            {
                // Each entry is a new Reward filled by Serializer.LoadMessage from the current
                // stream position.
                Reward item = new Reward();
                Serializer.LoadMessage(stream, item);
                this.rewardInfo.Add(item);
            }
        }
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // HostToNetworkOrder followed by BinaryWriter.Write(int) puts the ID on the wire as
            // four big-endian bytes whatever the host byte order.
            stream.Write(IPAddress.HostToNetworkOrder(0x272F));
        }
        Serializer.SaveInt(stream, this.error);
        Serializer.SaveByte(stream, this.rewardCount);
        // Every list entry is written in list order after the count byte. The reader relies on the
        // count byte, not on the list, to know how many follow.
        using (List<Reward>.Enumerator enumerator = this.rewardInfo.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IMessage obj2 = enumerator.Current;
                Serializer.SaveMessage(stream, obj2);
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
/// Request with ID 0x272E carrying only userNo. With the flag clear its length is the ID int plus
/// the long; with the flag set it is just the long.
/// </summary>
public sealed class REQ_GetFirstPaymentReward : IMessage
{
    public long userNo;
    public const int nMsgID = 0x272E;
    private bool bSubMessageFlag;

    public REQ_GetFirstPaymentReward()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x272E;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x272E);
        }
        return (intLength + Serializer.GetLongLength(this.userNo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x272E)
            {
                throw new RENVIVIAException("REQ_GetFirstPaymentReward.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(0x272E));
        }
        Serializer.SaveLong(stream, this.userNo);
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
/// Response with ID 0x2725 holding two booleans, a byte count and a Reward list. Unlike
/// RES_GetFirstPaymentReward, it has no error code, so the list is always present.
/// </summary>
public sealed class RES_FirstPaymentRewardInfo : IMessage
{
    public bool isGet;
    public bool canGet;
    public byte rewardCount;
    public List<Reward> rewardInfo;
    public const int nMsgID = 0x2725;
    private bool bSubMessageFlag;

    public RES_FirstPaymentRewardInfo()
    {
        this.rewardInfo = new List<Reward>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x2725;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x2725);
        }
        // The fields are counted in the order Save writes them: isGet, canGet, the count, then
        // each Reward's own length.
        intLength += Serializer.GetBooleanLength(this.isGet);
        intLength += Serializer.GetBooleanLength(this.canGet);
        intLength += Serializer.GetByteLength(this.rewardCount);
        for (int i = 0; i < this.rewardInfo.Count; i++)
        {
            intLength += Serializer.GetMessageLength(this.rewardInfo[i]);
        }
        return intLength;
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x2725)
            {
                throw new RENVIVIAException("RES_FirstPaymentRewardInfo.Load() - Invalid message identifier");
            }
        }
        this.isGet = Serializer.LoadBoolean(stream);
        this.canGet = Serializer.LoadBoolean(stream);
        this.rewardCount = Serializer.LoadByte(stream);
        // Reads exactly rewardCount entries and appends them to the existing list. A count of 0
        // adds nothing.
        for (int i = 0; i < this.rewardCount; i++)
        {
            Reward item = new Reward();
            Serializer.LoadMessage(stream, item);
            this.rewardInfo.Add(item);
        }
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(0x2725));
        }
        Serializer.SaveBoolean(stream, this.isGet);
        Serializer.SaveBoolean(stream, this.canGet);
        Serializer.SaveByte(stream, this.rewardCount);
        using (List<Reward>.Enumerator enumerator = this.rewardInfo.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                IMessage obj2 = enumerator.Current;
                Serializer.SaveMessage(stream, obj2);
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
/// Request with ID 0x2724 laid out like REQ_GetFirstPaymentReward: the optional ID, then userNo as
/// a long.
/// </summary>
public sealed class REQ_FirstPaymentRewardInfo : IMessage
{
    public long userNo;
    public const int nMsgID = 0x2724;
    private bool bSubMessageFlag;

    public REQ_FirstPaymentRewardInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x2724;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x2724);
        }
        return (intLength + Serializer.GetLongLength(this.userNo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x2724)
            {
                throw new RENVIVIAException("REQ_FirstPaymentRewardInfo.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(0x2724));
        }
        Serializer.SaveLong(stream, this.userNo);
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
