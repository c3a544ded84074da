/*
 * Carries the reply to a purchase (a result code, the goods number and the bought count) and
 * serializes it to and from a binary stream. GetLength, Save and Load follow resultCode, goodsNo
 * and buyCount after an optional big-endian message ID header. SetSubMessageFlag turns that header
 * off when the message is nested, and it must be set before Save or Load.
 */
using System.IO;
using System.Net;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// 购买触发的响应
/// </summary>
public sealed class RES_ShopItemsBuy : IMessage
{
    public const int nMsgID = 11004;

    private bool bSubMessageFlag;
    public int resultCode;
    public int goodsNo;
    public short buyCount;

    public RES_ShopItemsBuy()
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
        // Counts the header only for a standalone message; when nested, the length covers just two
        // ints and a short, as sized by Serializer.
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(resultCode);
        nLength += Serializer.GetIntLength(goodsNo);
        nLength += Serializer.GetShortLength(buyCount);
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
            // Converted to network order before writing, so Load must read it with
            // NetworkToHostOrder rather than Serializer.LoadInt.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, resultCode);
        Serializer.SaveInt(stream, goodsNo);
        Serializer.SaveShort(stream, buyCount);
    }

    /// <summary>
    /// 加载（反序列化）字节流中的内容到协议
    /// </summary>
    /// <param name="stream">读取协议的字节流</param>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The first int is read raw and converted from network order; it must equal nMsgID, or
            // Load throws before reading the body.
            int nMsgNum = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgNum != nMsgID)
            {
                throw new RENVIVIAException("RES_ShopItemsBuy.Load() - Invalid message identifier");
            }
        }
        // resultCode, goodsNo and buyCount are read in the order Save writes them.
        resultCode = Serializer.LoadInt(stream);
        goodsNo = Serializer.LoadInt(stream);
        buyCount = Serializer.LoadShort(stream);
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
