/*
 * Pairs a received flag with a nested Reward message, serializing the flag first and then the
 * reward through the Serializer's message helpers. The identifier header leads only when the
 * sub-message flag is off.
 */
using System;
using System.Net;
using System.IO;

public sealed class StampReward : RENVIVIA.IMessage
{
    public const int nMsgID = 136754778;
    private bool bSubMessageFlag;

    public Boolean isReceived;
    public Reward reward;

    public StampReward()
    {
        // Load fills this instance in place instead of creating a new one, so it has to exist
        // before the first Load.
        this.reward = new Reward();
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
        nLength += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isReceived);
        nLength += RENVIVIA.Translator.Serializer.GetMessageLength(this.reward);

        return nLength;
    }

    override public void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isReceived);
        RENVIVIA.Translator.Serializer.SaveMessage(stream, this.reward);
    }

    override public void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // Read as big-endian and converted back, matching the HostToNetworkOrder write in
            // Save.
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("StampReward.Load() - Invalid message identifier");
        }

        this.isReceived = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        // Replaces the nested reward's field values without swapping the object, so held
        // references stay current.
        RENVIVIA.Translator.Serializer.LoadMessage(stream, this.reward);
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
