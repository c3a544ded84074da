/*
 * Serializes a reward result under ID 10521: a reward id, an error code, a one-byte count, and
 * then that many RES_SprintRewardListDataData entries. Save and GetLength walk lst itself, while
 * Load reads exactly rewardnum entries. For the count byte to match the entries that follow it,
 * rewardnum has to equal lst.Count when the message is saved. Each entry is written and read
 * through the Translator.Serializer message helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;

public sealed class RES_GetSprintReward : IMessage
{
	public const Int32 nMsgID = 10521;
	private bool bSubMessageFlag;
	public Int32 rewardid;
	public Int32 errorcode;
	public byte rewardnum;
	/// <summary>
	/// Created empty in the constructor. Load appends to it without clearing, so a reused instance
	/// keeps entries from earlier reads.
	/// </summary>
	public List<RES_SprintRewardListDataData> lst;

	public RES_GetSprintReward()
	{
		this.lst = new List<RES_SprintRewardListDataData>();
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return RES_GetSprintReward.nMsgID;
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(RES_GetSprintReward.nMsgID);
		}
		nLength += Translator.Serializer.GetIntLength(this.rewardid);
		nLength += Translator.Serializer.GetIntLength(this.errorcode);
		// rewardnum is a byte, so at most 255 entries can be announced.
		nLength += Translator.Serializer.GetByteLength(this.rewardnum);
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
			stream.Write(IPAddress.HostToNetworkOrder(RES_GetSprintReward.nMsgID));
		}
		Translator.Serializer.SaveInt(stream, this.rewardid);
		Translator.Serializer.SaveInt(stream, this.errorcode);
		Translator.Serializer.SaveByte(stream, this.rewardnum);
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
			if (nSaveMsgID != RES_GetSprintReward.nMsgID)
			{
				throw new RENVIVIAException("RES_GetSprintReward.Load() - Invalid message identifier");
			}
		}
		this.rewardid = Translator.Serializer.LoadInt(stream);
		this.errorcode = Translator.Serializer.LoadInt(stream);
		this.rewardnum = Translator.Serializer.LoadByte(stream);
		// The count byte sets the loop bound; for example, rewardnum 3 reads three entries in
		// sequence, and 0 reads nothing further. Each entry gets a fresh instance because lst
		// keeps references.
		for (int i = 0; i < this.rewardnum; i++)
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
