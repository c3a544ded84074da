/*
 * Defines a response with an error code followed by ten play-result fields of mixed widths:
 * ushort, uint, bool and byte. The layout has no field tags or per-field lengths, so only field
 * order and type tie bytes to members. GetLength, Save and Load must list the fields in the same
 * order with the same Serializer type for each. As in the other messages, the sub-message flag
 * decides whether a message-ID header comes first.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class RES_V140_EventPlayLevelResult : IMessage
{
	public const int nMsgID = 4272554;

	bool bSubMessageFlag = false;

	/// <summary>
	/// 错误码
	/// </summary>
	public int nErrCode;
	/// <summary>
	/// Being a ushort, this value is limited to 0 to 65535. Assigning a wider value requires an
	/// explicit cast that truncates.
	/// </summary>
	public ushort nPlayLevel;
	public uint nScore;
	public bool isComplete;
	/// <summary>
	/// Being a byte, this value is limited to 0 to 255.
	/// </summary>
	public byte nMedal;
	public uint nClearPoint;
	public ushort nClearRewardItemType;
	public uint nClearRewardItemAmount;
	public ushort nHeart;
	/// <summary>
	/// Being a ushort, this caps at 65535.
	/// </summary>
	public ushort nRemainSec;
	public bool isChargeHeartAndItem;



	//Constructer

	public RES_V140_EventPlayLevelResult() : base()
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
		// nErrCode
		nLength += Serializer.GetIntLength(nErrCode);

		// nPlayLevel
		nLength += Serializer.GetUShortLength(nPlayLevel);

		// nScore
		nLength += Serializer.GetUIntLength(nScore);

		// isComplete
		nLength += Serializer.GetBooleanLength(isComplete);

		// nMedal
		nLength += Serializer.GetByteLength(nMedal);

		// nClearPoint
		nLength += Serializer.GetUIntLength(nClearPoint);

		// nClearRewardItemType
		nLength += Serializer.GetUShortLength(nClearRewardItemType);

		// nClearRewardItemAmount
		nLength += Serializer.GetUIntLength(nClearRewardItemAmount);

		// nHeart
		nLength += Serializer.GetUShortLength(nHeart);

		// nRemainSec
		nLength += Serializer.GetUShortLength(nRemainSec);

		// isChargeHeartAndItem
		nLength += Serializer.GetBooleanLength(isChargeHeartAndItem);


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

		// The sequence here must match Load exactly. Swapping two ushort fields would go unnoticed
		// and just exchange their values. Swapping a ushort with a uint would misalign every field
		// after it.
		Serializer.SaveInt(stream, nErrCode);
		Serializer.SaveUShort(stream, nPlayLevel);
		Serializer.SaveUInt(stream, nScore);
		Serializer.SaveBoolean(stream, isComplete);
		Serializer.SaveByte(stream, nMedal);
		Serializer.SaveUInt(stream, nClearPoint);
		Serializer.SaveUShort(stream, nClearRewardItemType);
		Serializer.SaveUInt(stream, nClearRewardItemAmount);
		Serializer.SaveUShort(stream, nHeart);
		Serializer.SaveUShort(stream, nRemainSec);
		Serializer.SaveBoolean(stream, isChargeHeartAndItem);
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
				throw new RENVIVIAException("RES_V140_EventPlayLevelResult.Load() - Invalid message identifier");
			}
		}

		// Fields are read purely by stream position. A short stream fails partway, leaving the
		// earlier fields updated and the later ones unchanged.
		nErrCode = Serializer.LoadInt(stream);
		nPlayLevel = Serializer.LoadUShort(stream);
		nScore = Serializer.LoadUInt(stream);
		// The two bools and the byte sit between wider fields, so their Serializer widths decide
		// where every later field starts.
		isComplete = Serializer.LoadBoolean(stream);
		nMedal = Serializer.LoadByte(stream);
		nClearPoint = Serializer.LoadUInt(stream);
		nClearRewardItemType = Serializer.LoadUShort(stream);
		nClearRewardItemAmount = Serializer.LoadUInt(stream);
		nHeart = Serializer.LoadUShort(stream);
		nRemainSec = Serializer.LoadUShort(stream);
		isChargeHeartAndItem = Serializer.LoadBoolean(stream);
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
