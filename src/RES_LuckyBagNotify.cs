/*
 * Response message carrying one int item ID after the optional four-byte big-endian message ID.
 * Save writes, Load reads and GetLength measures those two parts in the same order, and each of
 * them skips the ID when the sub-message flag is set.
 */
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;
using System.IO;
using System.Net;

public sealed class RES_LuckyBagNotify : IMessage
{
    public const int nMsgID = 143030010;
    private bool bSubMessageFlag;
    public int luckyBagItemId;

    public RES_LuckyBagNotify()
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

        nLength += Serializer.GetIntLength(this.luckyBagItemId);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, this.luckyBagItemId);

    }

    public override void Load(BinaryReader stream)
    {
        int nMessageID;

        if (!this.bSubMessageFlag)
        {
            nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                // The ID is compared before the item ID is read, so on a mismatch luckyBagItemId
                // keeps its old value and the stream is left just past the bad ID.
                throw new RENVIVIAException("RES_LuckyBagNotify.Load() - Invalid message identifier");
            }
        }

        this.luckyBagItemId = Serializer.LoadInt(stream);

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
