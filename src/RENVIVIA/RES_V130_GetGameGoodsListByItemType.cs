/*
 * Describes the reply listing goods of one type and converts it to and from a binary stream. After
 * an optional 4-byte network-order ID, the body holds the item type as a 32-bit unsigned value,
 * two UTF-8 event ID strings, a 4-byte element count and then each GAMEGOODS_V120 written through
 * Serializer as a nested message. GetLength, Save and Load follow this layout in the same order,
 * and Load rebuilds the goods list from scratch.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA.Translator;
using RENVIVIA;

namespace RENVIVIA
{
    public sealed class RES_V130_GetGameGoodsListByItemType : RENVIVIA.IMessage
    {
        public const int nMsgID = 156373338;
        private bool bSubMessageFlag;

        /// <summary>
        /// 道具類型
        /// </summary>
		public CommonRewardType itemType;

        /// <summary>
        /// 活动商品eventId			活动类型最大为99
        /// </summary>
		public System.String discountEventId;

        /// <summary>
        /// 活动商品eventId
        /// </summary>
		public System.String bonusEventId;

        /// <summary>
        /// 双倍赠送商品列表
        /// </summary>
		public List<GAMEGOODS_V120> goods;


        public RES_V130_GetGameGoodsListByItemType()
        {
            // The list is created here so GetLength, Save and Load can iterate it on a fresh
            // instance without a null check.
            goods = new List<GAMEGOODS_V120>();
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override int GetLength()
        {
            int nBodyLength = 0;
            if (!bSubMessageFlag)
                nBodyLength += Serializer.GetIntLength(nMsgID);
            // itemType is cast to UInt32 here, in Save and in Load, a wider field than the 16-bit
            // one the request uses for its itemType.
            nBodyLength += Serializer.GetUIntLength((System.UInt32)itemType);
            nBodyLength += Serializer.GetStringLength(discountEventId, "utf-8");
            nBodyLength += Serializer.GetStringLength(bonusEventId, "utf-8");
            // Fixed 4 bytes for the Int32 element count that Save writes with stream.Write; for
            // example two goods add these 4 plus each element's GetMessageLength.
            nBodyLength += 4;
            foreach (var each in goods)
            {
                // Each element is sized as an IMessage through Serializer.GetMessageLength, the
                // counterpart of the SaveMessage call in Save, so length and bytes stay in step.
                IMessage o = (IMessage)each;
                nBodyLength += Serializer.GetMessageLength(o);
            }

            return nBodyLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveUInt(stream, (System.UInt32)itemType);
            Serializer.SaveString(stream, discountEventId, "utf-8");
            Serializer.SaveString(stream, bonusEventId, "utf-8");
            // The count is written in network byte order ahead of the elements so the reader knows
            // how many to read; it is taken at this moment, so the list must not change between
            // GetLength and Save.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(goods.Count));
            foreach (var each in goods)
            {
                IMessage o = (IMessage)each;
                Serializer.SaveMessage(stream, o);
            }
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nMsgIDTemp = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgIDTemp != nMsgID)
                    throw new RENVIVIAException("RES_V130_GetGameGoodsListByItemType.Load() - Invalid message identifier");
            }

            itemType = (CommonRewardType)Serializer.LoadUInt(stream);
            discountEventId = Serializer.LoadString(stream, "utf-8");
            bonusEventId = Serializer.LoadString(stream, "utf-8");
            // Cleared first so that loading into a reused instance replaces the old goods instead
            // of appending to them.
            goods.Clear();
            // A count of zero or less skips the loop and leaves the list empty.
            int goodsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (int n = 0; n < goodsCount; ++n)
            {
                // A new element is created for every entry, so no two list entries share one
                // object.
                GAMEGOODS_V120 v = new GAMEGOODS_V120();
                Serializer.LoadMessage(stream, (IMessage)v);
                goods.Add(v);
            }
        }

        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    }
}
