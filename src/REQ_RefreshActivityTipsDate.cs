/// <summary>
/// Request message that sends a long user number followed by an int activity ID, under message ID
/// 10730. Save and Load handle the fields in that fixed order, user number then activity ID, and
/// both sides must keep that order for the bytes to line up. With bSubMessageFlag false, the
/// default set by the constructor, the ID int leads the payload, and Load throws RENVIVIAException
/// when the ID it reads is not 10730. With the flag set to true, the ID is skipped on both sides.
/// GetLength sums the sizes of exactly the parts Save writes under the current flag.
/// </summary>
public class REQ_RefreshActivityTipsDate : RENVIVIA.IMessage
{
    public REQ_RefreshActivityTipsDate()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return (int)nMsgID;
    }

    public override int GetLength()
    {
        int len = 0;
        if(bSubMessageFlag == false)
        {
            len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        len += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);    // 玩家ID
        len += RENVIVIA.Translator.Serializer.GetIntLength(activityID);  // 已看的活动ID
        return len;
    }

    public override bool GetSubMessageFlag()
    {
        /// 组合Message标识
        return bSubMessageFlag;
    }

    public override void Load(System.IO.BinaryReader Stream)
    {
        if(bSubMessageFlag == false)
        {
            int a_nMsgID;
            a_nMsgID = RENVIVIA.Translator.Serializer.LoadInt(Stream);
            if (a_nMsgID != (int)nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_RefreshActivityTipsDate.Load() - Invalid message identifier");
            }
        }
        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(Stream);   // 玩家ID
        activityID = RENVIVIA.Translator.Serializer.LoadInt(Stream); // 已看的活动ID
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(bSubMessageFlag == false)
        {
            RENVIVIA.Translator.Serializer.SaveInt(stream, nMsgID);  // 消息号
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);    // 玩家ID
        RENVIVIA.Translator.Serializer.SaveInt(stream, activityID);  // 已看的活动ID
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        /// 组合Message标识
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public const int nMsgID = 10730;    // 消息号

    bool bSubMessageFlag;   // 组合Message标识
    public long nUserNo;    // 玩家ID
    public int activityID;  // 已看的活动ID
}
