/*
 * Builds a reply that holds one yes/no value, whether coupons are enabled, as a binary message. An
 * optional message ID header comes first, then the boolean.
 */
using System.IO;
using System.Net;

public sealed class RES_V1_CouponEnable : RENVIVIA.IMessage
{
	public const int nMsgID = 199900074;
	
	private bool bSubMessageFlag;
	public bool isCouponEnable;
	
	public RES_V1_CouponEnable()
	{
	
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
		
		// The boolean's size comes from the serializer rather than a fixed constant, which keeps
		// GetLength in step with SaveBoolean.
		nLength += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isCouponEnable);
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isCouponEnable);
	}

	public override void Load(BinaryReader stream)
	{
		// Load throws when the header is not 199900074, so a reply of another type is rejected
		// before the boolean is read.
		if (!this.bSubMessageFlag)
		{
			int readMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (readMsgID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_V1_CouponEnable.Load() - Invalid message identifier");
		}
		this.isCouponEnable = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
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
