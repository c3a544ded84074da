/*
 * Describes the reply to a purchase and converts it to and from a binary stream: a result code,
 * the player's ruby count, the item type, the count bought this time and the count of that item
 * type the player now holds. GetLength, Save and Load cover these five fields in one fixed order
 * after an optional 4-byte network-order ID; the sub-message flag decides whether that ID is
 * written, counted and expected. Load only fills nErrCode and does not act on it, so interpreting
 * the code is left to the caller.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

namespace RENVIVIA
{
    public sealed class RES_V130_BuyGameItemGoods : RENVIVIA.IMessage
    {
        /// <summary>
        /// Compared with the first four bytes on Load; any other value throws RENVIVIAException.
        /// </summary>
        public const int nMsgID = 24219690;
        private bool bSubMessageFlag;

        /// <summary>
        /// 运行结果码
        ///     请参阅《应用协议错误码》
        /// </summary>
		public System.Int32 nErrCode;

        /// <summary>
        /// 玩家红宝石
        /// </summary>
		public System.UInt32 nRuby;

        /// <summary>
        /// 道具类型
        /// </summary>
		public CommonRewardType nItemType;

        /// <summary>
        /// 本次购买道具数量
        /// </summary>
		public System.UInt32 nItemCount;

        /// <summary>
        /// 玩家拥有这种类型的道具数量
        /// </summary>
		public System.UInt32 nBuyItemCount;


        public RES_V130_BuyGameItemGoods()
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
            nBodyLength += Serializer.GetIntLength(nErrCode);
            nBodyLength += Serializer.GetUIntLength(nRuby);
            // The item type enum is measured, written and read as 16 bits, so a value outside the
            // UInt16 range cannot round-trip.
            nBodyLength += Serializer.GetUShortLength((System.UInt16)nItemType);
            nBodyLength += Serializer.GetUIntLength(nItemCount);
            nBodyLength += Serializer.GetUIntLength(nBuyItemCount);


            return nBodyLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveInt(stream, nErrCode);
            Serializer.SaveUInt(stream, nRuby);
            Serializer.SaveUShort(stream, (System.UInt16)nItemType);
            // nItemCount and nBuyItemCount are both UInt32, so their order here and in Load is the
            // only thing that keeps them apart on the wire.
            Serializer.SaveUInt(stream, nItemCount);
            Serializer.SaveUInt(stream, nBuyItemCount);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nMsgIDTemp = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgIDTemp != nMsgID)
                    throw new RENVIVIAException("RES_V130_BuyGameItemGoods.Load() - Invalid message identifier");
            }

            nErrCode = Serializer.LoadInt(stream);
            nRuby = Serializer.LoadUInt(stream);
            // The enum cast accepts any 16-bit number, defined member or not.
            nItemType = (CommonRewardType)Serializer.LoadUShort(stream);
            nItemCount = Serializer.LoadUInt(stream);
            nBuyItemCount = Serializer.LoadUInt(stream);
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
