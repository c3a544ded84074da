/*
 * Describes a goods entry with a number, a price and a nested HEARTITEM. They are serialized in
 * that order, and the item goes through the Serializer's message helpers. Save, Load and GetLength
 * follow the same order, and the 4-byte big-endian identifier leads only when the sub-message flag
 * is off.
 */
using System;
using System.Net;
using System.IO;

public sealed class HEARTGOODS : RENVIVIA.IMessage
{
    public const int nMsgID = 91272714;
    private bool bSubMessageFlag;

    public UInt32 nGoodsNo;
    public UInt32 nGoodsPrice;
    public HEARTITEM oItemInfo;

    public HEARTGOODS()
    {
        // Load fills this existing instance rather than creating a new one, so it has to exist
        // before the first Load or Save.
        this.oItemInfo = new HEARTITEM();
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
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nGoodsNo);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(this.nGoodsPrice);
        nLength += RENVIVIA.Translator.Serializer.GetMessageLength(this.oItemInfo);

        return nLength;
    }

    override public void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nGoodsNo);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nGoodsPrice);
        RENVIVIA.Translator.Serializer.SaveMessage(stream, this.oItemInfo);
    }

    override public void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID) throw new RENVIVIA.RENVIVIAException("HEARTGOODS.Load() - Invalid message identifier");
        }

        this.nGoodsNo = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.nGoodsPrice = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        // Overwrites the fields of the instance already held, so anyone keeping a reference to
        // oItemInfo sees the loaded values.
        RENVIVIA.Translator.Serializer.LoadMessage(stream, this.oItemInfo);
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
