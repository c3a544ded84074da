/*
 * Encodes and decodes a request message with nUserNo, turnTableId, period and acceptRewardId,
 * paired by ID with RES_GetAcceptedMaterialRewards (10620 and 10621). GetLength, Save and Load
 * walk the same fields in the same order. Each of them first checks bSubMessageFlag to decide
 * whether the message ID is part of the bytes.
 */
using System.IO;
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

public sealed class REQ_GetAcceptedMaterialRewards : IMessage
{
    public const int nMsgID = 10620;
    /// <summary>
    /// When true, the message is nested in another one and its ID is neither counted, written nor
    /// read. Load must see the same setting Save used, or every later field is read from the wrong
    /// place.
    /// </summary>
    private bool bSubMessageFlag;
    public long nUserNo;
    public int turnTableId;
    public int period;
    public int acceptRewardId;

    public REQ_GetAcceptedMaterialRewards()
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
            intLength += Serializer.GetIntLength(nMsgID);
        }
        intLength += Serializer.GetLongLength(this.nUserNo);
        intLength += Serializer.GetIntLength(this.turnTableId);
        intLength += Serializer.GetIntLength(this.period);
        // Example: with the flag false, the total is the ID term plus one long and three ints.
        // With the flag set, the ID term drops out.
        return (intLength + Serializer.GetIntLength(this.acceptRewardId));
    }

    public override void Load(BinaryReader stream)
    {
        // The ID is checked only for top-level messages; a mismatch throws RENVIVIAException.
        if (!this.bSubMessageFlag && (System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()) != nMsgID))
        {
            throw new RENVIVIAException("REQ_GetAcceptedMaterialRewards.Load() - Invalid message identifier");
        }
        this.nUserNo = Serializer.LoadLong(stream);
        this.turnTableId = Serializer.LoadInt(stream);
        this.period = Serializer.LoadInt(stream);
        this.acceptRewardId = Serializer.LoadInt(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveLong(stream, this.nUserNo);
        Serializer.SaveInt(stream, this.turnTableId);
        Serializer.SaveInt(stream, this.period);
        Serializer.SaveInt(stream, this.acceptRewardId);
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
