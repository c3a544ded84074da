/*
 * Defines a request that has no data members, so its wire form is only the message ID. As a
 * top-level message, GetLength counts just the header, and Save and Load write or check only that
 * ID. With the sub-message flag set, GetLength returns 0 and Save and Load leave the stream
 * untouched.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class REQ_V180_HeartSubscriptionSaleInfo : IMessage
{
	public const int nMsgID = 9919450;

	bool bSubMessageFlag = false;


	//Constructer

	public REQ_V180_HeartSubscriptionSaleInfo() : base()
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
			nLength += Serializer.GetIntLength(nMsgID);
		}


		// Returns 0 when the flag is set, because nothing else contributes to the length.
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
	}


	/// <summary>
	/// 将二进制数据反序列化为具体的消息对象。
	/// </summary>
	/// <param name="stream">承载待反序列化的二进制数据的数据流</param>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{	// Message header
			int nMsgIDForValidate = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Any value other than nMsgID throws. This validation is the whole work Load does for
			// this message.
			if (nMsgIDForValidate != nMsgID)
			{
				throw new RENVIVIAException("REQ_V180_HeartSubscriptionSaleInfo.Load() - Invalid message identifier");
			}
		}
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
