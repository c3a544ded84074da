/*
 * Encodes and decodes message 10839, the reply to a pet reward claim. After the error code, a
 * successful reply holds the pet id, a flag and an optional reward made of a type and an amount,
 * each written as an int.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_ReceivePetReward : RENVIVIA.IMessage
{
	public const int nMsgID = 10839;

	bool bSubMessageFlag;

	public int nErrCode;
	public short pet_id;
	public bool isHaveReward;
	/// <summary>
	/// The constructor leaves this null, and Save and GetLength include the reward only when it is
	/// non-null.
	/// </summary>
	public Reward reward;

	public RES_ReceivePetReward()
	{

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10839;
	}
	
	public override int GetLength()
	{
		int nLenth_ = 0;
		
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10839);
		}
		
		nLenth_ += Serializer.GetIntLength(nErrCode);
		if (nErrCode == 0)
		{
			nLenth_ += Serializer.GetShortLength(pet_id);
			nLenth_ += Serializer.GetBooleanLength(isHaveReward);
			// Load decides from isHaveReward while this side decides from whether reward is
			// non-null, so a sender must set the flag true exactly when reward is set or the
			// reader's byte position drifts.
			if (reward != null)
			{
				nLenth_ += Serializer.GetIntLength((int)reward.rewardType);
				nLenth_ += Serializer.GetIntLength((int)reward.rewardAmount);
			}
		}
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10839));
		}
		
		Serializer.SaveInt(stream, nErrCode);

		if (nErrCode == 0)
		{
			Serializer.SaveShort(stream, pet_id);
			Serializer.SaveBoolean(stream, isHaveReward);
			if (reward != null)
			{
				Serializer.SaveInt(stream, (int)reward.rewardType);
				Serializer.SaveInt(stream, (int)reward.rewardAmount);

			}

		}

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;

		if (!bSubMessageFlag)
		{
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgId != 10839)
			{
				throw new RENVIVIA.RENVIVIAException("RES_ReceivePetReward.Load() - Invalid message identifier");
			}
		}
		
		nErrCode = Serializer.LoadInt(stream);

		if (nErrCode == 0)
		{
			pet_id = Serializer.LoadShort(stream);
			isHaveReward = Serializer.LoadBoolean(stream);
			if (isHaveReward)
			{
				reward = new Reward();
				reward.rewardType = (CommonRewardType)Serializer.LoadInt(stream);
				// The amount travels as an int and is cast back to uint, so its bit pattern
				// carries over unchanged.
				reward.rewardAmount = (uint)Serializer.LoadInt(stream);
			}
			else
			{
				reward = null;
			}
		}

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
