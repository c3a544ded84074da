/*
 * Encodes and decodes a request with nUserNo, turnTableId and period. Its ID 0x2972 (10610) pairs
 * with RES_ShareTurnTableActivity at 0x2973. Length, write and read follow one field order, and
 * the leading ID is present only when the message is not flagged as nested.
 */
using System.IO;
using RENVIVIA;
using System.Net;

public sealed class REQ_ShareTurnTableActivity : IMessage
{
    public const int nMsgID = 0x2972;
    /// <summary>
    /// Set through SetSubMessageFlag before Load or Save. True drops the ID from the length, the
    /// output and the input alike.
    /// </summary>
    private bool bSubMessageFlag;
    public long nUserNo;
    public int turnTableId;
    public int period;

    public REQ_ShareTurnTableActivity()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        intLength += RENVIVIA.Translator.Serializer.GetLongLength(this.nUserNo);
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(this.turnTableId);
        return (intLength + RENVIVIA.Translator.Serializer.GetIntLength(this.period));
    }

    public override void Load(BinaryReader stream)
    {
        // The ID is read straight from the stream and swapped from network byte order, not through
        // Serializer. A mismatch throws before any field is assigned, so the fields keep their
        // previous values.
        if (!this.bSubMessageFlag && (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID))
        {
            throw new RENVIVIAException("REQ_ShareTurnTableActivity.Load() - Invalid message identifier");
        }
        this.nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        this.turnTableId = RENVIVIA.Translator.Serializer.LoadInt(stream);
        this.period = RENVIVIA.Translator.Serializer.LoadInt(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            RENVIVIA.Translator.Serializer.SaveInt(stream, nMsgID);
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.nUserNo);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.turnTableId);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.period);
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
