/*
 * Defines a request message carrying one int, heartSubscriptionId, behind an optional message-ID
 * header. GetLength sizes the same two parts that Save writes and Load reads, in the same order.
 * The sub-message flag, which defaults to false, controls whether the header appears in all three.
 * Flipping it between computing the length and writing would make the two disagree.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class REQ_V180_BuyHeartSubscription : IMessage
{
	public const int nMsgID = 211594906;

	bool bSubMessageFlag = false;

	public int heartSubscriptionId;



	//Constructer

	public REQ_V180_BuyHeartSubscription() : base()
	{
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
			// The header is counted only for a top-level message. With the flag set, the length is
			// just the id field.
			nLength += Serializer.GetIntLength(nMsgID);
		}



		// DataMember
		// heartSubscriptionId
		nLength += Serializer.GetIntLength(heartSubscriptionId);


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

		// The id is written with no range check, so any int value, including zero or negative,
		// goes out as it is.
		Serializer.SaveInt(stream, heartSubscriptionId);
	}


	/// <summary>
	/// 将二进制数据反序列化为具体的消息对象。
	/// </summary>
	/// <param name="stream">承载待反序列化的二进制数据的数据流</param>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{	// Message header
			// The ID is read as a raw Int32 and converted from network order, the reverse of the
			// write in Save. A mismatch throws before heartSubscriptionId is touched.
			int nMsgIDForValidate = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDForValidate != nMsgID)
			{
				throw new RENVIVIAException("REQ_V180_BuyHeartSubscription.Load() - Invalid message identifier");
			}
		}

		heartSubscriptionId = Serializer.LoadInt(stream);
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
