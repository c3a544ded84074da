/*
 * Serializes a request carrying a 64-bit user number and a 32-bit reward id under message ID
 * 10520. GetLength, Save and Load walk the fields in the same order, and all three skip the
 * leading ID when the sub-message flag is set. The flag must therefore hold one value across a
 * message's length calculation, write and read.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;

public sealed class REQ_GetSprintReward : IMessage
{
	public const Int32 nMsgID = 10520;
	/// <summary>
	/// When true, the ID header is neither counted in GetLength, written by Save nor expected by
	/// Load.
	/// </summary>
	private bool bSubMessageFlag;
	public Int64 userNo;
	public Int32 rewardId;

	public REQ_GetSprintReward()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return REQ_GetSprintReward.nMsgID;
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(REQ_GetSprintReward.nMsgID);
		}
		nLength += Translator.Serializer.GetLongLength(this.userNo);
		nLength += Translator.Serializer.GetIntLength(this.rewardId);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The ID goes out big-endian through HostToNetworkOrder, which matches the
			// NetworkToHostOrder read in Load.
			stream.Write(IPAddress.HostToNetworkOrder(REQ_GetSprintReward.nMsgID));
		}
		Translator.Serializer.SaveLong(stream, this.userNo);
		Translator.Serializer.SaveInt(stream, this.rewardId);
	}

	/// <summary>
	/// Throws RENVIVIAException if the leading ID is not 10520.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 nSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nSaveMsgID != REQ_GetSprintReward.nMsgID)
			{
				throw new RENVIVIAException("REQ_GetSprintReward.Load() - Invalid message identifier");
			}
		}
		this.userNo = Translator.Serializer.LoadLong(stream);
		this.rewardId = Translator.Serializer.LoadInt(stream);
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
