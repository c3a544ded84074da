/*
 * Carries one entry of a level rank list and moves it through a binary stream. GetLength, Save and
 * Load cover number, mid, name and iconUrl, in that order, after an optional big-endian message ID
 * header. SetSubMessageFlag, set before Save or Load, decides whether that header is present, so
 * the writer and the reader must use the same setting.
 */
using System.IO;
using System.Net;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_GetLevelRankListData : IMessage
{
    public const int nMsgID = 10043;

    private bool bSubMessageFlag;
    public long number;
    public string mid;
    public string name;
    public string iconUrl;
    public string friendIcon;
    public int levelScore;
    public byte friendRewards;


    public RES_GetLevelRankListData()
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
        nLength += Serializer.GetLongLength(number);
        // mid goes through the Serializer overload without an encoding argument, while name and
        // iconUrl pass "utf-8". Each string must keep the same overload in all three methods, so
        // the length counts the same bytes that Save writes and Load decodes.
        nLength += Serializer.GetStringLength(mid);
        nLength += Serializer.GetStringLength(name, "utf-8");
        nLength += Serializer.GetStringLength(iconUrl, "utf-8");
        return nLength;
    }

    /// <summary>
    /// 存储（序列化）协议内容到字节流中
    /// </summary>
    /// <param name="stream">保存协议内容的字节流</param>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, number);
        Serializer.SaveString(stream, mid);
        Serializer.SaveString(stream, name,"utf-8");
        Serializer.SaveString(stream, iconUrl, "utf-8");
    }

    /// <summary>
    /// 加载（反序列化）字节流中的内容到协议
    /// </summary>
    /// <param name="stream">读取协议的字节流</param>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The header is read as a raw int and converted from network order. On a mismatch Load
            // throws before touching any field, leaving every field unchanged.
            int nMsgNum = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgNum != nMsgID)
            {
                throw new RENVIVIAException("RES_GetLevelRankListData.Load() - Invalid message identifier");
            }
        }
        // The read order number, mid, name, iconUrl must match Save; reordering either side shifts
        // every later field.
        number = Serializer.LoadLong(stream);
        mid = Serializer.LoadString(stream);
        name = Serializer.LoadString(stream, "utf-8");
        iconUrl = Serializer.LoadString(stream, "utf-8");     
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
