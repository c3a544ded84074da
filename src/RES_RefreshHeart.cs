/*
 * Carries a stamina refresh and serializes it to and from a binary stream: the current heart
 * count, the remaining seconds, and two flags for infinite and time-based hearts. GetLength, Save
 * and Load share one field order behind an optional message ID header. The header goes through
 * Serializer.SaveInt and LoadInt, the same helpers used for the fields, instead of IPAddress
 * byte-order conversion. Both ends must therefore pair this class's own Save and Load.
 */
using System.IO;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// 实时刷新体力的命令
/// </summary>
public class RES_RefreshHeart : IMessage
{
    public const int nMsgID = 11021;

    private bool bSubMessageFlag;
    /// <summary>
    /// heart is a 16-bit short, so it holds -32768 to 32767.
    /// </summary>
    public short heart;
    public long heartRemainSecs;
    public bool isInfiniteHeartEnabled;
    public bool isTimeBaseHeartEnabled;

    public RES_RefreshHeart()
    {
        bSubMessageFlag = false;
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
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetShortLength(heart);
        nLength += Serializer.GetLongLength(heartRemainSecs);
        // Each bool is sized by GetBooleanLength and written by SaveBoolean, so the three methods
        // agree on its width without a hard-coded number.
        nLength += Serializer.GetBooleanLength(isInfiniteHeartEnabled);
        nLength += Serializer.GetBooleanLength(isTimeBaseHeartEnabled);
        return nLength;
    }

    /// <summary>
    /// 存储（序列化）协议内容到字节流中
    /// </summary>
    /// <param name="saveStream">保存协议内容的字节流</param>
    public override void Save(BinaryWriter saveStream)
    {
        if (!bSubMessageFlag)
        {
            Serializer.SaveInt(saveStream, nMsgID);
        }
        Serializer.SaveShort(saveStream, heart);
        Serializer.SaveLong(saveStream, heartRemainSecs);
        Serializer.SaveBoolean(saveStream, isInfiniteHeartEnabled);
        Serializer.SaveBoolean(saveStream, isTimeBaseHeartEnabled);
    }

    /// <summary>
    /// 加载（反序列化）字节流中的内容到协议
    /// </summary>
    /// <param name="LoadStream">读取协议的字节流</param>
    public override void Load(BinaryReader LoadStream)
    {
        if (!bSubMessageFlag)
        {
            // Read with Serializer.LoadInt to mirror the SaveInt call in Save; a mismatch throws
            // before heart or the other fields change.
            int nMsgNum = Serializer.LoadInt(LoadStream);
            if (nMsgNum != nMsgID)
            {
                throw new RENVIVIAException("RES_RefreshHeart.Load() - Invalid message identifier");
            }
        }
        // The read order heart, heartRemainSecs, isInfiniteHeartEnabled, isTimeBaseHeartEnabled
        // must match Save exactly.
        heart = Serializer.LoadShort(LoadStream);
        heartRemainSecs = Serializer.LoadLong(LoadStream);
        isInfiniteHeartEnabled = Serializer.LoadBoolean(LoadStream);
        isTimeBaseHeartEnabled = Serializer.LoadBoolean(LoadStream);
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
        return bSubMessageFlag;
    }
}
