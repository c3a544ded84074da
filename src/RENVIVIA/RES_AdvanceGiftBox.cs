/*
 * Serializes one gift entry: a CommonRewardType giftType and an Int32 giftCount, after the
 * optional ID header. RES_AdvanceLevelList decodes a run of these after reading its giftBoxCount.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class RES_AdvanceGiftBox : IMessage
    {
        public const int nMsgID = 10352;
        private Boolean bSubMessageFlag;
        public CommonRewardType giftType;
        public Int32 giftCount;


        public RES_AdvanceGiftBox() : base()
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
            // The enum travels as its Int32 value, so GetLength, Save and Load all cast it to
            // Int32 to keep the sizes and the bytes in step.
            nSize += Serializer.GetIntLength((Int32)(giftType));
            nSize += Serializer.GetIntLength(giftCount);
            return nSize;
        }

        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                // The header for 10352 is written as 00 00 28 70.
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream, (Int32)(giftType));
            Serializer.SaveInt(stream, giftCount);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("RES_AdvanceGiftBox.Load() - Invalid message identifier");
                }
            }
            // The cast accepts any integer, so a value with no matching CommonRewardType member
            // still loads without error.
            giftType = (CommonRewardType)(Serializer.LoadInt(stream));
            giftCount = Serializer.LoadInt(stream);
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
