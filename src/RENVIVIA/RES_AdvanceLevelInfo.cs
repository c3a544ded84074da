/*
 * Serializes one level entry: an Int16 level, a CommonRewardType reward with its Int32 amount, and
 * an Int32 posx/posy pair. Save, Load and GetLength walk the fields in the same order, with the
 * optional ID header first. RES_AdvanceLevelList creates these and decodes them one by one into
 * its lstLevel.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class RES_AdvanceLevelInfo : IMessage
    {
        public const int nMsgID = 10353;
        private Boolean bSubMessageFlag;
        public Int16 level;
        public CommonRewardType rewardType;
        public Int32 rewardAmount;
        public Int32 posx;
        public Int32 posy;


        public RES_AdvanceLevelInfo() : base()
        {
            this.bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        /// <summary>
        /// Sums one short and four ints, plus the header int when this is not a sub-message.
        /// </summary>
        public override int GetLength()
        {
            Int32 nSize = 0;
            if(!bSubMessageFlag)
            {
                nSize += Serializer.GetIntLength(nMsgID);
            }
            nSize += Serializer.GetShortLength(level);
            nSize += Serializer.GetIntLength((Int32)(rewardType));
            nSize += Serializer.GetIntLength(rewardAmount);
            nSize += Serializer.GetIntLength(posx);
            nSize += Serializer.GetIntLength(posy);
            return nSize;
        }

        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveShort(stream, level);
            // rewardType is written as its Int32 value, and Load casts it back.
            Serializer.SaveInt(stream, (Int32)(rewardType));
            Serializer.SaveInt(stream, rewardAmount);
            Serializer.SaveInt(stream, posx);
            Serializer.SaveInt(stream, posy);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                // Expects 10353 in big-endian order (00 00 28 71). The four header bytes are
                // already consumed when the exception is thrown.
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("RES_AdvanceLevelInfo.Load() - Invalid message identifier");
                }
            }
            level = Serializer.LoadShort(stream);
            // The cast accepts any integer, including values that name no CommonRewardType member.
            rewardType = (CommonRewardType)(Serializer.LoadInt(stream));
            rewardAmount = Serializer.LoadInt(stream);
            // posx and posy are read as a pair, x first, mirroring Save.
            posx = Serializer.LoadInt(stream);
            posy = Serializer.LoadInt(stream);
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
