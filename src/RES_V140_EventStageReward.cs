/*
 * Defines a response with an error code, a long user number and three uint reward fields.
 * GetLength sums the lengths of the optional message-ID header and these five fields. Save and
 * Load write and read the five fields in that same order after the header. The sub-message flag,
 * which is false unless SetSubMessageFlag changes it, applies to all three methods at once.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class RES_V140_EventStageReward : IMessage
{
	public const int nMsgID = 141612234;

	bool bSubMessageFlag = false;

	/// <summary>
	/// 错误码
	/// </summary>
	public int nErrCode;
	/// <summary>
	/// Uses the same long type as the request's userNo field.
	/// </summary>
	public long nUserNo;
	/// <summary>
	/// A uint here, so it cannot carry negative values. Load reads it with LoadUInt to match.
	/// </summary>
	public uint nCommonRewardType;
	public uint nRewardAmount;
	public uint nRuby;



	//Constructer

	public RES_V140_EventStageReward() : base()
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
		// nErrCode
		nLength += Serializer.GetIntLength(nErrCode);

		// nUserNo
		nLength += Serializer.GetLongLength(nUserNo);

		// nCommonRewardType
		nLength += Serializer.GetUIntLength(nCommonRewardType);

		// nRewardAmount
		nLength += Serializer.GetUIntLength(nRewardAmount);

		// nRuby
		nLength += Serializer.GetUIntLength(nRuby);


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

		// The order is fixed: error code, user number, then the three uints. Because the layout
		// has no tags, reordering these lines without also reordering Load would shift every
		// value.
		Serializer.SaveInt(stream, nErrCode);
		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveUInt(stream, nCommonRewardType);
		Serializer.SaveUInt(stream, nRewardAmount);
		Serializer.SaveUInt(stream, nRuby);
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
			if (nMsgIDForValidate != nMsgID)
			{
				throw new RENVIVIAException("RES_V140_EventStageReward.Load() - Invalid message identifier");
			}
		}

		// Fields are filled only after the header check passes. A mismatched ID throws and leaves
		// all five members unchanged.
		nErrCode = Serializer.LoadInt(stream);
		nUserNo = Serializer.LoadLong(stream);
		nCommonRewardType = Serializer.LoadUInt(stream);
		nRewardAmount = Serializer.LoadUInt(stream);
		// nRuby is the last field. Anything the stream holds after it is left unread by this
		// message.
		nRuby = Serializer.LoadUInt(stream);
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
