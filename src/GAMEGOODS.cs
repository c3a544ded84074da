/*
 * Encodes a goods entry as a binary message: an optional big-endian identifier, three uint fields,
 * a UTF-8 name, a nested GAMEITEM message and a boolean. The nested item is handled by
 * Serializer's message helpers in GetLength, Save and Load, so its bytes sit between the name and
 * isPackage in the layout. Save and Load process the fields in the same order, and the format
 * depends on that order.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class GAMEGOODS : RENVIVIA.IMessage
{
    public const int nMsgID = 93254986;

    private bool bSubMessageFlag;

    public uint nGoodsNo;

    public uint nGoodsPrice;

    public uint nGoodsDiscountRatio;

    public string strGoodsName;

    /// <summary>
    /// Created in the constructor so Load can fill an existing instance. Load passes this object to
    /// Serializer.LoadMessage instead of assigning a new one.
    /// </summary>
    public GAMEITEM oItemInfo;

    public bool isPackage;

    public GAMEGOODS()
    {
        this.oItemInfo = new GAMEITEM();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 93254986;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(93254986);
        }
        intLength += Serializer.GetUIntLength(this.nGoodsNo);
        intLength += Serializer.GetUIntLength(this.nGoodsPrice);
        intLength += Serializer.GetUIntLength(this.nGoodsDiscountRatio);
        intLength += Serializer.GetStringLength(this.strGoodsName, "utf-8");
        // Measured through GetMessageLength to pair with SaveMessage in Save and LoadMessage in
        // Load. Replacing one of these three calls without the others would put the computed
        // length and the written layout out of step.
        intLength += Serializer.GetMessageLength((RENVIVIA.IMessage) this.oItemInfo);
        return intLength + Serializer.GetBooleanLength(this.isPackage);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(93254986));
        }
        Serializer.SaveUInt(stream, this.nGoodsNo);
        Serializer.SaveUInt(stream, this.nGoodsPrice);
        Serializer.SaveUInt(stream, this.nGoodsDiscountRatio);
        Serializer.SaveString(stream, this.strGoodsName, "utf-8");
        Serializer.SaveMessage(stream, this.oItemInfo);
        Serializer.SaveBoolean(stream, this.isPackage);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws RENVIVIAException before any field is read, leaving this object's
            // previous values and its nested item untouched.
            if (num != 93254986)
            {
                throw new RENVIVIAException("GAMEGOODS.Load() - Invalid message identifier");
            }
        }
        this.nGoodsNo = Serializer.LoadUInt(stream);
        this.nGoodsPrice = Serializer.LoadUInt(stream);
        this.nGoodsDiscountRatio = Serializer.LoadUInt(stream);
        this.strGoodsName = Serializer.LoadString(stream, "utf-8");
        Serializer.LoadMessage(stream, (RENVIVIA.IMessage) this.oItemInfo);
        this.isPackage = Serializer.LoadBoolean(stream);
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
