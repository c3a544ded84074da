/// <summary>
/// Answers a mail-list request with the same outline as RES_V130_MailList, under its own id: error
/// code, mailbox type byte, counted entry list, trailing mail-count byte. The entries are
/// MAILINFO_V220 objects, each saved and loaded through the Serializer message helpers. For
/// example, three entries are saved as id, error code, type byte, big-endian count 3, the three
/// entries, then the mail-count byte. GetLength, Save and Load keep this one order.
/// </summary>
public sealed class RES_V160_MailList : RENVIVIA.IMessage
{
    public RES_V160_MailList()
    {
        // Created here so GetLength, Save and Load can iterate or clear it directly; a null list
        // would make them throw.
        this.listMailInfo = new System.Collections.Generic.List<MAILINFO_V220>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0xF68BD3A;
    }

    public override int GetLength()
    {
        int iLength = 0;
        if(this.bSubMessageFlag == false)
        {
            iLength += RENVIVIA.Translator.Serializer.GetIntLength( 0xF68BD3A );
        }
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nErrCode );
        iLength += RENVIVIA.Translator.Serializer.GetByteLength( this.nMailBoxType );
        // The 4 bytes of the list count, which Save writes directly rather than through the
        // serializer.
        iLength += sizeof( int );
        foreach( RENVIVIA.IMessage __value in this.listMailInfo)
        {
            iLength += RENVIVIA.Translator.Serializer.GetMessageLength( __value );
        }
        iLength += RENVIVIA.Translator.Serializer.GetByteLength( this.nMailCount );
        return iLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write( System.Net.IPAddress.HostToNetworkOrder( 0xF68BD3A ) );
        }
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nErrCode );
        RENVIVIA.Translator.Serializer.SaveByte( stream , this.nMailBoxType );
        // The count is taken from the list, independent of nMailCount.
        stream.Write( System.Net.IPAddress.HostToNetworkOrder( this.listMailInfo.Count ) );
        foreach( RENVIVIA.IMessage __item in this.listMailInfo)
        {
            RENVIVIA.Translator.Serializer.SaveMessage( stream, __item );
        }
        RENVIVIA.Translator.Serializer.SaveByte( stream , this.nMailCount );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int iCurMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( iCurMsgID != 0xF68BD3A)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V160_MailList.Load() - Invalid message identifier");
            }
        }
        this.nErrCode = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nMailBoxType = RENVIVIA.Translator.Serializer.LoadByte( stream );
        // Clearing first keeps a reused instance from holding stale entries. A count of zero or
        // below leaves the list empty.
        this.listMailInfo.Clear();
        int iArrayLen = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for (int i = 0; i < iArrayLen; i ++ )
        {
            // A new object for each entry, so the list never holds two references to one instance.
            MAILINFO_V220 __value = new MAILINFO_V220();
            RENVIVIA.Translator.Serializer.LoadMessage( stream, __value );
            this.listMailInfo.Add( __value );
        }
        this.nMailCount = RENVIVIA.Translator.Serializer.LoadByte( stream );
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public const int nMsgID = 0xF68BD3A;
    private bool bSubMessageFlag;
    public int nErrCode;
    public byte nMailBoxType;
    public System.Collections.Generic.List<MAILINFO_V220> listMailInfo;
    public byte nMailCount;
}
