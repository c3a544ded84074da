/*
 * Asks for a client version check as message 10650 and sends only a one-byte OS type. Size, write
 * and read each handle an optional ID header followed by that byte. The sub-message flag switches
 * the header off in all three.
 */
using System.IO;
using RENVIVIA.Translator;
using RENVIVIA;

//此类是协议处理类

// 消息编号:10650
// 检查客户端版本号
public class REQ_CheckVersion : RENVIVIA.IMessage {
	public   const      int                 nMsgID = 10650;
    private             bool                bSubMessageFlag;
	public byte        osType;        // 系统类型 1.Ios 系统，2.Android 系统

    [XLua.BlackList]
	public REQ_CheckVersion() { }
     
	public override int GetID() { return REQ_CheckVersion.nMsgID; }
    public override int GetLength()
    {
        int retValue = 0;
        if (!bSubMessageFlag)
        {
            retValue += Serializer.GetIntLength(nMsgID);
        }
        retValue += Serializer.GetByteLength(this.osType);

        return retValue;
    }
	public override void Load(BinaryReader loadStream) 
    {
        if (!bSubMessageFlag)
        {
            // Unlike the other loaders here, the ID is read through Serializer.LoadInt rather than
            // a raw network-order read. A mismatch with 10650 throws and leaves osType unchanged.
            var wMsgNo = Serializer.LoadInt(loadStream);
            if (wMsgNo != nMsgID)
            {
            throw new RENVIVIAException("REQ_CheckVersion.Load() - Invalid message identifier");
            }
        }
        this.osType                 = Serializer.LoadByte(loadStream);
    }
	public override void Save(BinaryWriter saveStream) 
    {
        if (!bSubMessageFlag)
        {
            Serializer.SaveInt(saveStream, nMsgID);
        }
        Serializer.SaveByte(saveStream, this.osType);
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
