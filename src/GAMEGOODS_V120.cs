/*
 * Encodes a goods entry as five uint fields (no, price, discountedPrice, count, bonus) behind an
 * optional big-endian message identifier. Unlike GAMEGOODS, it carries no name string and no
 * nested item. GetLength adds the identifier's length only when bSubMessageFlag is false, then
 * adds the five field lengths. Save writes the fields and Load reads them in the same order, and
 * Load throws RENVIVIAException when the identifier read differs from this type's own.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class GAMEGOODS_V120 : RENVIVIA.IMessage
{
    public const int nMsgID = 104362346;

    /// <summary>
    /// When true, the identifier is omitted on save and not checked on load. The flag must match on
    /// both ends, or the reader takes the identifier bytes as field data.
    /// </summary>
    private bool bSubMessageFlag;

    public uint no;

    public uint price;

    public uint discountedPrice;

    public uint count;

    public uint bonus;

    public GAMEGOODS_V120()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 104362346;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(104362346);
        }
        intLength += Serializer.GetUIntLength(this.no);
        intLength += Serializer.GetUIntLength(this.price);
        intLength += Serializer.GetUIntLength(this.discountedPrice);
        intLength += Serializer.GetUIntLength(this.count);
        return intLength + Serializer.GetUIntLength(this.bonus);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(104362346));
        }
        Serializer.SaveUInt(stream, this.no);
        Serializer.SaveUInt(stream, this.price);
        Serializer.SaveUInt(stream, this.discountedPrice);
        Serializer.SaveUInt(stream, this.count);
        Serializer.SaveUInt(stream, this.bonus);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 104362346)
            {
                throw new RENVIVIAException("GAMEGOODS_V120.Load() - Invalid message identifier");
            }
        }
        // Read order mirrors Save. Swapping two of these lines would silently swap values, because
        // every field has the same uint type and nothing tags the fields.
        this.no = Serializer.LoadUInt(stream);
        this.price = Serializer.LoadUInt(stream);
        this.discountedPrice = Serializer.LoadUInt(stream);
        this.count = Serializer.LoadUInt(stream);
        this.bonus = Serializer.LoadUInt(stream);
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
