/// <summary>
/// Carries a level number and a medal value as a binary message. GetLength, Save and Load use the
/// same sub-message flag test to decide whether the message ID leads the data. After that, the
/// short level and the byte medal value follow in that order.
/// </summary>
public sealed class LEVEL_PLAYINFO : RENVIVIA.IMessage
{
    public const int nMsgID = 209364570;

    public short nLevel;
    public byte nMedals; // 关卡勋章(0 无勋章，1 铜牌，2 银牌，3 金牌)        

    public LEVEL_PLAYINFO()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return LEVEL_PLAYINFO.nMsgID;
    }

    public override int GetLength()
    {
        int nBytesNum = 0;
        if(this.bSubMessageFlag == false)
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(LEVEL_PLAYINFO.nMsgID);
        }
        nBytesNum += RENVIVIA.Translator.Serializer.GetShortLength(this.nLevel);	// nLevel
        nBytesNum += RENVIVIA.Translator.Serializer.GetByteLength(this.nMedals); // nMedals
        return nBytesNum;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(LEVEL_PLAYINFO.nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveShort(stream, this.nLevel);	// nLevel
        // The medal value is written as a single byte with no range check here, so values outside
        // the documented 0 to 3 are sent unchanged.
        RENVIVIA.Translator.Serializer.SaveByte(stream, this.nMedals); // nMedals
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nMsg != LEVEL_PLAYINFO.nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("LEVEL_PLAYINFO.Load() - Invalid message identifier");
            }
        }
        // The level is read before the medals, matching Save. Field order is the only thing that
        // tells the two fields apart in the stream.
        this.nLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);	// nLevel
        this.nMedals = RENVIVIA.Translator.Serializer.LoadByte(stream); // nMedals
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
