/*
 * Serializes the result of an event level as a request. Save writes the optional message ID, then
 * level, completion, medal, score, the item-consume flag, a conditional equipped-item list and a
 * nested stat message, and Load reads them back in that exact order. GetLength sums the same
 * pieces under the same conditions so a buffer can be sized. The consume flag decides whether the
 * item list appears on the wire at all, so writer and reader must agree on it before the list is
 * touched.
 */
using System;
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;
using System.IO;
using System.Net;
using System.Collections.Generic;

public sealed class REQ_V200_EventLevelResult : IMessage
{
    public const int nMsgID = 27618618;
    private bool bSubMessageFlag;
    public short levelId;
    public bool isComplete;
    public byte medal;
    public int score;
    public List<CommonRewardType> equippedItemIdList;
    public bool isItemConsumeOnLevelStart;
    /// <summary>
    /// Created in the constructor and loaded in place by Load, so this code never replaces it with
    /// a new instance.
    /// </summary>
    public RENVIVIAInGameStat inGameStat;

    public REQ_V200_EventLevelResult()
    {
        this.equippedItemIdList = new List<CommonRewardType>();
        this.inGameStat = new RENVIVIAInGameStat();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetShortLength(this.levelId);

        nLength += Serializer.GetBooleanLength(this.isComplete);

        nLength += Serializer.GetByteLength(this.medal);

        nLength += Serializer.GetIntLength(this.score);

        nLength += Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart);

        // The list adds nothing to the length when the consume flag is true, which matches Save
        // and Load, since both skip it too.
        if (!this.isItemConsumeOnLevelStart)
        {
            // One byte for the element count, matching the single byte Save writes.
            nLength += sizeof(byte);
            foreach (var list0 in this.equippedItemIdList)
            {
                nLength += Serializer.GetShortLength((short)list0);

            }
        }

        nLength += Serializer.GetMessageLength(this.inGameStat);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveShort(stream, this.levelId);

        Serializer.SaveBoolean(stream, this.isComplete);

        Serializer.SaveByte(stream, this.medal);

        Serializer.SaveInt(stream, this.score);

        Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);

        if (!this.isItemConsumeOnLevelStart)
        {
            // The count is cast to one byte and read back with ReadByte, so only lists of 0 to 255
            // items round-trip.
            stream.Write((byte)this.equippedItemIdList.Count);
            foreach (var list1 in this.equippedItemIdList)
            {
                Serializer.SaveShort(stream, (short)list1);

            }
        }
        Serializer.SaveMessage(stream, this.inGameStat);
    }

    public override void Load(BinaryReader stream)
    {
        int nMessageID;

        if (!this.bSubMessageFlag)
        {
            nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIAException("REQ_V200_EventLevelResult.Load() - Invalid message identifier");
            }
        }

        this.levelId = Serializer.LoadShort(stream);

        this.isComplete = Serializer.LoadBoolean(stream);

        this.medal = Serializer.LoadByte(stream);

        this.score = Serializer.LoadInt(stream);

        this.isItemConsumeOnLevelStart = Serializer.LoadBoolean(stream);

        if (!this.isItemConsumeOnLevelStart)
        {
            // The list is cleared only on this branch, so when the consume flag is true Load
            // leaves whatever items it held before.
            this.equippedItemIdList.Clear();
            int list1_Length = stream.ReadByte();
            for (int i = 0; i < list1_Length; i++)
            {
                CommonRewardType _list1;
                _list1 = (CommonRewardType)Serializer.LoadShort(stream);

                this.equippedItemIdList.Add(_list1);

            }

        }

        Serializer.LoadMessage(stream, this.inGameStat);

    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
            return this.bSubMessageFlag;
    }
}
