/*
 * Serializes a response made of a result code and a counted list of ranking components, each of
 * which is itself a message. Save writes the optional ID, the result code, a raw element count and
 * then each component through SaveMessage. Load mirrors that order and builds a fresh component
 * per element. GetLength sums the same pieces so that it matches what Save writes.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

/// <summary>
/// RES_RivalNPCRanking
/// </summary>
public sealed class RES_RivalNPCRanking : RENVIVIA.IMessage
{
	public const int nMsgID = 155555594;

	private bool bSubMessageFlag = false;

	public int resultCode;

	public List<XDRNPCRankingComponent> rankingComponents = new List<XDRNPCRankingComponent>();

	/// <summary>
	/// 返回消息的ID
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// 返回序列化所占用的字节数
	/// </summary>
	public override int GetLength() 
	{
		int nLength = 0;
		if (!bSubMessageFlag)
			nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

		nLength += RENVIVIA.Translator.Serializer.GetIntLength(resultCode);
		// These four bytes are for the element count, which Save writes directly as a 32-bit int
		// rather than through SaveInt.
		nLength += 4;
		foreach (RENVIVIA.IMessage item_ in rankingComponents)
		{
			nLength += RENVIVIA.Translator.Serializer.GetMessageLength(item_);
		}
		return nLength;
	}

	/// <summary>
	/// 序列化消息对象到流
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		RENVIVIA.Translator.Serializer.SaveInt(stream, resultCode);
		stream.Write(IPAddress.HostToNetworkOrder(rankingComponents.Count));
		foreach (RENVIVIA.IMessage item in rankingComponents)
		{
			RENVIVIA.Translator.Serializer.SaveMessage(stream, item);
		}
	}

	/// <summary>
	/// 从流反序列化消息对象
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgId != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_RivalNPCRanking.Load() - Invalid message identifier");
		}

		resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		// Clearing first keeps a second Load on the same object from appending to the previous
		// list.
		rankingComponents.Clear();
		int nRankingComponentsLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or a negative count skips the loop and leaves the list empty.
		for (int nIndex = 0; nIndex < nRankingComponentsLength; ++nIndex)
		{
			XDRNPCRankingComponent xDRNPCRankingComponent_ = new XDRNPCRankingComponent();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, xDRNPCRankingComponent_);
			rankingComponents.Add(xDRNPCRankingComponent_);
		}
	}

	/// <summary>
	/// 设置子消息标志,
	/// 用以判断此对象是否是作为子消息
	/// 若是子消息则在消息对象序列化及反序列化时忽略写入和读取消息ID
	/// 默认情况下为False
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
