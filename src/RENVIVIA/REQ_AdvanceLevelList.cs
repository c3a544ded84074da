/*
 * Serializes a request that carries one 64-bit userNo. Save writes an optional message-ID header
 * and then the value, and Load reads them back in that same order. GetLength sums the sizes of
 * what Save writes.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class REQ_AdvanceLevelList : IMessage
    {
        public const int nMsgID = 10350;
        /// <summary>
        /// When true, the ID header is left out of GetLength, Save and Load alike, so writer and
        /// reader must agree on the flag before a message is handled.
        /// </summary>
        private Boolean bSubMessageFlag;
        public Int64 userNo;


        public REQ_AdvanceLevelList() : base()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override int GetLength()
        {
            Int32 nSize = 0;
            if(!bSubMessageFlag)
            {
                nSize += Serializer.GetIntLength(nMsgID);
            }
            nSize += Serializer.GetLongLength(userNo);
            return nSize;
        }

        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                // HostToNetworkOrder on the int constant writes it big-endian whatever the
                // machine's byte order: 10350 goes out as 00 00 28 6E.
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream, userNo);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                // These four bytes are consumed from the stream even when the check below fails.
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("REQ_AdvanceLevelList.Load() - Invalid message identifier");
                }
            }
            userNo = Serializer.LoadLong(stream);
        }

        public override void SetSubMessageFlag(Boolean bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override Boolean GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    };
}
