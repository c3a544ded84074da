/// <summary>
/// Sends a list of friend identifier strings as a binary message. GetLength, Save and Load share
/// one layout: an optional message ID, a four-byte big-endian entry count, then each string in
/// UTF-8 in list order. The sub-message flag decides whether the ID appears, and it must match
/// between writer and reader.
/// </summary>
public sealed class LEVEL_FRIENDS_OVERTAKING : RENVIVIA.IMessage
{
    public const int nMsgID = 219793770;

    public System.Collections.Generic.List<string> friendMidList;	//好友列表

    public LEVEL_FRIENDS_OVERTAKING()
    {
        // The list is created up front so the serialization methods can use it directly. An empty
        // list serializes to just the count.
        this.friendMidList = new System.Collections.Generic.List<string>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return LEVEL_FRIENDS_OVERTAKING.nMsgID;
    }

    public override int GetLength()
    {
        int nBytesNum = 0;
        if(this.bSubMessageFlag == false)
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(LEVEL_FRIENDS_OVERTAKING.nMsgID);
        }
        nBytesNum += sizeof(int);	// Array Length
        foreach(string i in this.friendMidList) 	// friendMidList
        {
            // Each string adds its own encoded size, so the total grows with the length of the
            // text and not only with the number of entries.
            nBytesNum += RENVIVIA.Translator.Serializer.GetStringLength((System.String)i, "utf-8");
        }
        return nBytesNum;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(LEVEL_FRIENDS_OVERTAKING.nMsgID));
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.friendMidList.Count));
        foreach(string i in this.friendMidList) 	// friendMidList
        {
            RENVIVIA.Translator.Serializer.SaveString(stream, i, "utf-8");
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nMsg != LEVEL_FRIENDS_OVERTAKING.nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("LEVEL_FRIENDS_OVERTAKING.Load() - Invalid message identifier");
            }
        }
        // Cleared before reading so that loading twice into the same object does not accumulate
        // entries.
        this.friendMidList.Clear();
        int nfriendMidListLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count that is zero or negative leaves the list empty.
        for(int iloop = 0; iloop < nfriendMidListLength; iloop++)
        {
            string value = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
            this.friendMidList.Add(value);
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
