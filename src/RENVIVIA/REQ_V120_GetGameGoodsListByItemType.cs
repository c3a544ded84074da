/*
 * Describes a request carrying a user number and a 16-bit item type, and converts it to and from a
 * binary stream. GetLength, Save and Load all follow the same field order: an optional 4-byte ID
 * in network byte order, then nUserNo, then itemType. The sub-message flag decides whether that ID
 * is present, so the writer and the reader must agree on it.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

namespace RENVIVIA
{
    public sealed class REQ_V120_GetGameGoodsListByItemType : RENVIVIA.IMessage
    {
        /// <summary>
        /// Identifier written ahead of the body and compared on Load; a mismatch aborts the read.
        /// </summary>
        public const int nMsgID = 134868666;
        private bool bSubMessageFlag;

        /// <summary>
        /// 用戶編號
        /// </summary>
		public System.Int64 nUserNo;

        /// <summary>
        /// 道具類型
        ///     1：金幣
        ///     2：紅寶石
        ///     3：愛心
        ///     4： 誇張道具
        ///     5： 超誇張道具
        /// </summary>
		public UInt16 itemType;


        public REQ_V120_GetGameGoodsListByItemType()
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
            // Must test the same flag as Save, otherwise the computed size would differ from the
            // bytes actually written by the size of the ID.
            if (!bSubMessageFlag)
                nBodyLength += Serializer.GetIntLength(nMsgID);
            nBodyLength += Serializer.GetLongLength(nUserNo);
            nBodyLength += Serializer.GetUShortLength(itemType);


            return nBodyLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveLong(stream, nUserNo);
            Serializer.SaveUShort(stream, itemType);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // Read and checked before any field is assigned, so a wrong ID leaves nUserNo and
                // itemType as they were.
                int nMsgIDTemp = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgIDTemp != nMsgID)
                    throw new RENVIVIAException("REQ_V120_GetGameGoodsListByItemType.Load() - Invalid message identifier");
            }

            nUserNo = Serializer.LoadLong(stream);
            itemType = Serializer.LoadUShort(stream);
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
