/*
 * Serializes one sprint reward entry under ID 10502: reward id, level id, seconds left, a state
 * byte, a count byte, and then that many RES_SprintRewardListDataData items. GetLength and Save
 * iterate lst, while Load reads rewardCount items. A saved message therefore only reads back
 * correctly when rewardCount equals lst.Count. The items go through the Translator.Serializer
 * message helpers in list order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;

public sealed class RES_SprintRewardListData : IMessage
{
	public const Int32 nMsgID = 10502;
	/// <summary>
	/// When set, the ID header is skipped in GetLength, Save and Load alike.
	/// </summary>
	private bool bSubMessageFlag;
	public Int32 rewardId;
	public Int16 levelid;
	public Int32 leftSeconds;
	public byte rewardState;
	public byte rewardCount;
	/// <summary>
	/// Starts empty in the constructor. Load appends to it without clearing, so reusing an instance
	/// accumulates items.
	/// </summary>
	public List<RES_SprintRewardListDataData> lst;
	public Int32 rank;

	public RES_SprintRewardListData()
	{
		this.lst = new List<RES_SprintRewardListDataData>();
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return RES_SprintRewardListData.nMsgID;
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(RES_SprintRewardListData.nMsgID);
		}
		nLength += Translator.Serializer.GetIntLength(this.rewardId);
		// levelid is an Int16, so its size comes from GetShortLength rather than GetIntLength. The
		// sequence of lengths here must track the write order in Save.
		nLength += Translator.Serializer.GetShortLength(this.levelid);
		nLength += Translator.Serializer.GetIntLength(this.leftSeconds);
		nLength += Translator.Serializer.GetByteLength(this.rewardState);
		nLength += Translator.Serializer.GetByteLength(this.rewardCount);
		for (Int32 LstItera = 0; LstItera < this.lst.Count; LstItera++)
		{
			nLength += Translator.Serializer.GetMessageLength(this.lst[LstItera]);
		}
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_SprintRewardListData.nMsgID));
		}
		Translator.Serializer.SaveInt(stream, this.rewardId);
		Translator.Serializer.SaveShort(stream, this.levelid);
		Translator.Serializer.SaveInt(stream, this.leftSeconds);
		Translator.Serializer.SaveByte(stream, this.rewardState);
		// As a byte, the count announces at most 255 items.
		Translator.Serializer.SaveByte(stream, this.rewardCount);
		foreach (IMessage Item in this.lst)
		{
			Translator.Serializer.SaveMessage(stream, Item);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 nSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nSaveMsgID != RES_SprintRewardListData.nMsgID)
			{
				throw new RENVIVIAException("RES_SprintRewardListData.Load() - Invalid message identifier");
			}
		}
		this.rewardId = Translator.Serializer.LoadInt(stream);
		this.levelid = Translator.Serializer.LoadShort(stream);
		this.leftSeconds = Translator.Serializer.LoadInt(stream);
		this.rewardState = Translator.Serializer.LoadByte(stream);
		this.rewardCount = Translator.Serializer.LoadByte(stream);
		// The loop bound is the count byte; for example, rewardCount 2 makes Load create and read
		// two items, and 0 reads nothing further.
		for (int i = 0; i < this.rewardCount; i++)
		{
			RES_SprintRewardListDataData value = new RES_SprintRewardListDataData();
			Translator.Serializer.LoadMessage(stream, value);
			this.lst.Add(value);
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
