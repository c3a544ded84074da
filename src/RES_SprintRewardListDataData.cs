/*
 * Serializes a reward type and amount pair, both Int32, under ID 10502. It serves as the list
 * element of RES_GetSprintReward and RES_SprintRewardListData. As in the other messages, the
 * sub-message flag removes the big-endian ID header from GetLength, Save and Load together.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;

public sealed class RES_SprintRewardListDataData : IMessage
{
	public const Int32 nMsgID = 10502;
	private bool bSubMessageFlag;
	public Int32 rewardtype;
	public Int32 rewardnum;

	public RES_SprintRewardListDataData()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return RES_SprintRewardListDataData.nMsgID;
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(RES_SprintRewardListDataData.nMsgID);
		}
		// Fields are counted in the order Save writes them and Load reads them: type first, then
		// amount.
		nLength += Translator.Serializer.GetIntLength(this.rewardtype);
		nLength += Translator.Serializer.GetIntLength(this.rewardnum);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_SprintRewardListDataData.nMsgID));
		}
		Translator.Serializer.SaveInt(stream, this.rewardtype);
		Translator.Serializer.SaveInt(stream, this.rewardnum);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// With the flag off, the stream must start with 10502 in network byte order. Otherwise
			// RENVIVIAException is thrown before any field is read.
			Int32 nSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nSaveMsgID != RES_SprintRewardListDataData.nMsgID)
			{
				throw new RENVIVIAException("RES_SprintRewardListDataData.Load() - Invalid message identifier");
			}
		}
		this.rewardtype = Translator.Serializer.LoadInt(stream);
		this.rewardnum = Translator.Serializer.LoadInt(stream);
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
