/*
 * Builds the request for a shop list and serializes it to a binary stream; it carries a user
 * number and two single-byte selectors, stype and showType. GetLength sizes the bytes, Save writes
 * them and Load reads them back, and all three follow one field order behind an optional
 * big-endian message ID header. SetSubMessageFlag, called before Save or Load, turns that header
 * off when the message is nested in another.
 */
using System.IO;
using System.Net;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// 获得商店列表请求
/// </summary>
public sealed class REQ_ShopItemsList : IMessage
{
    /// <summary>
    /// Compared against the first int of a standalone stream in Load; a mismatch throws
    /// RENVIVIAException before any field is read.
    /// </summary>
    public const int nMsgID = 11001;

    private bool bSubMessageFlag;
    public long userNo;
    public byte stype;
    public byte showType;

    public REQ_ShopItemsList()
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
        // Skipping the header here must mirror Save: for a nested message the result drops by
        // GetIntLength(nMsgID).
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetByteLength(stype);
        nLength += Serializer.GetByteLength(showType);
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
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveByte(stream, stype);
        Serializer.SaveByte(stream, showType);
    }

    /// <summary>
    /// 加载（反序列化）字节流中的内容到协议
    /// </summary>
    /// <param name="stream">读取协议的字节流</param>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsgNum = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgNum != nMsgID)
            {
                throw new RENVIVIAException("REQ_ShopItemsList.Load() - Invalid message identifier");
            }
        }

        // The read order userNo, stype, showType matches Save; stype and showType are one byte
        // each, so their values range from 0 to 255.
        userNo = Serializer.LoadLong(stream);
        stype = Serializer.LoadByte(stream);
        showType = Serializer.LoadByte(stream);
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
