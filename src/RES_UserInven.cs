/// <summary>
/// Carries a set of reward entries keyed by reward type, serialized after an optional message ID as
/// a short count followed by a short type and an int amount for each entry. GetLength sums the same
/// pieces Save writes, and Load rebuilds the dictionary by reading them back in that order. Setting
/// the sub-message flag drops the ID header from all three methods, leaving only the count and the
/// entries.
/// </summary>
public sealed class RES_UserInven : global::RENVIVIA.IMessage
{
	/// <summary>
	/// Identifies this message
	/// </summary>
	public const int nMsgID = (int)0x3B4BEDA;

	
	private 
	bool bSubMessageFlag;

	public 
	global::System.Collections.Generic.Dictionary<CommonRewardType, Reward> rewardDic;

	public
	RES_UserInven()
	{
		rewardDic = new System.Collections.Generic.Dictionary<CommonRewardType, Reward>();

		bSubMessageFlag = false;
	}

	[XLua.DoNotGen]
	public override int GetID()
	{
		return nMsgID;
	}

	[XLua.DoNotGen]
	public override int GetLength()
	{
		int num = 0;
		
		if(!bSubMessageFlag)
		{
			num += global::RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		num += global::RENVIVIA.Translator.Serializer.GetShortLength((short)rewardDic.Count);
		foreach (var VARIABLE in rewardDic)
		{
			num += global::RENVIVIA.Translator.Serializer.GetShortLength((short)VARIABLE.Value.rewardType);
			num += global::RENVIVIA.Translator.Serializer.GetIntLength((int)VARIABLE.Value.rewardAmount);
		}

		return num;
	}

	[XLua.DoNotGen]
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(global::System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		RENVIVIA.Translator.Serializer.SaveShort(stream, (short)this.rewardDic.Count);
		foreach (var VARIABLE in rewardDic)
		{
			// Save writes the entry value's rewardType, not the dictionary key, so an entry whose
			// key differs from its value's type reloads under the value's type.
			RENVIVIA.Translator.Serializer.SaveShort(stream, (short)VARIABLE.Value.rewardType);
			RENVIVIA.Translator.Serializer.SaveInt(stream, (int)VARIABLE.Value.rewardAmount);
		}
	}

	[XLua.DoNotGen]
	public override void Load(System.IO.BinaryReader stream)
	{
		Logger.Log("---------- ValueItem.rew");
		if(!bSubMessageFlag)
		{
			int msgId=global::RENVIVIA.Translator.Serializer.LoadInt(stream);
			if(msgId!=nMsgID)
			{
				throw new global::RENVIVIA.RENVIVIAException("RES_UserInven.Load() - Invalid message identifier");
			}
		}
		// Cleared first so that loading into a reused instance keeps no old entries.
		this.rewardDic.Clear();
		int ItemCount = global::RENVIVIA.Translator.Serializer.LoadShort(stream);
		
		Logger.Log("-lstUserItem_ItemCount  -" + ItemCount);
		for (int i = 0; i < ItemCount; i++)
		{
			Reward ValueItem = new Reward();
			ValueItem.rewardType = (CommonRewardType)global::RENVIVIA.Translator.Serializer.LoadShort(stream);
			// The amount is read as an int and cast to uint; Save casts it back to int, so the
			// same bits make the round trip.
			ValueItem.rewardAmount = (uint)global::RENVIVIA.Translator.Serializer.LoadInt(stream);
			// Dictionary.Add throws on a repeated key, so a stream that lists one reward type
			// twice fails the load.
			this.rewardDic.Add(ValueItem.rewardType, ValueItem);
			Logger.Log("---------- ValueItem.rewardType " + ValueItem.rewardType + "  ValueItem.rewardAmount" + ValueItem.rewardAmount);
		}
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag=bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}
