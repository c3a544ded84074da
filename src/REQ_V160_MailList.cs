/// <summary>
/// Requests a mail list with the same body as REQ_V130_MailList, a 64-bit user number then a
/// one-byte mailbox type, but under a different message id. Since the bodies match byte for byte,
/// only the header id tells the two apart. With the sub-message flag set, the header is dropped and
/// the two encodings cannot be distinguished.
/// </summary>
public sealed class REQ_V160_MailList : RENVIVIA.IMessage
{
    public REQ_V160_MailList()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x1EC9CA;
    }

    public override int GetLength()
    {
        int iLength = 0;
        if(this.bSubMessageFlag == false)
        {
            iLength += RENVIVIA.Translator.Serializer.GetIntLength( 0x1EC9CA );
        }
        iLength += RENVIVIA.Translator.Serializer.GetLongLength( this.nUserNo );
        iLength += RENVIVIA.Translator.Serializer.GetByteLength( this.nMailBoxType );
        return iLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write( System.Net.IPAddress.HostToNetworkOrder( 0x1EC9CA ) );
        }
        // User number first, mailbox type second; Load reads them back in this order.
        RENVIVIA.Translator.Serializer.SaveLong( stream , this.nUserNo );
        RENVIVIA.Translator.Serializer.SaveByte( stream , this.nMailBoxType );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int iCurMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // The id is the only thing separating this body from REQ_V130_MailList's, so the check
            // is what keeps one from being loaded as the other.
            if ( iCurMsgID != 0x1EC9CA)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_V160_MailList.Load() - Invalid message identifier");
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

    public const int nMsgID = 0x1EC9CA;
    private bool bSubMessageFlag;
    public long nUserNo;
    /// <summary>
    /// One byte, so the mailbox type ranges from 0 to 255.
    /// </summary>
    public byte nMailBoxType;
}
