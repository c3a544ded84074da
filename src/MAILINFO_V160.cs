/// <summary>
/// Answers with one mail entry in a longer layout than MAILINFO, under its own message id. It has
/// no reward-coin field, places a 64-bit remainTime between strFriendMid and strContents, and
/// appends player name, icon URL, message text and a read flag. GetLength, Save and Load list the
/// fields in one shared order, which is the entire wire format since nothing is tagged. The
/// sub-message flag is false after construction and controls whether the 4-byte id header is
/// counted, written and checked. Because the two layouts differ, bytes written by one mail class do
/// not parse correctly as the other.
/// </summary>
public sealed class MAILINFO_V160 : RENVIVIA.IMessage
{
    public MAILINFO_V160()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x8593E4A;
    }

    public override int GetLength()
    {
        // Starts at zero and adds each field's serialized size. The sum must equal what Save
        // produces, so a new field needs matching Save and Load lines in the same position.
        int iLength = 0;
        if(this.bSubMessageFlag == false)
        {
            // Counted only for a top-level message; with the flag set, the id is neither counted
            // here, written by Save nor expected by Load.
            iLength += RENVIVIA.Translator.Serializer.GetIntLength( 0x8593E4A );
        }
        iLength += RENVIVIA.Translator.Serializer.GetLongLength( this.nMailID );
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nMailType );
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nEventType );
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nEventSubType );
        iLength += RENVIVIA.Translator.Serializer.GetUIntLength( this.nRewardType );
        iLength += RENVIVIA.Translator.Serializer.GetUIntLength( this.nRewardAmount );
        iLength += RENVIVIA.Translator.Serializer.GetStringLength( this.strFriendMid , "utf-8" );
        iLength += RENVIVIA.Translator.Serializer.GetLongLength( this.remainTime );
        iLength += RENVIVIA.Translator.Serializer.GetStringLength( this.strContents , "utf-8" );
        iLength += RENVIVIA.Translator.Serializer.GetStringLength( this.playerName , "utf-8" );
        iLength += RENVIVIA.Translator.Serializer.GetStringLength( this.playerIconUrl , "utf-8" );
        iLength += RENVIVIA.Translator.Serializer.GetStringLength( this.msgContains , "utf-8" );
        iLength += RENVIVIA.Translator.Serializer.GetBooleanLength( this.isRead );
        return iLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            // The id is written big-endian through HostToNetworkOrder, so the header bytes are the
            // same whatever the host's byte order.
            stream.Write( System.Net.IPAddress.HostToNetworkOrder( 0x8593E4A ) );
        }
        RENVIVIA.Translator.Serializer.SaveLong( stream , this.nMailID );
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nMailType );
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nEventType );
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nEventSubType );
        RENVIVIA.Translator.Serializer.SaveUInt( stream , this.nRewardType );
        RENVIVIA.Translator.Serializer.SaveUInt( stream , this.nRewardAmount );
        RENVIVIA.Translator.Serializer.SaveString( stream , this.strFriendMid , "utf-8" );
        // remainTime sits after strFriendMid and before strContents, here and in Load; the reader
        // relies on this position, not on the field name.
        RENVIVIA.Translator.Serializer.SaveLong( stream , this.remainTime );
        RENVIVIA.Translator.Serializer.SaveString( stream , this.strContents , "utf-8" );
        RENVIVIA.Translator.Serializer.SaveString( stream , this.playerName , "utf-8" );
        RENVIVIA.Translator.Serializer.SaveString( stream , this.playerIconUrl , "utf-8" );
        RENVIVIA.Translator.Serializer.SaveString( stream , this.msgContains , "utf-8" );
        // The read flag is the last field written, so its Load call must also stay last.
        RENVIVIA.Translator.Serializer.SaveBoolean( stream , this.isRead );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int iCurMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // A wrong id throws before any field is touched, leaving earlier values in place,
            // although the 4 id bytes have already been read.
            if ( iCurMsgID != 0x8593E4A)
            {
                throw new RENVIVIA.RENVIVIAException("MAILINFO_V160.Load() - Invalid message identifier");
            }
        }
        this.nMailID = RENVIVIA.Translator.Serializer.LoadLong( stream );
        this.nMailType = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nEventType = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nEventSubType = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nRewardType = RENVIVIA.Translator.Serializer.LoadUInt( stream );
        this.nRewardAmount = RENVIVIA.Translator.Serializer.LoadUInt( stream );
        this.strFriendMid = RENVIVIA.Translator.Serializer.LoadString( stream , "utf-8" );
        this.remainTime = RENVIVIA.Translator.Serializer.LoadLong( stream );
        this.strContents = RENVIVIA.Translator.Serializer.LoadString( stream , "utf-8" );
        this.playerName = RENVIVIA.Translator.Serializer.LoadString( stream , "utf-8" );
        this.playerIconUrl = RENVIVIA.Translator.Serializer.LoadString( stream , "utf-8" );
        this.msgContains = RENVIVIA.Translator.Serializer.LoadString( stream , "utf-8" );
        this.isRead = RENVIVIA.Translator.Serializer.LoadBoolean( stream );
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    /// <summary>
    /// Kept equal to the literal repeated in GetID, GetLength, Save and Load.
    /// </summary>
    public const int nMsgID = 0x8593E4A;
    private bool bSubMessageFlag;
    public long nMailID;
    public int nMailType;
    public int nEventType;
    public int nEventSubType;
    public uint nRewardType;
    public uint nRewardAmount;
    public string strFriendMid;
    public long remainTime;
    public string strContents;
    public string playerName;
    public string playerIconUrl;
    public string msgContains;
    public bool isRead;
}
