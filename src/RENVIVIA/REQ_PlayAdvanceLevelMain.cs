/*
 * Serializes a request holding a single 16-bit levelID. It uses the same framing as the other
 * messages here: an optional big-endian ID header, then the field.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class REQ_PlayAdvanceLevelMain : IMessage
    {
        public const int nMsgID = 10360;
        private Boolean bSubMessageFlag;
        public Int16 levelID;


        public REQ_PlayAdvanceLevelMain() : base()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override int GetLength()
        {
            // The header size is counted only when bSubMessageFlag is false, matching the branch
            // in Save. The body is always the one Int16.
            Int32 nSize = 0;
            if(!bSubMessageFlag)
            {
                nSize += Serializer.GetIntLength(nMsgID);
            }
            nSize += Serializer.GetShortLength(levelID);
            return nSize;
        }

        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                // Written big-endian, so 10360 appears on the wire as 00 00 28 78.
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveShort(stream, levelID);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("REQ_PlayAdvanceLevelMain.Load() - Invalid message identifier");
                }
            }
            // Reached only after the header, when one is expected, has matched 10360.
            levelID = Serializer.LoadShort(stream);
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
