/*
 * Serializes an inventory refresh under ID 11017 as a one-byte count followed by type/amount
 * pairs, held in a dictionary keyed by reward type. Unlike the other messages here, the ID header
 * goes through Translator.Serializer SaveInt and LoadInt rather than HostToNetworkOrder. Load logs
 * the count and every pair it reads.
 */
using RENVIVIA;
using System;
using System.Collections.Generic;
using System.IO;

public class RES_RefreshInven : IMessage
{
	public const Int32 nMsgID = 11017;
	private bool bSubMessageFlag;
	/// <summary>
	/// Keyed by CommonRewardType, so each type appears at most once. Load uses Add, which throws
	/// ArgumentException if the stream repeats a type.
	/// </summary>
	public Dictionary<CommonRewardType, Reward> rewardDic = new Dictionary<CommonRewardType, Reward>();

    public RES_RefreshInven()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
	{
		return 11017;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Translator.Serializer.GetIntLength(11017);
		}
		num += Translator.Serializer.GetByteLength((byte)this.rewardDic.Count);
		foreach (KeyValuePair<CommonRewardType, Reward> item in this.rewardDic)
		{
			// The type is counted as a short and the amount as an int, matching the casts in Save.
			// Because rewardAmount is a uint, an amount above Int32.MaxValue goes out as a
			// negative int and is recovered by the uint cast in Load.
			num += Translator.Serializer.GetShortLength((short)item.Value.rewardType);
			num += Translator.Serializer.GetIntLength((int)item.Value.rewardAmount);
		}
		return num;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public override void Load(BinaryReader LoadStream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = Translator.Serializer.LoadInt(LoadStream);
			if (num != 11017)
			{
				throw new RENVIVIAException("RES_RefreshInven.Load() - Invalid message identifier");
			}
		}
		// Cleared first so that only pairs from this stream remain.
		this.rewardDic.Clear();
		byte b = Translator.Serializer.LoadByte(LoadStream);
		Logger.Log((object)("-lstUserItem_ItemCount  -" + b));
		for (int i = 0; i < b; i++)
		{
			Reward reward = new Reward();
			reward.rewardType = (CommonRewardType)Translator.Serializer.LoadShort(LoadStream);
			reward.rewardAmount = (uint)Translator.Serializer.LoadInt(LoadStream);
			this.rewardDic.Add(reward.rewardType, reward);
			Logger.Log((object)("---------- ValueItem.rewardType " + reward.rewardType + "  ValueItem.rewardAmount" + reward.rewardAmount));
		}
	}

	public override void Save(BinaryWriter saveStream)
	{
		if (!this.bSubMessageFlag)
		{
			Translator.Serializer.SaveInt(saveStream, 11017);
		}
		Translator.Serializer.SaveByte(saveStream, (byte)this.rewardDic.Count);
		foreach (KeyValuePair<CommonRewardType, Reward> item in this.rewardDic)
		{
			Translator.Serializer.SaveShort(saveStream, (short)item.Value.rewardType);
			Translator.Serializer.SaveInt(saveStream, (int)item.Value.rewardAmount);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
}
