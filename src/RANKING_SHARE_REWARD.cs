/// <summary>
/// Carries a reward type and a reward amount, both unsigned, as a binary message. GetLength, Save
/// and Load each test the sub-message flag first to decide whether the message ID leads the data.
/// They then handle the type before the amount.
/// </summary>
public sealed class RANKING_SHARE_REWARD : RENVIVIA.IMessage
{
    public const int nMsgID = 117506858;

    public uint nCommonRewardType;	// 公共奖励购物车类型
    public uint nRewardAmount;	// 用于奖励货或者数量

    public RANKING_SHARE_REWARD()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return RANKING_SHARE_REWARD.nMsgID;
    }

    public override int GetLength()
    {
        int nBytesNum = 0;
        if(this.bSubMessageFlag == false)
        {
            nBytesNum += RENVIVIA.Translator.Serializer.GetIntLength(RANKING_SHARE_REWARD.nMsgID);
        }
        nBytesNum += RENVIVIA.Translator.Serializer.GetUIntLength(this.nCommonRewardType);	// nCommonRewardType
        nBytesNum += RENVIVIA.Translator.Serializer.GetUIntLength(this.nRewardAmount);	// nRewardAmount
        return nBytesNum;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(this.bSubMessageFlag == false)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(RANKING_SHARE_REWARD.nMsgID));
        }
        // The type is written before the amount, and Load reads them in the same order, so the two
        // must change together.
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nCommonRewardType);	// nCommonRewardType
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nRewardAmount);	// nRewardAmount
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if(this.bSubMessageFlag == false)
        {
            int nMsg = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // This ID comparison is what rejects a payload belonging to another message. With the
            // flag set, no check runs, and nothing confirms that the data belongs to this message.
            if(nMsg != RANKING_SHARE_REWARD.nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RANKING_SHARE_REWARD.Load() - Invalid message identifier");
            }
        }
        this.nCommonRewardType = RENVIVIA.Translator.Serializer.LoadUInt(stream);	// nCommonRewardType
        this.nRewardAmount = RENVIVIA.Translator.Serializer.LoadUInt(stream);	// nRewardAmount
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
