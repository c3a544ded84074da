/*
 * Serializes a tip: a Byte tipType and a content string encoded as UTF-8, after the usual optional
 * ID header. GetLength, Save and Load share that field order and that encoding name.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class RES_Tips : IMessage
    {
        public const int nMsgID = 10341;
        private Boolean bSubMessageFlag;
        public Byte tipType;
        public String content;


        public RES_Tips() : base()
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
            nSize += Serializer.GetByteLength(tipType);
            // The encoding name passed here must match the one given to SaveString and LoadString,
            // or the computed size and the written bytes can disagree.
            nSize += Serializer.GetStringLength(content, "utf-8");
            return nSize;
        }

        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveByte(stream, tipType);
            // UTF-8 uses several bytes for each non-ASCII character, so the encoded size can
            // exceed content.Length.
            Serializer.SaveString(stream, content, "utf-8");
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                // Reading any other ID throws RENVIVIAException before any field is touched.
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("RES_Tips.Load() - Invalid message identifier");
                }
            }
            tipType = Serializer.LoadByte(stream);
            // content is read last, after tipType, in the order Save wrote them.
            content = Serializer.LoadString(stream, "utf-8");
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
