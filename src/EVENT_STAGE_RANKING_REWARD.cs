/*
 * Serializes a ranking reward record of one unsigned rank and two signed integers, and GetLength,
 * Save and Load all walk the fields in one fixed order. When the sub-message flag is false, the
 * record starts with its identifier written big-endian. Load checks that identifier and throws
 * RENVIVIAException on a mismatch, after the four header bytes have already been consumed.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class EVENT_STAGE_RANKING_REWARD : IMessage
{
	public const int nMsgID = 13015082;

	private bool bSubMessageFlag;

	/// <summary>
	/// Unlike the ushort rank in the profile record, this rank is a uint and goes through the UInt
	/// serializer.
	/// </summary>
	public uint nRank;

	public int nRewardType;

	public int nRewardAmount;

	public EVENT_STAGE_RANKING_REWARD()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetUIntLength(nRank);
		num += Serializer.GetIntLength(nRewardType);
		return num + Serializer.GetIntLength(nRewardAmount);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, nRank);
		Serializer.SaveInt(stream, nRewardType);
		Serializer.SaveInt(stream, nRewardAmount);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 13015082)
			{
				throw new RENVIVIAException("EVENT_STAGE_RANKING_REWARD.Load() - Invalid message identifier");
			}
		}
		nRank = Serializer.LoadUInt(stream);
		nRewardType = Serializer.LoadInt(stream);
		nRewardAmount = Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
