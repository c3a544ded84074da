/*
 * Holds a purchase request with a user number, goods number, buy count and price, and converts it
 * to and from a binary stream. GetLength, Save and Load walk the same fields in the same order: an
 * optional message ID header, then userNo, nGoodsNo, buyCount and price. The bSubMessageFlag
 * field, set through SetSubMessageFlag before Save or Load, decides whether that header is written
 * and checked, so both ends must agree on it.
 */
using System.IO;
using System.Net;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// 购买触发的请求
/// </summary>
public sealed class REQ_ShopItemsBuy : IMessage
{
    /// <summary>
    /// Written as the header of a standalone message and compared on Load; a different value in the
    /// stream makes Load throw.
    /// </summary>
    public const int nMsgID = 11003;

    private bool bSubMessageFlag;
    public long userNo;
    public int nGoodsNo;
    public short buyCount;
    public int price;

    public REQ_ShopItemsBuy()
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
        // The header is counted only when the message stands alone, matching the branch in Save,
        // so the length stays equal to the bytes Save writes.
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(userNo);
        nLength += Serializer.GetIntLength(nGoodsNo);
        nLength += Serializer.GetShortLength(buyCount);
        nLength += Serializer.GetIntLength(price);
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
            // IPAddress.HostToNetworkOrder puts the ID in big-endian order before BinaryWriter
            // writes it; Load reverses this with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveInt(stream, nGoodsNo);
        Serializer.SaveShort(stream, buyCount);
        Serializer.SaveInt(stream, price);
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
                throw new RENVIVIAException("REQ_ShopItemsBuy.Load() - Invalid message identifier");
            }
        }
        // Fields are read back in the order Save wrote them; reordering either side shifts every
        // later field.
        userNo = Serializer.LoadLong(stream);
        nGoodsNo = Serializer.LoadInt(stream);
        buyCount = Serializer.LoadShort(stream);
        price = Serializer.LoadInt(stream);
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
