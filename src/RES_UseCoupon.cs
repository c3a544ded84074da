/*
 * Builds the reply to a coupon use as a binary message. It holds an error code and, only when that
 * code is zero, a reward count and the reward entries. GetLength, Save and Load all stop right
 * after the error code when it is non-zero, so a failed reply carries no reward section. Each
 * reward is handled as a nested message through the serializer's message helpers.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;

public sealed class RES_UseCoupon : RENVIVIA.IMessage
{
	public const int nMsgID = 28736650;
	
	private bool bSubMessageFlag;
	public int nErrCode;
	public byte rewardCount;
	public System.Collections.Generic.List<Reward> rewardInfo;
	
	public RES_UseCoupon()
	{
	
		this.rewardInfo = new System.Collections.Generic.List<Reward>();
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!this.bSubMessageFlag)
		{
			nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		nLength += RENVIVIA.Translator.Serializer.GetIntLength(this.nErrCode);
		// A non-zero error code ends the message here. For example, nErrCode 3 gives just the
		// optional header plus the code.
		if (this.nErrCode != 0)
		{
			return nLength;
		}
		// The reward count takes one byte, matching the SaveByte and LoadByte calls.
		nLength += sizeof(byte);
		
		for(int i = 0; i < this.rewardInfo.Count; ++i)
		{
			nLength += RENVIVIA.Translator.Serializer.GetMessageLength(this.rewardInfo[i]);
		}
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		RENVIVIA.Translator.Serializer.SaveInt(stream, this.nErrCode);
		if (this.nErrCode != 0)
		{
			return;
		}
		RENVIVIA.Translator.Serializer.SaveByte(stream, this.rewardCount);
		
		// Every entry in rewardInfo is written whatever rewardCount says, so the two must agree
		// for Load to read the same number back.
		foreach (RENVIVIA.IMessage cElementValue in this.rewardInfo)
		{
			RENVIVIA.Translator.Serializer.SaveMessage(stream, cElementValue);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int readMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (readMsgID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_UseCoupon.Load() - Invalid message identifier");
		}
		this.nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		if(this.nErrCode != 0){
			return;
		}
		
		this.rewardCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		
		for(int i = 0; i < this.rewardCount; ++i)
		{
			Reward cRewardValue = new Reward();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, cRewardValue);
			this.rewardInfo.Add(cRewardValue);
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
