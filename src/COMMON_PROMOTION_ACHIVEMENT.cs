/*
 * Carries one promotion goal entry as a message: an event id string, a goal count, an achieved
 * count, a reward type and a reward amount. GetLength, Save and Load walk the same five fields in
 * the same order, so the counted size, the written bytes and the read-back stay in step only while
 * all three are edited together. The private sub-message flag decides whether a 4-byte big-endian
 * identifier leads the fields. COMMON_PROMOTION_MASTER reads instances of this type into its list.
 */
using System;
using System.Net;
using System.IO;

public sealed class COMMON_PROMOTION_ACHIVEMENT : RENVIVIA.IMessage
{
    public const int nMsgID = 20761002;
    /// <summary>
    /// When true, the identifier header is neither counted, written nor checked. Writer and reader
    /// must set it the same way, or every field shifts by four bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public String strEvtID;
    public UInt32 nGoal;
    public UInt32 nAchive;
    public CommonRewardType nCommonRewardType;
    public UInt32 nRewardAmount;

    public COMMON_PROMOTION_ACHIVEMENT()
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
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(this.strEvtID, "utf-8");
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nGoal);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nAchive);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength((UInt32)this.nCommonRewardType);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nRewardAmount);

        return nLength;
    }

    override public void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        RENVIVIA.Translator.Serializer.SaveString(stream, this.strEvtID, "utf-8");
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nGoal);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nAchive);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, (UInt32)this.nCommonRewardType);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nRewardAmount);
    }

    override public void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched header stops the load before any field is assigned, so the instance
            // keeps its earlier values.
            if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("COMMON_PROMOTION_ACHIVEMENT.Load() - Invalid message identifier");
        }

        this.strEvtID = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        this.nGoal = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nAchive = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nCommonRewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nRewardAmount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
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
