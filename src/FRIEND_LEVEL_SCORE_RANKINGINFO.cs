/// <summary>
/// Holds one friend's entry in a level score ranking: a rank, an unsigned score, three UTF-8
/// strings and a long user number. GetLength, Save and Load must list the fields in the same order
/// (nRank, nScore, strFriendMid, iconUrl, userNo, name). The binary form has no field tags, so a
/// reader only knows where a field starts from the fields before it. When the sub-message flag is
/// clear, the leading message ID is written, counted and checked; when it is set, all three paths
/// skip the ID.
/// </summary>
public sealed class FRIEND_LEVEL_SCORE_RANKINGINFO : RENVIVIA.IMessage
{
    public const int nMsgID = 66587034;

    public int nRank;
    public uint nScore;
    public string strFriendMid;
    public string iconUrl;
    public long userNo;
    public string name;

    public FRIEND_LEVEL_SCORE_RANKINGINFO()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return FRIEND_LEVEL_SCORE_RANKINGINFO.nMsgID;
    }

    public override int GetLength()
    {
        int nBytesNum = 0;
        if(this.bSubMessageFlag == false)
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(FRIEND_LEVEL_SCORE_RANKINGINFO.nMsgID);
        }
        nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(this.nRank);	// nRank
        nBytesNum += RENVIVIA.Translator.Serializer.GetUIntLength(this.nScore);	// nScore
        // String sizes are computed with the same encoding name that Save and Load pass. Changing
        // it in one place only would make the computed length disagree with the bytes written.
        nBytesNum += RENVIVIA.Translator.Serializer.GetStringLength(this.strFriendMid, "utf-8");	// strFriendMid
        nBytesNum += RENVIVIA.Translator.Serializer.GetStringLength(this.iconUrl, "utf-8");	// iconUrl
        nBytesNum += RENVIVIA.Translator.Serializer.GetLongLength(this.userNo);	// userNo
        nBytesNum += RENVIVIA.Translator.Serializer.GetStringLength(this.name, "utf-8");	// name
        return nBytesNum;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(FRIEND_LEVEL_SCORE_RANKINGINFO.nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.nRank);	// nRank
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nScore);	// nScore
        RENVIVIA.Translator.Serializer.SaveString(stream, this.strFriendMid, "utf-8");	// strFriendMid
        RENVIVIA.Translator.Serializer.SaveString(stream, this.iconUrl, "utf-8");	// iconUrl
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.userNo);	// userNo
        RENVIVIA.Translator.Serializer.SaveString(stream, this.name, "utf-8");	// name
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched ID throws before any field is read, so the instance keeps the values it
            // had before this call.
            if(nMsg != FRIEND_LEVEL_SCORE_RANKINGINFO.nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("FRIEND_LEVEL_SCORE_RANKINGINFO.Load() - Invalid message identifier");
            }
        }
        // Logs the length of the whole underlying stream on every load, not the number of bytes
        // left for this message.
        UnityEngine.Debug.Log("stream.BaseStream.Length = " + stream.BaseStream.Length);
        this.nRank = RENVIVIA.Translator.Serializer.LoadInt(stream);	// nRank
        this.nScore = RENVIVIA.Translator.Serializer.LoadUInt(stream);	// nScore
        this.strFriendMid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");	// strFriendMid
        this.iconUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");	// iconUrl
        this.userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);	// userNo
        this.name = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");	// name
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
