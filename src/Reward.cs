/*
 * Carries a reward as a message. On the wire it is a reward type followed by a reward amount, both
 * through the uint helpers, optionally led by a 4-byte big-endian identifier. StampReward embeds
 * one instance and loads into it in place.
 */
using System;
using System.Net;
using System.IO;

public sealed class Reward : RENVIVIA.IMessage
{
    public const int nMsgID = 190400746;
    private bool bSubMessageFlag;

    public CommonRewardType rewardType;
    public UInt32 rewardAmount;
    public UInt32 count;
    public Boolean isReward;

    public Reward()
    {
        this.bSubMessageFlag = false;
    }

    override public int GetID()
    {
        return nMsgID;
    }

    override public int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        // The enum is cast to UInt32 for sizing and saving, so its numeric value is what travels.
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength((UInt32)this.rewardType);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.rewardAmount);

        return nLength;
    }

    override public void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        RENVIVIA.Translator.Serializer.SaveUInt(stream, (UInt32)this.rewardType);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.rewardAmount);
    }

    override public void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("Reward.Load() - Invalid message identifier");
        }

        // Casting back accepts any uint without throwing, including values that have no named
        // CommonRewardType member.
        this.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.rewardAmount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
    }

    override public void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    override public bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

}
