/*
 * Defines a request carrying a user number and a coupon string, written after an optional 4-byte
 * ID header in the order user number, then string. The string is measured, written and read with
 * the "utf-8" encoding name. All three calls must keep that same name, so that the counted length
 * matches the bytes written and read.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_UseCoupon : IMessage
{
	public const int nMsgID = 257561738;
	
	public long nUserNo = new long();
	public string strCouponNumber;
	
	private bool bSubMessageFlag = false;
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override int GetLength()
	{
		int nOrgLength = 0;
		
		if(!bSubMessageFlag)
		{
			nOrgLength = nOrgLength + Serializer.GetIntLength(nMsgID);
		}
		nOrgLength = nOrgLength + Serializer.GetLongLength(this.nUserNo);
		// The size is 12 bytes for the header and the long, plus whatever GetStringLength reports
		// for the encoded string, so it varies with the coupon text.
		nOrgLength = nOrgLength + Serializer.GetStringLength(this.strCouponNumber, "utf-8");
		
		return nOrgLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.nUserNo);
		Serializer.SaveString(stream, this.strCouponNumber, "utf-8");
	}
	
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("REQ_UseCoupon.Load() - Invalid message identifier");
			}
		}
		this.nUserNo = Serializer.LoadLong(stream);
		// The string is read after the long, matching Save. Reading it with a different encoding
		// name would misread the text.
		this.strCouponNumber = Serializer.LoadString(stream, "utf-8");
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
