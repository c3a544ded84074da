/*
 * Encodes a price entry as a one-byte nMoneyType followed by a ushort nPrice, optionally preceded
 * by a big-endian message identifier. STAGE_OPEN_PRICEINFO_LIST builds instances of this type and
 * loads them one by one. GetLength, Save and Load handle the two fields in the same order.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class STAGE_OPEN_PRICEINFO : RENVIVIA.IMessage
{
    public const int nMsgID = 103711498;

    /// <summary>
    /// When true, the header is left out of the length, the written bytes and the check on load.
    /// </summary>
    private bool bSubMessageFlag;

    public byte nMoneyType;

    public ushort nPrice;

    public STAGE_OPEN_PRICEINFO()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 103711498;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(103711498);
        }
        intLength += Serializer.GetByteLength(this.nMoneyType);
        return intLength + Serializer.GetUShortLength(this.nPrice);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(103711498));
        }
        // The byte goes first and the ushort second, and Load reads them in this order. nPrice is
        // limited to 0 to 65535.
        Serializer.SaveByte(stream, this.nMoneyType);
        Serializer.SaveUShort(stream, this.nPrice);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 103711498)
            {
                throw new RENVIVIAException("STAGE_OPEN_PRICEINFO.Load() - Invalid message identifier");
            }
        }
        this.nMoneyType = Serializer.LoadByte(stream);
        this.nPrice = Serializer.LoadUShort(stream);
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
