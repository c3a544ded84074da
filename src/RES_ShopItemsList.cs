/*
 * Carries the shop list reply and serializes it to and from a binary stream: two byte selectors,
 * stype and showType, then a count-prefixed list of ShopItemData entries. GetLength, Save and Load
 * walk the optional big-endian message ID header, the two bytes, an int item count and then each
 * item in list order. Each item sizes, writes and reads itself. SetSubMessageFlag controls whether
 * the header is present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// 云服务器返回商店数据列表
/// </summary>
public sealed class RES_ShopItemsList : IMessage
{
    public const int nMsgID = 11002;

    private bool bSubMessageFlag;
    public byte stype;
    public byte showType;
    /// <summary>
    /// Created with the object, so GetLength and Save can loop over it even when no items were
    /// added; Load clears and refills this same list.
    /// </summary>
    public List<ShopItemData> shopItemList = new List<ShopItemData>();

    public RES_ShopItemsList()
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
        nLength += Serializer.GetByteLength(stype);
        nLength += Serializer.GetByteLength(showType);
        // The literal 4 stands for the item count that Save writes with Serializer.SaveInt. For
        // example, a standalone message with two items of lengths 10 and 12 totals
        // GetIntLength(nMsgID) plus two byte lengths plus 4 plus 22.
        nLength += 4;
        for (int i = 0; i < shopItemList.Count; i++)
        {
            ShopItemData item = shopItemList[i];
            nLength += item.GetLength();
        }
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
        Serializer.SaveByte(stream, stype);
        Serializer.SaveByte(stream, showType);
        // The count comes before the items, so Load knows how many ShopItemData entries to read.
        Serializer.SaveInt(stream, shopItemList.Count);
        for (int i = 0; i < shopItemList.Count; i++)
        {
            ShopItemData item = shopItemList[i];
            item.Save(stream);
        }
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
                throw new RENVIVIAException("RES_ShopItemsList.Load() - Invalid message identifier");
            }
        }

        this.stype = Serializer.LoadByte(stream);
        this.showType = Serializer.LoadByte(stream);
        // Clearing first keeps a reused instance from appending to the items of an earlier Load.
        shopItemList.Clear();
        int count = Serializer.LoadInt(stream);
        // A count of zero or less skips the loop and leaves the list empty; otherwise items are
        // added in stream order.
        for (int i = 0; i < count; i++)
        {
            ShopItemData item = new ShopItemData();
            item.Load(stream);
            shopItemList.Add(item);
        }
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
