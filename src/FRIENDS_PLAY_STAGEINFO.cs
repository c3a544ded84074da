/// <summary>
/// Carries a stage number and a list of long friend numbers as a binary message. GetLength, Save
/// and Load walk the same layout: an optional leading message ID, nStage, a four-byte big-endian
/// entry count, then one long per entry. The private sub-message flag decides whether the ID is
/// written, counted and checked, so the writer and the reader must agree on it.
/// </summary>
public sealed class FRIENDS_PLAY_STAGEINFO : RENVIVIA.IMessage
{
    public const int nMsgID = 206475514;

    public ushort nStage;
    public System.Collections.Generic.List<long> lstFriendNoList;

    public FRIENDS_PLAY_STAGEINFO()
    {
        // Created here so the three serialization methods can iterate or clear the list without a
        // null check.
        this.lstFriendNoList = new System.Collections.Generic.List<long>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return FRIENDS_PLAY_STAGEINFO.nMsgID;
    }

    public override int GetLength()
    {
        int nBytesNum = 0;
        if(this.bSubMessageFlag == false)
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(FRIENDS_PLAY_STAGEINFO.nMsgID);
        }
        nBytesNum += RENVIVIA.Translator.Serializer.GetUShortLength(this.nStage);	// nStage
        // This is fixed at four bytes because Save writes the count as an int. An empty list
        // therefore costs only these four bytes.
        nBytesNum += sizeof(int);	// Array Length
        foreach(long i in this.lstFriendNoList) 	// lstFriendNoList
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetLongLength((System.Int64)i);
        }
        return nBytesNum;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(FRIENDS_PLAY_STAGEINFO.nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveUShort(stream, this.nStage);	// nStage
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstFriendNoList.Count));
        foreach(long i in this.lstFriendNoList) 	// lstFriendNoList
        {
            RENVIVIA.Translator.Serializer.SaveLong(stream, i);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nMsg != FRIENDS_PLAY_STAGEINFO.nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("FRIENDS_PLAY_STAGEINFO.Load() - Invalid message identifier");
            }
        }
        this.nStage = RENVIVIA.Translator.Serializer.LoadUShort(stream);	// nStage
        // The list is cleared first so that a reused instance holds only this message's entries
        // instead of appending to earlier ones.
        this.lstFriendNoList.Clear();
        int nlstFriendNoListLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or a negative count read from the stream skips the loop and leaves the
        // list empty.
        for(int iloop = 0; iloop < nlstFriendNoListLength; iloop++)
        {
            long value = RENVIVIA.Translator.Serializer.LoadLong(stream);
            this.lstFriendNoList.Add(value);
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

    private bool bSubMessageFlag;
}
