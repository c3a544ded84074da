/*
 * Serializes one response message, holding an error code and a list of NOTICE_INFO entries, to and
 * from a binary stream. GetLength, Save and Load walk the same field order: an optional big-endian
 * message ID header, then the error code, then a raw big-endian Int32 count, then each entry as a
 * nested message. The sub-message flag decides whether that header is written and checked. It must
 * be set the same way on the writing and reading sides.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

public sealed class RES_NoticeInfoList : RENVIVIA.IMessage
{
    public int nErrCode;
    public List<NOTICE_INFO> noticeInfoList;
    /// <summary>
    /// When true, the message ID header is skipped in GetLength, Save and Load. It is false by
    /// default.
    /// </summary>
    private bool bSubMessageFlag;

    public const int nMsgID = 120308938;

    public RES_NoticeInfoList()
    {
        this.noticeInfoList = new List<NOTICE_INFO>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 120308938;
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(120308938);
        }
        num += RENVIVIA.Translator.Serializer.GetIntLength(this.nErrCode);
        // Fixed 4 bytes for the list count, because Save writes the count as a plain Int32 rather
        // than through SaveInt.
        num += 4;
        using (List<NOTICE_INFO>.Enumerator enumerator = this.noticeInfoList.GetEnumerator())
        {
            NOTICE_INFO current;
            while (enumerator.MoveNext())
            {
                current = enumerator.Current;
                num += RENVIVIA.Translator.Serializer.GetMessageLength((RENVIVIA.IMessage) current);
            }
        }
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(120308938));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.nErrCode);
        stream.Write(IPAddress.HostToNetworkOrder(this.noticeInfoList.Count));
        using (List<NOTICE_INFO>.Enumerator enumerator = this.noticeInfoList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                RENVIVIA.IMessage current = (RENVIVIA.IMessage) enumerator.Current;
                RENVIVIA.Translator.Serializer.SaveMessage(stream, current);
            }
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong identifier throws before any other field is read.
            if (num != 120308938)
            {
                throw new RENVIVIA.RENVIVIAException("RES_NoticeInfoList.Load() - Invalid message identifier");
            }
        }
        this.nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        // Clearing first makes a repeated Load replace the list instead of appending to it.
        this.noticeInfoList.Clear();
        int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        int num3 = 0;
        // A zero or negative count leaves the list empty.
        while (num3 < num2)
        {
            NOTICE_INFO item = new NOTICE_INFO();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, (RENVIVIA.IMessage) item);
            this.noticeInfoList.Add(item);
            num3++;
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
