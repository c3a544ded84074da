/*
 * Serializes a response carrying a string-to-int map. After the optional message ID comes a 32-bit
 * entry count, then each entry's UTF-8 key followed by its int value. Save writes entries in the
 * dictionary's enumeration order, Load rebuilds the map from them, and GetLength sums the same
 * parts.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;

/// <summary>
/// RES_V230_LobbyMinimonSimpleInfo
/// </summary>
public sealed class RES_V230_LobbyMinimonSimpleInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 242839498;

	private bool bSubMessageFlag = false;

	public Dictionary<string, int> mapMinimonInfo = new Dictionary<string, int>();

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

		// This is the count prefix. Each entry then adds its key's string length and its value's
		// int length, so two entries add 4 plus two of each.
		nLength += 4;
		foreach (KeyValuePair<string, int> item in mapMinimonInfo)
		{
			nLength += RENVIVIA.Translator.Serializer.GetStringLength(item.Key, "utf-8");
			nLength += RENVIVIA.Translator.Serializer.GetIntLength(item.Value);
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

		stream.Write(IPAddress.HostToNetworkOrder(mapMinimonInfo.Count));
		foreach (KeyValuePair<string, int> item in mapMinimonInfo)
		{
			RENVIVIA.Translator.Serializer.SaveString(stream, item.Key, "utf-8");
			RENVIVIA.Translator.Serializer.SaveInt(stream, item.Value);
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
				throw new RENVIVIA.RENVIVIAException("RES_V230_LobbyMinimonSimpleInfo.Load() - Invalid message identifier");
		}

		// The map is cleared before filling so that a reload neither mixes old entries with new
		// ones nor collides with existing keys.
		mapMinimonInfo.Clear();
		int nMapMinimonInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int nIndex = 0; nIndex < nMapMinimonInfoLength; ++nIndex)
		{
			string szStr_1 = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
			int nInt_2 = RENVIVIA.Translator.Serializer.LoadInt(stream);
			// Dictionary.Add throws ArgumentException if the stream holds the same key twice,
			// which stops the load partway through.
			mapMinimonInfo.Add(szStr_1, nInt_2);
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
