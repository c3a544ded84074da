/*
 * Carries a 16-bit enterLevelID, a byte enterMedal and a Boolean isGetMedal, written and read in
 * that fixed order after the optional ID header. RES_AdvanceLevelList also decodes instances of
 * it, creating each one and passing it to Serializer.LoadMessage.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class RES_AdvanceEnter : IMessage
    {
        public const int nMsgID = 10354;
        private Boolean bSubMessageFlag;
        public Int16 enterLevelID;
        public Byte enterMedal;
        public Boolean isGetMedal;


        public RES_AdvanceEnter() : base()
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
            nSize += Serializer.GetShortLength(enterLevelID);
            nSize += Serializer.GetByteLength(enterMedal);
            nSize += Serializer.GetBooleanLength(isGetMedal);
            return nSize;
        }

        /// <summary>
        /// Field order here must stay identical to Load and GetLength. Swapping any two fields
        /// would shift every later value for the reader.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveShort(stream, enterLevelID);
            Serializer.SaveByte(stream, enterMedal);
            Serializer.SaveBoolean(stream, isGetMedal);
        }

        /// <summary>
        /// With bSubMessageFlag false, the first four bytes must be 10354 in big-endian order (00
        /// 00 28 72), or loading stops with RENVIVIAException before any field is set.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("RES_AdvanceEnter.Load() - Invalid message identifier");
                }
            }
            // The three fields are read back in the exact order Save wrote them.
            enterLevelID = Serializer.LoadShort(stream);
            enterMedal = Serializer.LoadByte(stream);
            isGetMedal = Serializer.LoadBoolean(stream);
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
