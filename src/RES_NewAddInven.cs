/*
 * Serializes an inventory update under ID 11019 as a one-byte count followed by RefreshReward
 * entries. Each entry saves and loads itself directly rather than through the
 * Translator.Serializer message helpers. Load clears newAllItemList first, so a reused instance
 * holds only the latest batch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;

public sealed class RES_NewAddInven : IMessage
{
	public const Int32 nMsgID = 11019;
	private bool bSubMessageFlag;
    public List<RefreshReward> newAllItemList;

	public RES_NewAddInven()
	{
        this.newAllItemList = new List<RefreshReward>();
        this.bSubMessageFlag = false;
	}
 
	public override Int32 GetID()
	{
		return RES_NewAddInven.nMsgID;
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(RES_NewAddInven.nMsgID);
		}
        // Adds one for the count that Save writes before the entries.
        nLength++;
        for (Int32 LstItera = 0; LstItera < this.newAllItemList.Count; LstItera++)
        {
            var itemData = newAllItemList[LstItera];
            nLength += itemData.GetLength();
        }
		return nLength;
	}

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(RES_NewAddInven.nMsgID));
        }
        // The cast keeps only the low eight bits of Count. For example, 300 entries give a count
        // of 44, while the loop below still saves all 300.
        Translator.Serializer.SaveByte(stream, (byte)newAllItemList.Count);
        for (int i = 0; i < newAllItemList.Count; i++)
        {
            RefreshReward refreshReward = newAllItemList[i];
            refreshReward.Save(stream);
        }
    }

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 nSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nSaveMsgID != RES_NewAddInven.nMsgID)
			{
				throw new RENVIVIAException("RES_NewAddInven.Load() - Invalid message identifier");
			}
		}
        this.newAllItemList.Clear();
        // The count read here bounds the loop, and 0 leaves the list empty.
        var count = Translator.Serializer.LoadByte(stream);
        for (int i = 0; i < count; i++)
        {
            var rewardRefresh = new RefreshReward();
            // Each RefreshReward consumes its own fields from the stream, so entries must be read
            // in the order they were saved.
            rewardRefresh.Load(stream);
            this.newAllItemList.Add(rewardRefresh);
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
