/*
 * Describes a request for goods of one type and converts it to and from a binary stream: the user
 * number, a 32-bit goods type, then the item type as a CommonRewardType enum sent as an unsigned
 * 16-bit value. GetLength, Save and Load walk these fields in the same order after an optional
 * 4-byte network-order ID, whose presence depends on the sub-message flag.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

namespace RENVIVIA
{
    public sealed class REQ_V130_GetGameGoodsListByItemType : RENVIVIA.IMessage
    {
        public const int nMsgID = 156907818;
        private bool bSubMessageFlag;

        /// <summary>
        /// 用戶編號
        /// </summary>
		public System.Int64 nUserNo;

        /// <summary>
        /// 商品类型
        /// </summary>
		public System.Int32 nGoodsType;

        /// <summary>
        /// 道具類型
        /// </summary>
		public CommonRewardType itemType;


        public REQ_V130_GetGameGoodsListByItemType()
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
            nBodyLength += Serializer.GetLongLength(nUserNo);
            nBodyLength += Serializer.GetIntLength(nGoodsType);
            // The enum is sized as UInt16 here and in Save and Load; the matching response sends
            // its itemType as UInt32, so the two widths are not interchangeable.
            nBodyLength += Serializer.GetUShortLength((System.UInt16)itemType);


            return nBodyLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveLong(stream, nUserNo);
            Serializer.SaveInt(stream, nGoodsType);
            Serializer.SaveUShort(stream, (System.UInt16)itemType);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nMsgIDTemp = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgIDTemp != nMsgID)
                    throw new RENVIVIAException("REQ_V130_GetGameGoodsListByItemType.Load() - Invalid message identifier");
            }

            nUserNo = Serializer.LoadLong(stream);
            nGoodsType = Serializer.LoadInt(stream);
            // The cast from the loaded number does not check that the value is a defined
            // CommonRewardType member, so an unknown number is kept as it is.
            itemType = (CommonRewardType)Serializer.LoadUShort(stream);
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
