/*
 * Defines a response with a result code, two uint prices and two long values. GetLength, Save and
 * Load cover the optional message-ID header and then these five fields in one shared order. Only
 * the sub-message flag changes the size, by including or leaving out the header. Load validates
 * the ID and then overwrites all five fields.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class RES_V180_HeartSubscriptionSaleInfo : IMessage
{
	public const int nMsgID = 212492010;

	bool bSubMessageFlag = false;

	/// <summary>
	/// 错误码
	/// </summary>
	public int resultCode;
	/// <summary>
	/// Both prices are uint, so neither can be negative. The code does not require salePrice to be
	/// at most orgPrice.
	/// </summary>
	public uint orgPrice;
	public uint salePrice;
	/// <summary>
	/// Both long values are stored and sent exactly as given. No check here requires endDateTime to
	/// be after startDateTime.
	/// </summary>
	public long startDateTime;
	public long endDateTime;



	//Constructer

	public RES_V180_HeartSubscriptionSaleInfo() : base()
	{
		bSubMessageFlag = false;
	}



	//implement of abstract interface IMessage

	public override int GetID()
	{
		return nMsgID;
	}


	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{	// Message header
			nLength += Serializer.GetIntLength(nMsgID);
		}



		// DataMember
		// resultCode
		nLength += Serializer.GetIntLength(resultCode);

		// orgPrice
		nLength += Serializer.GetUIntLength(orgPrice);

		// salePrice
		nLength += Serializer.GetUIntLength(salePrice);

		// startDateTime
		nLength += Serializer.GetLongLength(startDateTime);

		// endDateTime
		nLength += Serializer.GetLongLength(endDateTime);


		return nLength;
	}


	/// <summary>
	/// 将消息的二进制数据序列化到数据流中。
	/// </summary>
	/// <param name="stream">用于承载序列化后数据的数据流</param>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{	// Message header
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		// This write order is the contract with Load. Int, uint, uint, long, long must stay in
		// step on both sides.
		Serializer.SaveInt(stream, resultCode);
		Serializer.SaveUInt(stream, orgPrice);
		Serializer.SaveUInt(stream, salePrice);
		Serializer.SaveLong(stream, startDateTime);
		Serializer.SaveLong(stream, endDateTime);
	}


	/// <summary>
	/// 将二进制数据反序列化为具体的消息对象。
	/// </summary>
	/// <param name="stream">承载待反序列化的二进制数据的数据流</param>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{	// Message header
			// The ID is compared before any field is read, so a wrong ID throws and leaves the
			// previous values intact.
			int nMsgIDForValidate = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDForValidate != nMsgID)
			{
				throw new RENVIVIAException("RES_V180_HeartSubscriptionSaleInfo.Load() - Invalid message identifier");
			}
		}

		// Each field is overwritten in sequence. If the stream ends early, the fields read before
		// the failure keep their new values.
		resultCode = Serializer.LoadInt(stream);
		orgPrice = Serializer.LoadUInt(stream);
		salePrice = Serializer.LoadUInt(stream);
		startDateTime = Serializer.LoadLong(stream);
		endDateTime = Serializer.LoadLong(stream);
	}


	/// <summary>
	/// 将本消息设置为内嵌到其他消息中的子消息，使得在序列化/反序列化时不包含消息ID。
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
