/// <summary>
/// Answers with one mail entry as a RENVIVIA message: a 64-bit mail id, three int type codes, three
/// unsigned reward values and two UTF-8 strings. GetLength, Save and Load walk the same fields in
/// the same order. That shared order is the whole wire format, because no field carries a tag, so
/// adding, removing or reordering a field means changing all three alike. The private sub-message
/// flag decides whether a 4-byte message id header leads the data. It is false after construction,
/// so the header is counted, written and checked unless SetSubMessageFlag(true) is called first.
/// </summary>
public sealed class MAILINFO : RENVIVIA.IMessage
{
    public MAILINFO()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x9E5DEAA;
    }

    public override int GetLength()
    {
        int iLength = 0;
        // The id header is counted only for a top-level message, matching the conditional write in
        // Save and the conditional check in Load, so the total equals the bytes Save emits.
        if(this.bSubMessageFlag == false)
        {
            iLength += RENVIVIA.Translator.Serializer.GetIntLength( 0x9E5DEAA );
        }
        iLength += RENVIVIA.Translator.Serializer.GetLongLength( this.nMailID );
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nMailType );
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nEventType );
        iLength += RENVIVIA.Translator.Serializer.GetIntLength( this.nEventSubType );
        iLength += RENVIVIA.Translator.Serializer.GetUIntLength( this.nRewardCoin );
        iLength += RENVIVIA.Translator.Serializer.GetUIntLength( this.nRewardType );
        iLength += RENVIVIA.Translator.Serializer.GetUIntLength( this.nRewardAmount );
        iLength += RENVIVIA.Translator.Serializer.GetStringLength( this.strFriendMid , "utf-8" );
        iLength += RENVIVIA.Translator.Serializer.GetStringLength( this.strContents , "utf-8" );
        return iLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            // The id is written big-endian through HostToNetworkOrder, and Load reverses this with
            // NetworkToHostOrder before comparing.
            stream.Write( System.Net.IPAddress.HostToNetworkOrder( 0x9E5DEAA ) );
        }
        RENVIVIA.Translator.Serializer.SaveLong( stream , this.nMailID );
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nMailType );
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nEventType );
        RENVIVIA.Translator.Serializer.SaveInt( stream , this.nEventSubType );
        RENVIVIA.Translator.Serializer.SaveUInt( stream , this.nRewardCoin );
        RENVIVIA.Translator.Serializer.SaveUInt( stream , this.nRewardType );
        RENVIVIA.Translator.Serializer.SaveUInt( stream , this.nRewardAmount );
        RENVIVIA.Translator.Serializer.SaveString( stream , this.strFriendMid , "utf-8" );
        RENVIVIA.Translator.Serializer.SaveString( stream , this.strContents , "utf-8" );
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            // These 4 bytes are read whatever they hold, so on a mismatch they are already
            // consumed when the exception is thrown, and no field has been assigned yet.
            int iCurMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( iCurMsgID != 0x9E5DEAA)
            {
                throw new RENVIVIA.RENVIVIAException("MAILINFO.Load() - Invalid message identifier");
            }
        }
        // Must follow Save's order exactly: with no tags in the stream, swapping two Load lines
        // would silently read the wrong bytes into the wrong fields.
        this.nMailID = RENVIVIA.Translator.Serializer.LoadLong( stream );
        this.nMailType = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nEventType = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nEventSubType = RENVIVIA.Translator.Serializer.LoadInt( stream );
        this.nRewardCoin = RENVIVIA.Translator.Serializer.LoadUInt( stream );
        this.nRewardType = RENVIVIA.Translator.Serializer.LoadUInt( stream );
        this.nRewardAmount = RENVIVIA.Translator.Serializer.LoadUInt( stream );
        this.strFriendMid = RENVIVIA.Translator.Serializer.LoadString( stream , "utf-8" );
        this.strContents = RENVIVIA.Translator.Serializer.LoadString( stream , "utf-8" );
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
    /// Same value as the literal repeated in GetID, GetLength, Save and Load; changing one copy
    /// without the others makes the id check reject this class's own output.
    /// </summary>
    public const int nMsgID = 0x9E5DEAA;
    private bool bSubMessageFlag;
    public long nMailID;
    public int nMailType;
    public int nEventType;
    public int nEventSubType;
    public uint nRewardCoin;
    public uint nRewardType;
    public uint nRewardAmount;
    public string strFriendMid;
    public string strContents;
}
