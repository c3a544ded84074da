/*
 * Bundles a promotion's open flag, a start time, an end time and a list of achievement entries
 * into one message. The list is framed by a 4-byte big-endian count, followed by each entry passed
 * through the Serializer's message helpers. GetLength mirrors that layout by adding 4 for the
 * count. Load refills the existing list in place, so anyone holding a reference to evtAchiveReward
 * sees the new entries.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.IO;

public sealed class COMMON_PROMOTION_MASTER : RENVIVIA.IMessage
{
    public const int nMsgID = 142786570;
    private bool bSubMessageFlag;

    public bool isEventOpen;
    public UInt32 nEvtStartTime;
    public UInt32 nEvtEndTime;
    public List<COMMON_PROMOTION_ACHIVEMENT> evtAchiveReward;

    public COMMON_PROMOTION_MASTER()
    {
        // Created here because GetLength, Save and Load run foreach over it directly, and a null
        // list would throw in all three.
        this.evtAchiveReward = new List<COMMON_PROMOTION_ACHIVEMENT>();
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
        nLength += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isEventOpen);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nEvtStartTime);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nEvtEndTime);
        // Size of the count prefix. It matches the int written through HostToNetworkOrder in Save,
        // which is always four bytes.
        nLength += 4;
        foreach (RENVIVIA.IMessage oInstance in this.evtAchiveReward) nLength += RENVIVIA.Translator.Serializer.GetMessageLength(oInstance);

        return nLength;
    }

    override public void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isEventOpen);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nEvtStartTime);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nEvtEndTime);
        stream.Write(IPAddress.HostToNetworkOrder(this.evtAchiveReward.Count));
        foreach (RENVIVIA.IMessage oInstance in this.evtAchiveReward) RENVIVIA.Translator.Serializer.SaveMessage(stream, oInstance);
    }

    override public void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("COMMON_PROMOTION_MASTER.Load() - Invalid message identifier");
        }

        this.isEventOpen = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        this.nEvtStartTime = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nEvtEndTime = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        // Clearing first keeps a second Load from appending to entries left from an earlier read.
        this.evtAchiveReward.Clear();
        // A zero or negative count leaves the list empty, because the loop body never runs.
        int nCounter = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nCounter; i++)
        {
            // Each position gets a fresh instance, so no two list entries share one object.
            COMMON_PROMOTION_ACHIVEMENT oInstance = new COMMON_PROMOTION_ACHIVEMENT();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, oInstance);
            this.evtAchiveReward.Add(oInstance);
        }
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
