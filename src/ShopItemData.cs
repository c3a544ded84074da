using System.IO;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// One shop offer in wire form. Load, Save and GetLength must walk the fields in the same order,
/// because the stream carries no field names and any reordering shifts every later value.
/// </summary>
public sealed class ShopItemData
{
        public int itemTableId = 0;
        public CommonRewardType rewardTypeId;
        public int amount = 0;
        /// <summary>
        /// This is the element count for shopPackList on the wire. Keep it equal to the list's
        /// Count before calling GetLength or Save.
        /// </summary>
        public int packLen = 0;
        public List<ShopPackItemData> shopPackList = new List<ShopPackItemData>();
        public int costType = 0;
        public int price = 0;
        public int showHotSale = 0;
        public int startTime = 0;
        public int endTime = 0;
        public int buyLimitCount = 0;
        public int salePrice = 0;
        public int orderId = 0;
        public int hasBuyCount = 0;
        public int category = 0;

        public int GetLength()
        {
            int __nLength__ = 0;

            // for member itemTableId
            __nLength__ += Serializer.GetIntLength(itemTableId);
            // for member rewardTypeId
            __nLength__ += Serializer.GetIntLength((int)rewardTypeId);
            // for member amount
            __nLength__ += Serializer.GetIntLength(amount);
            // for member packLen
            __nLength__ += Serializer.GetIntLength(packLen);
            // packLen, not shopPackList.Count, drives the loop. If packLen is larger than the
            // list, indexing throws. If it is smaller, the extra entries are neither sized nor
            // written.
            for (int i = 0; i < packLen; ++i)
            {
                ShopPackItemData obj = shopPackList[i];
                __nLength__ += obj.GetLength();
            }
            // for member costType
            __nLength__ += Serializer.GetIntLength(costType);
            // for member price
            __nLength__ += Serializer.GetIntLength(price);
            // for member showHotSale
            __nLength__ += Serializer.GetIntLength(showHotSale);
            // for member startTime
            __nLength__ += Serializer.GetIntLength(startTime);
            // for member endTime
            __nLength__ += Serializer.GetIntLength(endTime);
            // for member buyLimitCount
            __nLength__ += Serializer.GetIntLength(buyLimitCount);
            // for member salePrice
            __nLength__ += Serializer.GetIntLength(salePrice);
            // for member orderId
            __nLength__ += Serializer.GetIntLength(orderId);
            // for member hasBuyCount
            __nLength__ += Serializer.GetIntLength(hasBuyCount);
            // for member category
            __nLength__ += Serializer.GetIntLength(category);

            return __nLength__;
        }

        public void Load(System.IO.BinaryReader stream)
        {
            // for member itemTableId
            itemTableId = Serializer.LoadInt(stream);
            // for member rewardTypeId
            rewardTypeId = (CommonRewardType)Serializer.LoadInt(stream);
            // for member amount
            amount = Serializer.LoadInt(stream);
            // for member shopPackList
            shopPackList.Clear();
            // for member packLen
            packLen = Serializer.LoadInt(stream);
            // A zero or negative packLen leaves the list empty and reads no pack bytes.
            for (int i = 0; i < packLen; ++i)
            {
                ShopPackItemData obj = new ShopPackItemData();
                obj.Load(stream);
                shopPackList.Add(obj);
            }
            // for member costType
            costType = Serializer.LoadInt(stream);
            // for member price
            price = Serializer.LoadInt(stream);
            // for member showHotSale
            showHotSale = Serializer.LoadInt(stream);
            // for member startTime
            startTime = Serializer.LoadInt(stream);
            // for member endTime
            endTime = Serializer.LoadInt(stream);
            // for member buyLimitCount
            buyLimitCount = Serializer.LoadInt(stream);
            // for member salePrice
            salePrice = Serializer.LoadInt(stream);
            // for member orderId
            orderId = Serializer.LoadInt(stream);
            // for member hasBuyCount
            hasBuyCount = Serializer.LoadInt(stream);
            // for member category
            category = Serializer.LoadInt(stream);
        }

        public void Save(System.IO.BinaryWriter stream)
        {
            // for member itemTableId
            Serializer.SaveInt(stream, itemTableId);
            // for member rewardTypeId
            Serializer.SaveInt(stream, (int)rewardTypeId);
            // for member amount
            Serializer.SaveInt(stream, amount);
            // for member packLen
            Serializer.SaveInt(stream, packLen);
            // This loop must match the one in GetLength so the computed length equals the bytes
            // actually written.
            for (int i = 0; i < packLen; ++i)
            {
                ShopPackItemData obj = shopPackList[i];
                obj.Save(stream);
            }
            // for member costType
            Serializer.SaveInt(stream, costType);
            // for member price
            Serializer.SaveInt(stream, price);
            // for member showHotSale
            Serializer.SaveInt(stream, showHotSale);
            // for member startTime
            Serializer.SaveInt(stream, startTime);
            // for member endTime
            Serializer.SaveInt(stream, endTime);
            // for member buyLimitCount
            Serializer.SaveInt(stream, buyLimitCount);
            // for member salePrice
            Serializer.SaveInt(stream, salePrice);
            // for member orderId
            Serializer.SaveInt(stream, orderId);
            // for member hasBuyCount
            Serializer.SaveInt(stream, hasBuyCount);
            // for member category
            Serializer.SaveInt(stream, category);
        }

} // class ShopItemData
