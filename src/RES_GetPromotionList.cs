/*
 * Defines a response carrying a dictionary of COMMON_PROMOTION_MASTER values keyed by strings. The
 * layout is an optional message-ID header, a four-byte entry count in network order, then for each
 * entry a UTF-8 key string followed by the value message. GetLength, Save and Load walk the same
 * sequence. Load clears the dictionary and re-adds entries in the order they appear in the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class RES_GetPromotionList : IMessage
{
	public const int nMsgID = 80420106;

	bool bSubMessageFlag = false;

	public Dictionary<string, COMMON_PROMOTION_MASTER> lstPromotion;



	//Constructer

	public RES_GetPromotionList() : base()
	{
		// Initialising the dictionary here lets the three serialization methods use it without a
		// null check.
		lstPromotion = new Dictionary<string, COMMON_PROMOTION_MASTER>();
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
		// lstPromotion
		nLength += 4;
		foreach (KeyValuePair<string, COMMON_PROMOTION_MASTER> poLstPromotion in lstPromotion)
		{
			// Each entry adds its key's UTF-8 string length and its value's message length,
			// matching the key-then-value order in Save.
			nLength += Serializer.GetStringLength(poLstPromotion.Key, "utf-8");
			nLength += Serializer.GetMessageLength(poLstPromotion.Value);
		}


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

		stream.Write(System.Net.IPAddress.HostToNetworkOrder(lstPromotion.Count));
		// Entries are written in the dictionary's enumeration order. Load does not depend on any
		// particular order.
		foreach (KeyValuePair<string, COMMON_PROMOTION_MASTER> poLstPromotion in lstPromotion)
		{
			Serializer.SaveString(stream, poLstPromotion.Key, "utf-8");
			Serializer.SaveMessage(stream, poLstPromotion.Value);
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
			if (nMsgIDForValidate != nMsgID)
			{
				throw new RENVIVIAException("RES_GetPromotionList.Load() - Invalid message identifier");
			}
		}

		// The clear comes after the ID check, so a wrong ID leaves the previous entries in place.
		lstPromotion.Clear();
		int iLengthForLstPromotion = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count reads no entries and leaves the dictionary empty.
		for (int iLstPromotion = 0; iLstPromotion < iLengthForLstPromotion; iLstPromotion++)
		{
			string szKeyForLstPromotion = Serializer.LoadString(stream, "utf-8");
			COMMON_PROMOTION_MASTER oValueForLstPromotion = new COMMON_PROMOTION_MASTER();
			Serializer.LoadMessage(stream, oValueForLstPromotion);
			// Dictionary.Add throws ArgumentException if the stream holds the same key twice. The
			// entries added before that point remain in the dictionary.
			lstPromotion.Add(szKeyForLstPromotion, oValueForLstPromotion);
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
