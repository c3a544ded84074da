/// <summary>
/// Response message under ID 10691 carrying an int result code and a list of MailRewardData
/// entries. Save writes the ID (only while bSubMessageFlag is false), then the result code, then
/// the entry count as a 4-byte int in network byte order, then each entry through SaveMessage. Load
/// mirrors this and clears the list first, so a reused object holds only the entries just read, and
/// it creates one MailRewardData per counted entry. GetLength counts the entry count as a fixed 4
/// bytes plus each entry's own length. A count of zero or less yields an empty list.
/// </summary>
public class RES_V1_ReceivePresentInMailAllFriendBox : RENVIVIA.IMessage
{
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
        len += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);    // 返回码
        len += 4;   // int,领取邮件数量
        foreach(RENVIVIA.IMessage item in listMailRewardData)
        {
            len += RENVIVIA.Translator.Serializer.GetMessageLength(item);
        }
        return len;
    }

    public override bool GetSubMessageFlag()
    {
        /// 组合Message标识
        return bSubMessageFlag;
    }

    public override void Save(System.IO.BinaryWriter SaveStream)
    {
        if(bSubMessageFlag == false)
        {
            RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nMsgID);  // 消息号
        }
        RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nErrCode);    // 返回码
        SaveStream.Write(System.Net.IPAddress.HostToNetworkOrder(listMailRewardData.Count));
        foreach(RENVIVIA.IMessage item in listMailRewardData)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(SaveStream, item);    // 领取邮件结果
        }
    }

    public override void Load(System.IO.BinaryReader LoadStream)
    {
        if(bSubMessageFlag == false)
        {
            int a_nMsgID;
            a_nMsgID = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
            if (a_nMsgID != (int)nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V1_ReceivePresentInMailAllFriendBox.Load() - Invalid message identifier");
            }
        }
        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);   // 返回码
        listMailRewardData.Clear();
        var listMailRewardData_Length = System.Net.IPAddress.NetworkToHostOrder(LoadStream.ReadInt32());
        for(int i = 0; i < listMailRewardData_Length; i++)
        {
            MailRewardData item;
            item = new MailRewardData();
            RENVIVIA.Translator.Serializer.LoadMessage(LoadStream, item);
            listMailRewardData.Add(item);
        }
    }
    public override void SetSubMessageFlag(bool arg0)
    {
        /// 组合Message标识
        bSubMessageFlag = arg0;
    }

    public RES_V1_ReceivePresentInMailAllFriendBox()
    {
        listMailRewardData = new System.Collections.Generic.List<MailRewardData>();
        bSubMessageFlag = false;
    }

    public const int nMsgID = 10691;    // 消息号

    bool bSubMessageFlag;   // 组合Message标识
    public int nErrCode;    // 返回码
    public System.Collections.Generic.List<MailRewardData> listMailRewardData;  // 领取邮件结果
}
