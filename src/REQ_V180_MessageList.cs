/// <summary>
/// Requests a message list with no body at all, so the message is only its 4-byte id header. With
/// the sub-message flag set, GetLength returns zero, Save writes nothing and Load reads nothing.
/// </summary>
public sealed class REQ_V180_MessageList : RENVIVIA.IMessage
{
    public REQ_V180_MessageList()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x8F8BD3A;
    }

    public override int GetLength()
    {
        int iLength = 0;
        if(this.bSubMessageFlag == false)
        {
            iLength += RENVIVIA.Translator.Serializer.GetIntLength( 0x8F8BD3A );
        }
        return iLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write( System.Net.IPAddress.HostToNetworkOrder( 0x8F8BD3A ) );
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            // Matching this id is the only validation the message has, since no data follows it.
            int iCurMsgID = System.Net.IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if ( iCurMsgID != 0x8F8BD3A)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_V180_MessageList.Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }

    public const int nMsgID = 0x8F8BD3A;
    /// <summary>
    /// The only instance state; it decides whether the header exists at all.
    /// </summary>
    private bool bSubMessageFlag;
}
