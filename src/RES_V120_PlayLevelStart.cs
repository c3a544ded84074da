/*
 * Carries a level-start reply as a message with a fixed identifier. It holds an error code, a
 * transaction id, a play level, a ruby amount, a list of item codes, a ushort-keyed item table,
 * and then nTurn and nMaxCategory. Both collections are prefixed by an int count. The table writes
 * each key before its nested USER_ITEM message. GetLength, Save and Load follow this same order,
 * so a field added in one must be added at the same spot in the others.
 */
using RENVIVIA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_V120_PlayLevelStart : IMessage
{
	public List<ushort> buyGameItemCodeList;
	/// <summary>
	/// The table is keyed by ushort, and each key travels just ahead of its USER_ITEM payload.
	/// </summary>
	public Dictionary<ushort, USER_ITEM> lstUserItem;
	private bool bSubMessageFlag;
	public int nErrCode;
	public long nTxId;
	public ushort nPlayLevel;
	public uint nRuby;
	public uint nTurn;
	public uint nMaxCategory;
	public const int nMsgID = 90063642;

	public RES_V120_PlayLevelStart()
	{
		this.buyGameItemCodeList = new List<ushort>();
		this.lstUserItem = new Dictionary<ushort, USER_ITEM>();
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return RES_V120_PlayLevelStart.nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(RES_V120_PlayLevelStart.nMsgID);
		}
		length += Serializer.GetIntLength(this.nErrCode);
		length += Serializer.GetLongLength(this.nTxId);
		length += Serializer.GetUShortLength(this.nPlayLevel);
		length += Serializer.GetUIntLength(this.nRuby);
		length += 4;
		foreach (ushort current in this.buyGameItemCodeList)
		{
			length += Serializer.GetUShortLength(current);
		}
		// These 4 bytes are the table's int count. Each pair then adds the key's GetUShortLength
		// and the item's GetMessageLength. For example, two items add 4 plus two key lengths plus
		// two message lengths.
		length += 4;
		foreach (KeyValuePair<ushort, USER_ITEM> current2 in this.lstUserItem)
		{
			length += Serializer.GetUShortLength(current2.Key);
			length += Serializer.GetMessageLength(current2.Value);
		}
		length += Serializer.GetUIntLength(this.nTurn);
		length += Serializer.GetUIntLength(this.nMaxCategory);
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_V120_PlayLevelStart.nMsgID));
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
		// A Dictionary does not fix its enumeration order, so pairs may be written in any order.
		// Load rebuilds the table by key, so the order does not affect the result.
		stream.Write(IPAddress.HostToNetworkOrder(this.lstUserItem.Count));
		foreach (KeyValuePair<ushort, USER_ITEM> current2 in this.lstUserItem)
		{
			Serializer.SaveUShort(stream, current2.Key);
			Serializer.SaveMessage(stream, current2.Value);
		}
		Serializer.SaveUInt(stream, this.nTurn);
		Serializer.SaveUInt(stream, this.nMaxCategory);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != RES_V120_PlayLevelStart.nMsgID)
			{
				throw new RENVIVIAException("RES_V120_PlayLevelStart.Load() - Invalid message identifier");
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
		this.lstUserItem.Clear();
		int count2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int j = 0; j < count2; j++)
		{
			ushort key = Serializer.LoadUShort(stream);
			USER_ITEM userItem = new USER_ITEM();
			Serializer.LoadMessage(stream, userItem);
			// Dictionary.Add throws ArgumentException if the stream repeats a key, which stops the
			// load part-way.
			this.lstUserItem.Add(key, userItem);
		}
		// nTurn and nMaxCategory come after the table, so they can only be read once every table
		// entry has been consumed.
		this.nTurn = Serializer.LoadUInt(stream);
		this.nMaxCategory = Serializer.LoadUInt(stream);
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
