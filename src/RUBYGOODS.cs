/*
 * Describes a purchasable goods entry: a product id, a number, an amount, two price fields, a
 * discount ratio and flag, a bonus count and a display name. All nine fields pass through the
 * Serializer in one fixed order in GetLength, Save and Load. The field types differ (utf-8
 * strings, a double, a float, a ushort and several uints), so each field's sizing, write and read
 * must use the matching helper for its type. The 4-byte big-endian identifier leads only when the
 * sub-message flag is off.
 */
using System;
using System.Net;
using System.IO;

public sealed class RUBYGOODS : RENVIVIA.IMessage
{
    public const int nMsgID = 203524250;
    private bool bSubMessageFlag;

    public string productId;
    public UInt32 nGoodsNo;
    public UInt32 nGoodsAmount;
    /// <summary>
    /// Stored as a double, so it uses the double helpers while the next price field uses the uint
    /// helpers. Changing its type means changing all three methods together.
    /// </summary>
    public double nGoodsPriceUSD;
    public UInt32 nGoodsPriceJPY;
    /// <summary>
    /// A float, read and written with the float helpers. GetLength counts it with GetFloatLength so
    /// the total stays aligned with what Save writes.
    /// </summary>
    public float nGoodsDiscountRatio;
    public Boolean isGoodsDiscount;
    /// <summary>
    /// A 16-bit value, so it goes through the ushort helpers rather than the uint ones used by the
    /// other counts.
    /// </summary>
    public UInt16 nBonusItemCount;
    public String strGoodsName;

    public RUBYGOODS()
    {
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
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(this.productId, "utf-8");
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nGoodsNo);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nGoodsAmount);
        nLength += RENVIVIA.Translator.Serializer.GetDoubleLength(this.nGoodsPriceUSD);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nGoodsPriceJPY);
        nLength += RENVIVIA.Translator.Serializer.GetFloatLength(this.nGoodsDiscountRatio);
        nLength += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isGoodsDiscount);
        nLength += RENVIVIA.Translator.Serializer.GetUShortLength(this.nBonusItemCount);
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(this.strGoodsName, "utf-8");

        return nLength;
    }

    override public void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        RENVIVIA.Translator.Serializer.SaveString(stream, this.productId, "utf-8");
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nGoodsNo);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nGoodsAmount);
        RENVIVIA.Translator.Serializer.SaveDouble(stream, this.nGoodsPriceUSD);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nGoodsPriceJPY);
        RENVIVIA.Translator.Serializer.SaveFloat(stream, this.nGoodsDiscountRatio);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isGoodsDiscount);
        RENVIVIA.Translator.Serializer.SaveUShort(stream, this.nBonusItemCount);
        RENVIVIA.Translator.Serializer.SaveString(stream, this.strGoodsName, "utf-8");
    }

    override public void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("RUBYGOODS.Load() - Invalid message identifier");
        }

        // Reads follow Save's order exactly. Reading the double before the two uint fields, for
        // example, would misread every byte that follows.
        this.productId = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        this.nGoodsNo = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nGoodsAmount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nGoodsPriceUSD = RENVIVIA.Translator.Serializer.LoadDouble(stream);
        this.nGoodsPriceJPY = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nGoodsDiscountRatio = RENVIVIA.Translator.Serializer.LoadFloat(stream);
        this.isGoodsDiscount = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        this.nBonusItemCount = RENVIVIA.Translator.Serializer.LoadUShort(stream);
        this.strGoodsName = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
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
