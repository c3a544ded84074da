/// <summary>
/// Serializes an item code and item count pair as a binary message, optionally preceded by its
/// message ID. GetLength, Save and Load apply the same sub-message flag test and then handle the
/// two unsigned fields in the same order. A receiver whose flag differs from the sender's would
/// misread the first four bytes.
/// </summary>
public sealed class HEARTITEM : RENVIVIA.IMessage
{
    public const int nMsgID = 29581706;

    public uint nItemCode;	// NoMoGoods.Code,游戏币
    public uint nItemCount;	// NoMoGoods.Count

    public HEARTITEM()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return HEARTITEM.nMsgID;
    }

    public override int GetLength()
    {
        int nBytesNum = 0;
        if(this.bSubMessageFlag == false)
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(HEARTITEM.nMsgID);
        }
        nBytesNum += RENVIVIA.Translator.Serializer.GetUIntLength(this.nItemCode);	// nItemCode
        nBytesNum += RENVIVIA.Translator.Serializer.GetUIntLength(this.nItemCount);	// nItemCount
        return nBytesNum;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            // HostToNetworkOrder writes the int ID in big-endian order, and Load reverses it with
            // NetworkToHostOrder before comparing.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(HEARTITEM.nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nItemCode);	// nItemCode
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nItemCount);	// nItemCount
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nMsg != HEARTITEM.nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("HEARTITEM.Load() - Invalid message identifier");
            }
        }
        // The code is read before the count. Because both are uint, swapping these lines would
        // silently exchange the two values.
        this.nItemCode = RENVIVIA.Translator.Serializer.LoadUInt(stream);	// nItemCode
        this.nItemCount = RENVIVIA.Translator.Serializer.LoadUInt(stream);	// nItemCount
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    private bool bSubMessageFlag;
}
