/*
 * Defines a request message whose only payload is the long userNo. GetLength, Save and Load all
 * follow the same layout: an optional message-ID header, then userNo. The sub-message flag decides
 * for all three whether the header is present. Set the flag before calling any of them, because a
 * length computed with one setting would not match bytes written or read with the other.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class REQ_V140_EventStageReward : IMessage
{
	public const int nMsgID = 8467802;

	bool bSubMessageFlag = false;

	public long userNo;



	//Constructer

	public REQ_V140_EventStageReward() : base()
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



		// DataMember
		// userNo
		nLength += Serializer.GetLongLength(userNo);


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
			// HostToNetworkOrder here and NetworkToHostOrder in Load must stay paired. If they
			// were not, the ID read back would come out byte-swapped and fail the check in Load.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, userNo);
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
			// A wrong ID throws before userNo is read, so the object keeps whatever userNo it held
			// before the call.
			if (nMsgIDForValidate != nMsgID)
			{
				throw new RENVIVIAException("REQ_V140_EventStageReward.Load() - Invalid message identifier");
			}
		}

		userNo = Serializer.LoadLong(stream);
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
