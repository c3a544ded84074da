/*
 * Response to an event level result: a signed result code, unsigned level, score, medal, point and
 * reward fields, two flags, and the reward type held as an enum. Save writes them after the
 * optional message ID, Load reads them in the same order, and GetLength sums the matching lengths.
 * Moving a field in one method without the others shifts every later value. The reward type
 * crosses the wire as a uint and is cast back to the enum on load.
 */
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;
using System.IO;
using System.Net;

public sealed class RES_V200_EventLevelResult : IMessage
{
    public const int nMsgID = 117917402;
    private bool bSubMessageFlag;
    public int resultCode;
    public uint levelId;
    public uint score;
    public bool isComplete;
    public uint medal;
    public uint clearPoint;
    /// <summary>
    /// Held as the enum but sent as a uint, through explicit casts in GetLength, Save and Load.
    /// </summary>
    public CommonRewardType clearRewardType;
    public uint clearRewardAmount;
    public bool isItemConsumeOnLevelStart;

    public RES_V200_EventLevelResult()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(this.resultCode);

        nLength += Serializer.GetUIntLength(this.levelId);

        nLength += Serializer.GetUIntLength(this.score);

        nLength += Serializer.GetBooleanLength(this.isComplete);

        nLength += Serializer.GetUIntLength(this.medal);

        nLength += Serializer.GetUIntLength(this.clearPoint);

        // Measured as a uint, the same width Save writes for it.
        nLength += Serializer.GetUIntLength((uint)this.clearRewardType);

        nLength += Serializer.GetUIntLength(this.clearRewardAmount);

        nLength += Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, this.resultCode);

        Serializer.SaveUInt(stream, this.levelId);

        Serializer.SaveUInt(stream, this.score);

        Serializer.SaveBoolean(stream, this.isComplete);

        Serializer.SaveUInt(stream, this.medal);

        Serializer.SaveUInt(stream, this.clearPoint);

        Serializer.SaveUInt(stream, (uint)this.clearRewardType);

        Serializer.SaveUInt(stream, this.clearRewardAmount);

        // The consume flag is the last field, and nothing follows it in this message.
        Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);

    }

    public override void Load(BinaryReader stream)
    {
        int nMessageID;

        if (!this.bSubMessageFlag)
        {
            nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                // Thrown before any field is read, so all fields keep their previous values.
                throw new RENVIVIAException("RES_V200_EventLevelResult.Load() - Invalid message identifier");
            }
        }

        this.resultCode = Serializer.LoadInt(stream);

        this.levelId = Serializer.LoadUInt(stream);

        this.score = Serializer.LoadUInt(stream);

        this.isComplete = Serializer.LoadBoolean(stream);

        this.medal = Serializer.LoadUInt(stream);

        this.clearPoint = Serializer.LoadUInt(stream);

        // The uint read from the stream is cast straight to the enum, with no check that it names
        // a defined member.
        this.clearRewardType = (CommonRewardType)Serializer.LoadUInt(stream);

        this.clearRewardAmount = Serializer.LoadUInt(stream);

        this.isItemConsumeOnLevelStart = Serializer.LoadBoolean(stream);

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
