/*
 * Serializes a response with an Int32 errorCode followed by three Int16 values: levelID,
 * currentHeart and replyHeartTime. As in the other messages, an optional big-endian ID header
 * comes before the body. GetLength, Save and Load each walk the fields in that same order.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class RES_PlayAdvanceLevelMain : IMessage
    {
        public const int nMsgID = 10361;
        private Boolean bSubMessageFlag;
        public Int32 errorCode;
        public Int16 levelID;
        public Int16 currentHeart;
        public Int16 replyHeartTime;


        public RES_PlayAdvanceLevelMain() : base()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        /// <summary>
        /// Example: as a sub-message the size is one int plus three shorts. As a top-level message,
        /// the header int is added on top.
        /// </summary>
        public override int GetLength()
        {
            Int32 nSize = 0;
            if(!bSubMessageFlag)
            {
                nSize += Serializer.GetIntLength(nMsgID);
            }
            nSize += Serializer.GetIntLength(errorCode);
            nSize += Serializer.GetShortLength(levelID);
            nSize += Serializer.GetShortLength(currentHeart);
            nSize += Serializer.GetShortLength(replyHeartTime);
            return nSize;
        }

        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                // 10361 goes out as 00 00 28 79.
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream, errorCode);
            Serializer.SaveShort(stream, levelID);
            Serializer.SaveShort(stream, currentHeart);
            Serializer.SaveShort(stream, replyHeartTime);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("RES_PlayAdvanceLevelMain.Load() - Invalid message identifier");
                }
            }
            // errorCode comes first, so the reader must consume it before the level and heart
            // values. Changing its type would shift all three.
            errorCode = Serializer.LoadInt(stream);
            levelID = Serializer.LoadShort(stream);
            currentHeart = Serializer.LoadShort(stream);
            replyHeartTime = Serializer.LoadShort(stream);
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
