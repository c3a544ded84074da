/// <summary>
/// Response message under ID 10711 carrying two ints, modifyTimes and then modifyCost, which the
/// field comments describe as the number of modifications already made and the cost required. Save
/// writes and Load reads them in that order, so swapping the order on only one side would exchange
/// the two values. The ID int comes before the payload only while bSubMessageFlag is false, which
/// the constructor sets; in that case Load throws RENVIVIAException if the ID it reads is not
/// 10711. GetLength returns the ID size when the ID is present, plus the sizes of the two ints.
/// </summary>
public class RES_GetModifyNickInfo : RENVIVIA.IMessage
{
    public RES_GetModifyNickInfo()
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
        len += RENVIVIA.Translator.Serializer.GetIntLength(modifyTimes);
        len += RENVIVIA.Translator.Serializer.GetIntLength(modifyCost);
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
                throw new RENVIVIA.RENVIVIAException("RES_GetModifyNickInfo.Load() - Invalid message identifier");
            }
        }
        modifyTimes = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);    // 已修改次数
        modifyCost = RENVIVIA.Translator.Serializer.LoadInt(LoadStream); // 需要花费多少
    }

    public override void Save(System.IO.BinaryWriter saveStream)
    {
        if(bSubMessageFlag == false)
        {
            RENVIVIA.Translator.Serializer.SaveInt(saveStream, nMsgID);  // 消息号
        }
        RENVIVIA.Translator.Serializer.SaveInt(saveStream, modifyTimes); // 已修改次数
        RENVIVIA.Translator.Serializer.SaveInt(saveStream, modifyCost);  // 需要花费多少
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        /// 组合Message标识
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public const int nMsgID = 10711;    // 消息号

    bool bSubMessageFlag;   // 组合Message标识
    public int modifyTimes; // 已修改次数
    public int modifyCost;  // 需要花费多少
}
