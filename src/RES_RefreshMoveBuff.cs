/*
 * Carries a single remaining-time value, moveBuffRemainMills, as a message that can be serialized
 * to and from a binary stream. GetLength, Save and Load first handle an optional message ID header
 * through Serializer's int helpers, then the one long field. SetSubMessageFlag decides, before
 * Save or Load, whether that header is present.
 */
using System.IO;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// 实时刷新加速时间
/// </summary>
public class RES_RefreshMoveBuff : IMessage
{
    public const int nMsgID = 11023;

    private bool bSubMessageFlag;
    public long moveBuffRemainMills;

    public RES_RefreshMoveBuff()
    {
        this.bSubMessageFlag = false;
    }

    /// <summary>
    /// 返回协议唯一标识号
    /// </summary>
    /// <returns>险协议唯一标识号</returns>
    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// 返回协议字节流的字节长度
    /// </summary>
    /// <returns>险协议字节流的字节长度</returns>
    public override int GetLength()
    {
        int nLength = 0;
        // A nested message omits the header, so its length is only
        // GetLongLength(moveBuffRemainMills).
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(this.moveBuffRemainMills);
        return nLength;
    }

    /// <summary>
    /// 存储（序列化）协议内容到字节流中
    /// </summary>
    /// <param name="saveStream">保存协议内容的字节流</param>
    public override void Save(BinaryWriter saveStream)
    {
        if (!this.bSubMessageFlag)
        {
            // The header uses Serializer.SaveInt rather than IPAddress conversion; Load reads it
            // back with the matching LoadInt.
            Serializer.SaveInt(saveStream, nMsgID);
        }
        Serializer.SaveLong(saveStream, this.moveBuffRemainMills);
    }

    /// <summary>
    /// 加载（反序列化）字节流中的内容到协议
    /// </summary>
    /// <param name="LoadStream">读取协议的字节流</param>
    public override void Load(BinaryReader LoadStream)
    {
        if (!this.bSubMessageFlag)
        {
            // A different ID throws and leaves moveBuffRemainMills at its previous value.
            int nMsgNum = Serializer.LoadInt(LoadStream);
            if (nMsgNum != nMsgID)
            {
                throw new RENVIVIAException("RES_RefreshMoveBuff.Load() - Invalid message identifier");
            }
        }
        this.moveBuffRemainMills = Serializer.LoadLong(LoadStream);
    }

    /// <summary>
    /// 设置协议是否是属于另一个协议的子协议
    /// </summary>
    /// <param name="bSubMessageFlag">另一个协议的子协议标志</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// 返回协议是否是属于另一个协议的子协议
    /// </summary>
    /// <returns>另一个协议的子协议标志</returns>
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
