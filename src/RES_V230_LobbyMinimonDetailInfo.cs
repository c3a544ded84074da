/*
 * Serializes a response pairing a UTF-8 string, mid, with a counted list of
 * LOBBY_PROFILE_MINIMON_INFO messages. The layout is the optional message ID, then mid, then a
 * 32-bit element count, then each element in list order. Save writes this layout, Load reads it
 * back into a cleared list, and GetLength predicts its size, so changing the order in one method
 * means changing all three.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

/// <summary>
/// RES_V230_LobbyMinimonDetailInfo
/// </summary>
public sealed class RES_V230_LobbyMinimonDetailInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 122385546;

	private bool bSubMessageFlag = false;

	public string mid;

	public List<LOBBY_PROFILE_MINIMON_INFO> vecMinimonInfo = new List<LOBBY_PROFILE_MINIMON_INFO>();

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

		nLength += RENVIVIA.Translator.Serializer.GetStringLength(mid, "utf-8");
		// This covers the count prefix that Save writes with stream.Write, while each element's
		// own size comes from GetMessageLength in the loop. With three elements, for example, this
		// adds 4 once plus three element lengths.
		nLength += 4;
		foreach (RENVIVIA.IMessage item_ in vecMinimonInfo)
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

		RENVIVIA.Translator.Serializer.SaveString(stream, mid, "utf-8");
		stream.Write(IPAddress.HostToNetworkOrder(vecMinimonInfo.Count));
		foreach (RENVIVIA.IMessage item in vecMinimonInfo)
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
				throw new RENVIVIA.RENVIVIAException("RES_V230_LobbyMinimonDetailInfo.Load() - Invalid message identifier");
		}

		mid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		vecMinimonInfo.Clear();
		int nVecMinimonInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int nIndex = 0; nIndex < nVecMinimonInfoLength; ++nIndex)
		{
			// A new instance is made per element, so each list entry is a separate object filled
			// by LoadMessage.
			LOBBY_PROFILE_MINIMON_INFO minimon = new LOBBY_PROFILE_MINIMON_INFO();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, minimon);
			vecMinimonInfo.Add(minimon);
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
