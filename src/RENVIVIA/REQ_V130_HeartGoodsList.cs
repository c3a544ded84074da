/*
 * Describes a request that carries only a user number and converts it to and from a binary stream.
 * After an optional 4-byte ID in network byte order, controlled by the sub-message flag, the body
 * is the single 64-bit userNo, and GetLength, Save and Load each handle exactly that.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

namespace RENVIVIA
{
    public sealed class REQ_V130_HeartGoodsList : RENVIVIA.IMessage
    {
        public const int nMsgID = 189729930;
        private bool bSubMessageFlag;

        /// <summary>
        /// 用戶編號
        /// </summary>
		public System.Int64 userNo;


        public REQ_V130_HeartGoodsList()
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
            // With the flag set, the length covers only userNo, matching a Save that writes no ID.
            if (!bSubMessageFlag)
                nBodyLength += Serializer.GetIntLength(nMsgID);
            nBodyLength += Serializer.GetLongLength(userNo);


            return nBodyLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveLong(stream, userNo);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // A mismatched ID throws before userNo is assigned, so the field keeps its
                // previous value.
                int nMsgIDTemp = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nMsgIDTemp != nMsgID)
                    throw new RENVIVIAException("REQ_V130_HeartGoodsList.Load() - Invalid message identifier");
            }

            userNo = Serializer.LoadLong(stream);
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
