/*
 * Describes the reply carrying the heart goods list and converts it to and from a binary stream.
 * After an optional 4-byte network-order ID, whose presence follows the sub-message flag, come two
 * UTF-8 event ID strings, a 4-byte count and then each HeartGoods_V130 as a nested message.
 * GetLength, Save and Load follow this same order, so a new field has to be added to all three at
 * the same position.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA.Translator;
using RENVIVIA;

namespace RENVIVIA
{
    public sealed class RES_V130_HeartGoodsList : RENVIVIA.IMessage
    {
        public const int nMsgID = 122608906;
        private bool bSubMessageFlag;

        /// <summary>
        /// 活动商品eventId
        /// </summary>
		public System.String timebaseHeartEventId;

        /// <summary>
        /// 活动商品eventId
        /// </summary>
		public System.String heartSaleEventId;

        /// <summary>
        /// 愛心商品列表
        /// </summary>
		public List<HeartGoods_V130> heartGoodsList;


        public RES_V130_HeartGoodsList()
        {
            // Created up front so a new message can be saved with an empty list, which goes out as
            // a count of 0 and no elements.
            heartGoodsList = new List<HeartGoods_V130>();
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
            // The two event IDs are sized in the order they are written: timebaseHeartEventId
            // first, then heartSaleEventId.
            nBodyLength += Serializer.GetStringLength(timebaseHeartEventId, "utf-8");
            nBodyLength += Serializer.GetStringLength(heartSaleEventId, "utf-8");
            // 4 bytes for the element count; with three goods the total is the ID part, the two
            // strings, these 4 and the three element sizes.
            nBodyLength += 4;
            foreach (var each in heartGoodsList)
            {
                IMessage o = (IMessage)each;
                nBodyLength += Serializer.GetMessageLength(o);
            }

            return nBodyLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveString(stream, timebaseHeartEventId, "utf-8");
            Serializer.SaveString(stream, heartSaleEventId, "utf-8");
            // The count goes out in network byte order and must equal the number of elements that
            // follow, so heartGoodsList must not change between this line and the loop.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(heartGoodsList.Count));
            foreach (var each in heartGoodsList)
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
                    throw new RENVIVIAException("RES_V130_HeartGoodsList.Load() - Invalid message identifier");
            }

            timebaseHeartEventId = Serializer.LoadString(stream, "utf-8");
            heartSaleEventId = Serializer.LoadString(stream, "utf-8");
            // Cleared before reading so a reused instance holds only the entries just loaded.
            heartGoodsList.Clear();
            // Read with the same byte-order conversion used in Save; a value of zero or below
            // leaves the list empty.
            int heartGoodsListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            for (int n = 0; n < heartGoodsListCount; ++n)
            {
                HeartGoods_V130 v = new HeartGoods_V130();
                // Each element reads its own fields from the shared stream, so after the loop the
                // stream position is just past the last element.
                Serializer.LoadMessage(stream, (IMessage)v);
                heartGoodsList.Add(v);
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
