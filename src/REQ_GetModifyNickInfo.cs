/// <summary>
/// Request message carrying one long user number, identified by the constant message ID 10710.
/// While bSubMessageFlag is false, as the constructor leaves it, Save writes the ID as an int
/// before the user number, and Load reads that int first and throws RENVIVIAException if it differs
/// from 10710. Once SetSubMessageFlag(true) is called, the ID is neither written nor read, so the
/// message can be carried inside another message. GetLength adds the same parts, counting the ID's
/// int size only when the flag is false, so it matches what Save writes.
/// </summary>
public class REQ_GetModifyNickInfo : RENVIVIA.IMessage
{
    public REQ_GetModifyNickInfo()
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
        return len;
    }

    public override bool GetSubMessageFlag()
    {
        /// 组合Message标识
        return bSubMessageFlag;
    }

    public override void Load(System.IO.BinaryReader LoadStream)
    {
        if(bSubMessageFlag == false)
        {
            int a_nMsgID;
            a_nMsgID = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
            if (a_nMsgID != (int)nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_GetModifyNickInfo.Load() - Invalid message identifier");
            }
        }
        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(LoadStream);   // 玩家ID
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if(bSubMessageFlag == false)
        {
            RENVIVIA.Translator.Serializer.SaveInt(stream, nMsgID);  // 消息号
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);    // 玩家ID
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        /// 组合Message标识
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public const int nMsgID = 10710;    // 消息号

    bool bSubMessageFlag;   // 组合Message标识
    public long nUserNo;    // 玩家ID
}
