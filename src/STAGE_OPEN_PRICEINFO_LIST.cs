/*
 * Encodes a list of STAGE_OPEN_PRICEINFO entries: an optional big-endian identifier, a big-endian
 * four-byte count, then each entry through Serializer's message helpers. Load clears the list,
 * reads the count and creates a fresh entry for each slot before handing it to LoadMessage.
 * GetLength mirrors Save by adding four bytes for the count plus each entry's message length.
 * bSubMessageFlag controls only this list's own header.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class STAGE_OPEN_PRICEINFO_LIST : RENVIVIA.IMessage
{
    public const int nMsgID = 230626522;

    private bool bSubMessageFlag;

    public List<STAGE_OPEN_PRICEINFO> stageOpenPrice;

    public STAGE_OPEN_PRICEINFO_LIST()
    {
        this.stageOpenPrice = new List<STAGE_OPEN_PRICEINFO>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 230626522;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(230626522);
        }
        // Four bytes match the Int32 count that Save writes with BinaryWriter.Write. For an empty
        // list, the result is just the header length plus four.
        intLength = intLength + 4;
        using (List<STAGE_OPEN_PRICEINFO>.Enumerator enumerator = this.stageOpenPrice.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                RENVIVIA.IMessage current = (RENVIVIA.IMessage) enumerator.Current;
                intLength += Serializer.GetMessageLength(current);
            }
            return intLength;
        }
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(230626522));
        }
        // The count is written before the entries because Load needs it to know how many entries
        // to read.
        stream.Write(IPAddress.HostToNetworkOrder(this.stageOpenPrice.Count));
        using (List<STAGE_OPEN_PRICEINFO>.Enumerator enumerator = this.stageOpenPrice.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                RENVIVIA.IMessage current = (RENVIVIA.IMessage) enumerator.Current;
                Serializer.SaveMessage(stream, current);
            }
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 230626522)
            {
                throw new RENVIVIAException("STAGE_OPEN_PRICEINFO_LIST.Load() - Invalid message identifier");
            }
        }
        this.stageOpenPrice.Clear();
        // A count of zero or below leaves the list empty, since the loop body never runs.
        int num1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num1; i++)
        {
            // A new instance for each iteration keeps the list elements distinct. Reusing one
            // object would make every element refer to the last entry read.
            STAGE_OPEN_PRICEINFO sTAGEOPENPRICEINFO = new STAGE_OPEN_PRICEINFO();
            Serializer.LoadMessage(stream, (RENVIVIA.IMessage) sTAGEOPENPRICEINFO);
            this.stageOpenPrice.Add(sTAGEOPENPRICEINFO);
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
