/*
 * Describes a purchase request and converts it to and from a binary stream: user number, goods
 * number, player level, then two UTF-8 event ID strings. GetLength sums the same fields that Save
 * writes, and Load reads them back in that identical order, so adding or reordering a field means
 * changing all three methods together. When the sub-message flag is false the message starts with
 * its 4-byte ID in network byte order; when it is true, that ID is not written, not counted and
 * not expected on read.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

namespace RENVIVIA
{
    public sealed class REQ_V130_BuyGameItemGoods : RENVIVIA.IMessage
    {
        public const int nMsgID = 208057258;
        private bool bSubMessageFlag;

        /// <summary>
        /// 用戶編號
        /// </summary>
		public System.Int64 userNo;

        /// <summary>
        /// 商品編號
        /// </summary>
		public System.UInt32 goodsNo;

        /// <summary>
        /// 玩家等級
        /// </summary>
		public UInt16 nPlayLevel;

        /// <summary>
        /// 活动商品折扣eventId
        /// </summary>
		public System.String discountEventId;

        /// <summary>
        /// 活动商品bonusEventId
        /// </summary>
		public System.String bonusEventId;


        public REQ_V130_BuyGameItemGoods()
        {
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
            nBodyLength += Serializer.GetLongLength(userNo);
            nBodyLength += Serializer.GetUIntLength(goodsNo);
            nBodyLength += Serializer.GetUShortLength(nPlayLevel);
            // The strings are sized with the same encoding name that Save and Load use, so the
            // length stays in step with what is written.
            nBodyLength += Serializer.GetStringLength(discountEventId, "utf-8");
            nBodyLength += Serializer.GetStringLength(bonusEventId, "utf-8");


            return nBodyLength;
        }

        public override void Save(BinaryWriter stream)
        {
            // The ID header is written only when the sub-message flag is false; its presence must
            // match what the reader's flag expects, or every following field is read from the
            // wrong offset.
            if (!bSubMessageFlag)
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveLong(stream, userNo);
            Serializer.SaveUInt(stream, goodsNo);
            Serializer.SaveUShort(stream, nPlayLevel);
            // The two event IDs go last and in this order; Load assigns them in the same order, so
            // swapping these lines would swap the values on the receiving side.
            Serializer.SaveString(stream, discountEventId, "utf-8");
            Serializer.SaveString(stream, bonusEventId, "utf-8");
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // The ID is read in network order and compared before any field is touched. A
                // mismatch throws RENVIVIAException and leaves the fields unchanged.
                int nMsgIDTemp = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgIDTemp != nMsgID)
                    throw new RENVIVIAException("REQ_V130_BuyGameItemGoods.Load() - Invalid message identifier");
            }

            userNo = Serializer.LoadLong(stream);
            goodsNo = Serializer.LoadUInt(stream);
            nPlayLevel = Serializer.LoadUShort(stream);
            discountEventId = Serializer.LoadString(stream, "utf-8");
            bonusEventId = Serializer.LoadString(stream, "utf-8");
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
