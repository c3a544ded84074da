/// <summary>
/// Answers a mail-list request with an int error code, the mailbox type byte, a counted list of
/// MAILINFO entries and a trailing mail-count byte. The list is written as a big-endian 4-byte
/// count, then each entry through Serializer.SaveMessage. Load reads it back by creating a fresh
/// MAILINFO for each counted entry and filling it through Serializer.LoadMessage. GetLength, Save
/// and Load follow this same order.
/// </summary>
public sealed class RES_V130_MailList : RENVIVIA.IMessage
{
    public RES_V130_MailList()
    {
        // Created here so GetLength, Save and Load can iterate or clear it directly; setting the
        // public field to null afterwards would make them throw.
        this.listMailInfo = new System.Collections.Generic.List<MAILINFO>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x176685A;
    }

    public override int GetLength()
    {
        int iLength = 0;
        if(this.bSubMessageFlag == false)
        {
            iLength += RENVIVIA.Translator.Serializer.GetIntLength( 0x176685A );
        }
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nErrCode );
        iLength += RENVIVIA.Translator.Serializer.GetByteLength( this.nMailBoxType );
        // The list count goes out through a raw 4-byte write in Save, so its size is added
        // directly. For example, two entries add 4 plus each entry's GetMessageLength.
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
            stream.Write( System.Net.IPAddress.HostToNetworkOrder( 0x176685A ) );
        }
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nErrCode );
        RENVIVIA.Translator.Serializer.SaveByte( stream , this.nMailBoxType );
        // The count comes from the list itself. nMailCount is a separate byte that Save writes as
        // set, without comparing it to this count.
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
            if ( iCurMsgID != 0x176685A)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V130_MailList.Load() - Invalid message identifier");
            }
        }
        this.nErrCode = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nMailBoxType = RENVIVIA.Translator.Serializer.LoadByte( stream );
        // Clearing first keeps a reused instance from holding entries from an earlier Load. A
        // count of zero or below leaves the list empty.
        this.listMailInfo.Clear();
        int iArrayLen = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
        for (int i = 0; i < iArrayLen; i ++ )
        {
            MAILINFO __value = new MAILINFO();
            RENVIVIA.Translator.Serializer.LoadMessage( stream, __value );
            this.listMailInfo.Add( __value );
        }
        // Read after every entry, so an entry that consumes the wrong number of bytes shifts this
        // byte too.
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

    public const int nMsgID = 0x176685A;
    private bool bSubMessageFlag;
    public int nErrCode;
    public byte nMailBoxType;
    public System.Collections.Generic.List<MAILINFO> listMailInfo;
    public byte nMailCount;
}
