/*
 * Carries the response for an anniversary popup: two longs, a list of achievement messages and a
 * nested wake-up progress message. Save writes the optional ID, the two longs, a four-byte
 * big-endian element count followed by each element, and then the nested message. Load consumes
 * the same sequence, and GetLength adds up the same parts. The list object and the nested message
 * are created once in the constructor and refilled in place by Load.
 */
using System;
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;
using System.IO;
using System.Net;
using System.Collections.Generic;

public sealed class RES_LineGame3rdAnniversaryPopupInfo : IMessage
{
    public const int nMsgID = 134716314;
    private bool bSubMessageFlag;
    public long beginDate;
    public long endDate;
    public List<COMMON_PROMOTION_ACHIVEMENT> inviteProgress;
    public RES_V170_WakeUpFriendsEventInfo wakeUpProgress;

    public RES_LineGame3rdAnniversaryPopupInfo()
    {
        this.inviteProgress = new List<COMMON_PROMOTION_ACHIVEMENT>();
        this.wakeUpProgress = new RES_V170_WakeUpFriendsEventInfo();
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

        nLength += Serializer.GetLongLength(this.beginDate);

        nLength += Serializer.GetLongLength(this.endDate);

        // Four bytes for the list count, which Save writes as a raw int instead of going through
        // the Serializer.
        nLength += sizeof(int);
        foreach (var list0 in this.inviteProgress)
        {
            nLength += Serializer.GetMessageLength(list0);

        }

        nLength += Serializer.GetMessageLength(this.wakeUpProgress);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.beginDate);

        Serializer.SaveLong(stream, this.endDate);

        stream.Write(IPAddress.HostToNetworkOrder(this.inviteProgress.Count));
        foreach (var list0 in this.inviteProgress)
        {
            Serializer.SaveMessage(stream, list0);

        }
        Serializer.SaveMessage(stream, this.wakeUpProgress);
    }

    public override void Load(BinaryReader stream)
    {
        int nMessageID;

        if (!this.bSubMessageFlag)
        {
            nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIAException("RES_LineGame3rdAnniversaryPopupInfo.Load() - Invalid message identifier");
            }
        }

        this.beginDate = Serializer.LoadLong(stream);

        this.endDate = Serializer.LoadLong(stream);

        // Clearing first makes Load replace the list contents instead of appending to items from
        // an earlier load.
        this.inviteProgress.Clear();
        // The count is converted from network order, and a zero or negative value skips the loop
        // and leaves the list empty.
        int list0_Length = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < list0_Length; i++)
        {
            // A fresh element is created for each entry, since LoadMessage fills it in place and
            // it is then kept in the list.
            COMMON_PROMOTION_ACHIVEMENT _list0 = new COMMON_PROMOTION_ACHIVEMENT();
            Serializer.LoadMessage(stream, _list0);

            this.inviteProgress.Add(_list0);

        }

        Serializer.LoadMessage(stream, this.wakeUpProgress);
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
