/*
 * Carries a level-start reply as a message with a fixed identifier. It holds an error code, a
 * transaction id, a play level, a ruby amount, a list of item codes, and a ushort-keyed table of
 * USER_ITEM entries. The table ends the message. Each collection is preceded by an int count
 * passed through HostToNetworkOrder. GetLength, Save and Load visit the same fields in the same
 * order.
 */
using RENVIVIA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_V1_PlayLevelStart : IMessage
{
	public List<ushort> buyGameItemCodeList;
	public Dictionary<ushort, USER_ITEM> lstUserItem;
	private bool bSubMessageFlag;
	public int nErrCode;
	public long nTxId;
	public ushort nPlayLevel;
	public uint nRuby;
	public const int nMsgID = 117291514;

	public RES_V1_PlayLevelStart()
	{
		this.buyGameItemCodeList = new List<ushort>();
		this.lstUserItem = new Dictionary<ushort, USER_ITEM>();
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return RES_V1_PlayLevelStart.nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(RES_V1_PlayLevelStart.nMsgID);
		}
		length += Serializer.GetIntLength(this.nErrCode);
		length += Serializer.GetLongLength(this.nTxId);
		length += Serializer.GetUShortLength(this.nPlayLevel);
		length += Serializer.GetUIntLength(this.nRuby);
		// These 4 bytes are the list count that Save writes as an int. They are counted even when
		// the list is empty.
		length += 4;
		foreach (ushort current in this.buyGameItemCodeList)
		{
			length += Serializer.GetUShortLength(current);
		}
		// These 4 bytes are the table's count. Each entry then adds its key length and its nested
		// message length, for example 4 plus one key length plus one message length for a single
		// item.
		length += 4;
		foreach (KeyValuePair<ushort, USER_ITEM> current2 in this.lstUserItem)
		{
			length += Serializer.GetUShortLength(current2.Key);
			length += Serializer.GetMessageLength(current2.Value);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_V1_PlayLevelStart.nMsgID));
		}
		Serializer.SaveInt(stream, this.nErrCode);
		Serializer.SaveLong(stream, this.nTxId);
		Serializer.SaveUShort(stream, this.nPlayLevel);
		Serializer.SaveUInt(stream, this.nRuby);
		stream.Write(IPAddress.HostToNetworkOrder(this.buyGameItemCodeList.Count));
		foreach (ushort current in this.buyGameItemCodeList)
		{
			Serializer.SaveUShort(stream, current);
		}
		// Key/value pairs are written in the dictionary's enumeration order. Load does not depend
		// on that order, because it adds each pair by its key.
		stream.Write(IPAddress.HostToNetworkOrder(this.lstUserItem.Count));
		foreach (KeyValuePair<ushort, USER_ITEM> current2 in this.lstUserItem)
		{
			Serializer.SaveUShort(stream, current2.Key);
			Serializer.SaveMessage(stream, current2.Value);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != RES_V1_PlayLevelStart.nMsgID)
			{
				throw new RENVIVIAException("RES_V1_PlayLevelStart.Load() - Invalid message identifier");
			}
		}
		this.nErrCode = Serializer.LoadInt(stream);
		this.nTxId = Serializer.LoadLong(stream);
		this.nPlayLevel = Serializer.LoadUShort(stream);
		this.nRuby = Serializer.LoadUInt(stream);
		this.buyGameItemCodeList.Clear();
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; i++)
		{
			ushort item = Serializer.LoadUShort(stream);
			this.buyGameItemCodeList.Add(item);
		}
		// Both collections are cleared before filling, so a reused instance ends up holding only
		// what this stream carried.
		this.lstUserItem.Clear();
		int count2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < count2; j++)
		{
			ushort key = Serializer.LoadUShort(stream);
			USER_ITEM userItem = new USER_ITEM();
			Serializer.LoadMessage(stream, userItem);
			// A repeated key in the stream makes Dictionary.Add throw, leaving the table partly
			// filled.
			this.lstUserItem.Add(key, userItem);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
