/*
 * Defines a response holding a list of COMMON_PROMOTION_ACHIVEMENT items. The layout is an
 * optional message-ID header, a four-byte element count in network order, then each element
 * written through Serializer.SaveMessage. GetLength adds up the same parts, asking Serializer for
 * each element's length. Load checks the header, clears the list and rebuilds it one element at a
 * time from the stream, so the list's order round-trips.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using UnityEngine;

public sealed class RES_GetAchivementList : IMessage
{
	public const int nMsgID = 216100378;

	bool bSubMessageFlag = false;

	public List<COMMON_PROMOTION_ACHIVEMENT> lstAchivement;



	//Constructer

	public RES_GetAchivementList() : base()
	{
		// Creating the list here lets GetLength, Save and Load enumerate or clear it without a
		// null check. Assigning null to it later would make those calls throw.
		lstAchivement = new List<COMMON_PROMOTION_ACHIVEMENT>();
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
		// lstAchivement
		nLength += Serializer.GetIntLength(lstAchivement.Count);
		foreach (COMMON_PROMOTION_ACHIVEMENT oLstAchivement in lstAchivement)
		{
			// Each element is sized by Serializer rather than by a fixed width, so the total
			// depends on every element's contents.
			nLength += Serializer.GetMessageLength(oLstAchivement);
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

		// The count is written directly as a network-order Int32, not through Serializer.SaveInt.
		// Load must read it back the same way, with ReadInt32 and NetworkToHostOrder.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(lstAchivement.Count));
		foreach (COMMON_PROMOTION_ACHIVEMENT oLstAchivement in lstAchivement)
		{
			Serializer.SaveMessage(stream, oLstAchivement);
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
				throw new RENVIVIAException("RES_GetAchivementList.Load() - Invalid message identifier");
			}
		}

		// Clearing happens only after the ID check passes. On a bad ID the old contents survive.
		// On success the list is replaced rather than appended to, so an instance can be loaded
		// more than once.
		lstAchivement.Clear();
		int iLengthForLstAchivement = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or a negative count skips the loop and leaves an empty list. A count of
		// 2 builds two fresh elements and loads them in stream order.
		for (int iLstAchivement = 0; iLstAchivement < iLengthForLstAchivement; iLstAchivement++)
		{
			// A new element is created on each pass so that list entries never share state.
			COMMON_PROMOTION_ACHIVEMENT oElementForLstAchivement = new COMMON_PROMOTION_ACHIVEMENT();
			Serializer.LoadMessage(stream, oElementForLstAchivement);
			lstAchivement.Add(oElementForLstAchivement);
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
