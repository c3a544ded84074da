/*
 * Carries a user number and a play bonus level as a message with a fixed identifier. GetLength,
 * Save and Load walk the same parts in the same order: the identifier (left out while the
 * sub-message flag is set), then nUserNo, then nPlayBonusLevel.
 */
using RENVIVIA;
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class REQ_V120_PlayBonusLevelReward : IMessage
{
	private bool bSubMessageFlag;
	public long nUserNo;
	public ushort nPlayBonusLevel;
	public const int nMsgID = 16117130;

	public REQ_V120_PlayBonusLevelReward()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return REQ_V120_PlayBonusLevelReward.nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		// The identifier is counted only when the sub-message flag is clear, matching Save and
		// Load, which skip it under the same test.
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(REQ_V120_PlayBonusLevelReward.nMsgID);
		}
		length += Serializer.GetLongLength(this.nUserNo);
		length += Serializer.GetUShortLength(this.nPlayBonusLevel);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(REQ_V120_PlayBonusLevelReward.nMsgID));
		}
		Serializer.SaveLong(stream, this.nUserNo);
		Serializer.SaveUShort(stream, this.nPlayBonusLevel);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The identifier is checked before any field is read, so a mismatch throws and leaves
			// nUserNo and nPlayBonusLevel untouched.
			if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != REQ_V120_PlayBonusLevelReward.nMsgID)
			{
				throw new RENVIVIAException("REQ_V120_PlayBonusLevelReward.Load() - Invalid message identifier");
			}
		}
		this.nUserNo = Serializer.LoadLong(stream);
		this.nPlayBonusLevel = Serializer.LoadUShort(stream);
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
