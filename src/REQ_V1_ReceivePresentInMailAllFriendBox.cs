/// <summary>
/// Request message under ID 10690 whose only payload is a long user number. The constructor clears
/// bSubMessageFlag, so by default Save puts the ID as an int before the payload, and Load reads and
/// compares that int, throwing RENVIVIAException on any other value. After SetSubMessageFlag(true),
/// the ID is left out of Save, Load and GetLength alike, and Load then starts reading the user
/// number at the stream's current position.
/// </summary>
public class REQ_V1_ReceivePresentInMailAllFriendBox : RENVIVIA.IMessage
{
    public REQ_V1_ReceivePresentInMailAllFriendBox()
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
        len += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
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
                throw new RENVIVIA.RENVIVIAException("REQ_V1_ReceivePresentInMailAllFriendBox.Load() - Invalid message identifier");
            }
        }
        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(LoadStream);   // 玩家ID
    }

    public override void Save(System.IO.BinaryWriter SaveStream)
    {
        if(bSubMessageFlag == false)
        {
            RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nMsgID);  // 消息号
        }
        RENVIVIA.Translator.Serializer.SaveLong(SaveStream, nUserNo);    // 玩家ID
    }

    public override void SetSubMessageFlag(bool arg0)
    {
        /// 组合Message标识
        bSubMessageFlag = arg0;
    }

    public const int nMsgID = 10690;    // 消息号

    bool bSubMessageFlag;   // 组合Message标识
    public long nUserNo;    // 玩家ID
}
