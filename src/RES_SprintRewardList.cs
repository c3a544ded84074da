/*
 * Builds the sprint reward list response: a byte count followed by that many
 * RES_SprintRewardListData entries, after an optional id header. Save writes lstCount and then
 * every item in lst; Load reads the count and then loads that many entries one by one.
 */
using RENVIVIA.Translator;
using System.Collections.Generic;
using System.IO;

public sealed class RES_SprintRewardList : RENVIVIA.IMessage
{
    // MessageId: 10511
    public const int nMsgID = 10511;
    /// <summary>
    /// When set, the 10511 header is skipped by GetLength, Save and Load alike.
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// Holds at most 255. Load uses only this value to know how many entries follow, so it has to
    /// equal lst.Count before Save.
    /// </summary>
    public byte lstCount;

    public List<RES_SprintRewardListData> lst;

    public RES_SprintRewardList()
    {
        this.lst = new List<RES_SprintRewardListData>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }

        num += Serializer.GetByteLength(this.lstCount);
        // The length is summed over lst, the same items Save writes, and does not depend on
        // lstCount.
        for (int i = 0; i < this.lst.Count; i++)
        {
            num += Serializer.GetMessageLength(this.lst[i]);
        }

        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveByte(stream, this.lstCount);
        // Each entry is written through Serializer.SaveMessage, and Load reads it back with
        // Serializer.LoadMessage in the same order.
        foreach (RENVIVIA.IMessage item in this.lst)
        {
            Serializer.SaveMessage(stream, item);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            var messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_SprintRewardList.Load() - Invalid message identifier");
            }
        }

        this.lstCount = Serializer.LoadByte(stream);
        // Entries are appended after anything already in lst, and a count of 0 leaves the list
        // unchanged.
        for (int i = 0; i < this.lstCount; i++)
        {
            RES_SprintRewardListData aRES_SprintRewardListData = new RES_SprintRewardListData();
            Serializer.LoadMessage(stream, aRES_SprintRewardListData);
            this.lst.Add(aRES_SprintRewardListData);
        }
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
