/// <summary>
/// Describes a player's rank and score on a level, together with another user's identifier, rank
/// and score, as a binary message. GetLength, Save and Load handle the six fields in one fixed
/// order: userNo, rank, score, otherUserMid, otherUserRank, otherUserScore. The wire form carries
/// no field names, so adding or reordering a field means changing all three methods together. The
/// sub-message flag controls whether the message ID is written, counted and verified ahead of the
/// fields.
/// </summary>
public sealed class LEVE_PLAY_RANKING : RENVIVIA.IMessage
{
    public const int nMsgID = 22808298;

    public long userNo;	// 用户编号
    public ushort rank;	// 关卡名次
    public uint score;	// 关卡分数
    public string otherUserMid;
    /// <summary>
    /// This is a ushort like rank, so a rank above 65535 cannot be represented for either user.
    /// </summary>
    public ushort otherUserRank;
    public uint otherUserScore;

    public LEVE_PLAY_RANKING()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return LEVE_PLAY_RANKING.nMsgID;
    }

    public override int GetLength()
    {
        int nBytesNum = 0;
        if(this.bSubMessageFlag == false)
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(LEVE_PLAY_RANKING.nMsgID);
        }
        nBytesNum += RENVIVIA.Translator.Serializer.GetLongLength(this.userNo);	// userNo
        nBytesNum += RENVIVIA.Translator.Serializer.GetUShortLength(this.rank);	// rank
        nBytesNum += RENVIVIA.Translator.Serializer.GetUIntLength(this.score);	// score
        nBytesNum += RENVIVIA.Translator.Serializer.GetStringLength(this.otherUserMid, "utf-8");	// otherUserMid
        nBytesNum += RENVIVIA.Translator.Serializer.GetUShortLength(this.otherUserRank);	// otherUserRank
        nBytesNum += RENVIVIA.Translator.Serializer.GetUIntLength(this.otherUserScore);	// otherUserScore
        return nBytesNum;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(LEVE_PLAY_RANKING.nMsgID));
        }
        // Fields are written in the same sequence that GetLength counts them, which keeps its
        // result in step with the bytes written here.
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.userNo);	// userNo
        RENVIVIA.Translator.Serializer.SaveUShort(stream, this.rank);	// rank
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.score);	// score
        RENVIVIA.Translator.Serializer.SaveString(stream, this.otherUserMid, "utf-8");	// otherUserMid
        RENVIVIA.Translator.Serializer.SaveUShort(stream, this.otherUserRank);	// otherUserRank
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.otherUserScore);	// otherUserScore
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nMsg != LEVE_PLAY_RANKING.nMsgID)
            {
                // This is thrown after the ID bytes have been consumed but before any field is
                // assigned, so the object keeps its earlier values.
                throw new RENVIVIA.RENVIVIAException("LEVE_PLAY_RANKING.Load() - Invalid message identifier");
            }
        }
        // userNo is the first field after the ID check. If the flag is set while the data still
        // starts with an ID, those ID bytes are read as part of userNo.
        this.userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);	// userNo
        this.rank = RENVIVIA.Translator.Serializer.LoadUShort(stream);	// rank
        this.score = RENVIVIA.Translator.Serializer.LoadUInt(stream);	// score
        this.otherUserMid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");	// otherUserMid
        this.otherUserRank = RENVIVIA.Translator.Serializer.LoadUShort(stream);	// otherUserRank
        this.otherUserScore = RENVIVIA.Translator.Serializer.LoadUInt(stream);	// otherUserScore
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
