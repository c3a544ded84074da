/// <summary>
/// Requests a mail list as a fixed-size message: a 64-bit user number followed by one byte for the
/// mailbox type. The 4-byte message id comes first unless the sub-message flag is set. GetLength,
/// Save and Load handle the two fields in the same order.
/// </summary>
public sealed class REQ_V130_MailList : RENVIVIA.IMessage
{
    public REQ_V130_MailList()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x71EC80A;
    }

    public override int GetLength()
    {
        int iLength = 0;
        if(this.bSubMessageFlag == false)
        {
            iLength += RENVIVIA.Translator.Serializer.GetIntLength( 0x71EC80A );
        }
        iLength += RENVIVIA.Translator.Serializer.GetLongLength( this.nUserNo );
        // nMailBoxType is a single byte, so it holds only 0 to 255 and always takes its slot right
        // after nUserNo.
        iLength += RENVIVIA.Translator.Serializer.GetByteLength( this.nMailBoxType );
        return iLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write( System.Net.IPAddress.HostToNetworkOrder( 0x71EC80A ) );
        }
        RENVIVIA.Translator.Serializer.SaveLong( stream , this.nUserNo );
        RENVIVIA.Translator.Serializer.SaveByte( stream , this.nMailBoxType );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int iCurMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // Any other id throws, including that of REQ_V160_MailList, whose body has the
            // identical layout.
            if ( iCurMsgID != 0x71EC80A)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_V130_MailList.Load() - Invalid message identifier");
            }
        }
        this.nUserNo = RENVIVIA.Translator.Serializer.LoadLong( stream );
        this.nMailBoxType = RENVIVIA.Translator.Serializer.LoadByte( stream );
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public const int nMsgID = 0x71EC80A;
    private bool bSubMessageFlag;
    public long nUserNo;
    /// <summary>
    /// A byte field: any mailbox code outside 0–255 cannot be expressed in this request.
    /// </summary>
    public byte nMailBoxType;
}
