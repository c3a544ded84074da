/*
 * Serializes a response that combines gift and medal scalars with three nested lists: gift boxes,
 * level infos and entered levels. Each list is preceded on the wire by its own Byte count field.
 * The elements are written, sized and read through Serializer's message helpers, using the element
 * classes defined alongside this one. Save and GetLength use the count fields and the lists
 * separately, while Load uses only the counts to decide how many elements to read, so each count
 * has to agree with its list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace RENVIVIA
{
    public sealed class RES_AdvanceLevelList : IMessage
    {
        public const int nMsgID = 10351;
        private Boolean bSubMessageFlag;
        public Int32 giftX;
        public Int32 giftY;
        public Int16 currentMedalCount;
        public Int16 maxMedalCount;
        public Boolean isGetGiftBox;
        /// <summary>
        /// This is not derived from lstGiftBox. The caller sets it, and it must equal
        /// lstGiftBox.Count, because Load reads back exactly this many entries. As a Byte, it
        /// limits a readable list to 255 entries.
        /// </summary>
        public Byte giftBoxCount;
        public List<RES_AdvanceGiftBox> lstGiftBox;
        /// <summary>
        /// The same rule as giftBoxCount applies here, paired with lstLevel.
        /// </summary>
        public Byte levelInfoCount;
        public List<RES_AdvanceLevelInfo> lstLevel;
        /// <summary>
        /// The same rule applies here, paired with lstEnter.
        /// </summary>
        public Byte enterLevelCount;
        public List<RES_AdvanceEnter> lstEnter;


        /// <summary>
        /// The lists start empty rather than null, so GetLength, Save and Load can use them
        /// straight away.
        /// </summary>
        public RES_AdvanceLevelList() : base()
        {
            this.lstGiftBox = new List<RES_AdvanceGiftBox>();
            this.lstLevel = new List<RES_AdvanceLevelInfo>();
            this.lstEnter = new List<RES_AdvanceEnter>();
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
            nSize += Serializer.GetIntLength(giftX);
            nSize += Serializer.GetIntLength(giftY);
            nSize += Serializer.GetShortLength(currentMedalCount);
            nSize += Serializer.GetShortLength(maxMedalCount);
            nSize += Serializer.GetBooleanLength(isGetGiftBox);
            nSize += Serializer.GetByteLength(giftBoxCount);
            // Element sizes come from the actual list through Serializer.GetMessageLength. The
            // count before the list only adds the size of its own Byte field, whatever its value.
            for(Int32 i = 0; i < lstGiftBox.Count; i++)
            {
                nSize += Serializer.GetMessageLength(lstGiftBox[i]);
            }
            nSize += Serializer.GetByteLength(levelInfoCount);
            for(Int32 i = 0; i < lstLevel.Count; i++)
            {
                nSize += Serializer.GetMessageLength(lstLevel[i]);
            }
            nSize += Serializer.GetByteLength(enterLevelCount);
            for(Int32 i = 0; i < lstEnter.Count; i++)
            {
                nSize += Serializer.GetMessageLength(lstEnter[i]);
            }
            return nSize;
        }

        public override void Save(BinaryWriter stream)
        {
            if(!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream, giftX);
            Serializer.SaveInt(stream, giftY);
            Serializer.SaveShort(stream, currentMedalCount);
            Serializer.SaveShort(stream, maxMedalCount);
            Serializer.SaveBoolean(stream, isGetGiftBox);
            Serializer.SaveByte(stream, giftBoxCount);
            // Example: with giftBoxCount 2 and two items in lstGiftBox, the stream holds the
            // count, then both gift box messages, then levelInfoCount.
            foreach(IMessage item in lstGiftBox)
            {
                Serializer.SaveMessage(stream, item);
            }
            Serializer.SaveByte(stream, levelInfoCount);
            foreach(IMessage item in lstLevel)
            {
                Serializer.SaveMessage(stream, item);
            }
            Serializer.SaveByte(stream, enterLevelCount);
            foreach(IMessage item in lstEnter)
            {
                Serializer.SaveMessage(stream, item);
            }
        }

        /// <summary>
        /// Reads in the same order Save writes: two ints, two shorts, the flag, then each count
        /// followed by that many elements.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                Int32 nMsgCode = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nMsgCode != nMsgID)
                {
                    throw new RENVIVIAException("RES_AdvanceLevelList.Load() - Invalid message identifier");
                }
            }
            giftX = Serializer.LoadInt(stream);
            giftY = Serializer.LoadInt(stream);
            currentMedalCount = Serializer.LoadShort(stream);
            maxMedalCount = Serializer.LoadShort(stream);
            isGetGiftBox = Serializer.LoadBoolean(stream);
            giftBoxCount = Serializer.LoadByte(stream);
            // A count of 0 skips the loop. Entries are appended, so an instance that already holds
            // items keeps them ahead of the newly loaded ones.
            for(Int32 i = 0; i < giftBoxCount; i++)
            {
                // A fresh element is created for each entry and filled by Serializer.LoadMessage
                // before it is added, so each list item is a separate object.
                RES_AdvanceGiftBox t = new RES_AdvanceGiftBox();
                Serializer.LoadMessage(stream, t);
                lstGiftBox.Add(t);
            }
            levelInfoCount = Serializer.LoadByte(stream);
            for(Int32 i = 0; i < levelInfoCount; i++)
            {
                RES_AdvanceLevelInfo t = new RES_AdvanceLevelInfo();
                Serializer.LoadMessage(stream, t);
                lstLevel.Add(t);
            }
            enterLevelCount = Serializer.LoadByte(stream);
            // The enter list comes last, so this message's data ends after the enterLevelCount-th
            // element.
            for(Int32 i = 0; i < enterLevelCount; i++)
            {
                RES_AdvanceEnter t = new RES_AdvanceEnter();
                Serializer.LoadMessage(stream, t);
                lstEnter.Add(t);
            }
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
