/*
 * Carries a user number, a play level and a list of item codes as a message with a fixed
 * identifier. Save writes the optional identifier, nUserNo, nPlayLevel, a 32-bit count and then
 * each code. Load reads that same sequence back. GetLength sums the same parts, so it has to
 * change whenever Save does.
 */
using RENVIVIA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class REQ_V120_PlayLevelStart : IMessage
{
	public List<ushort> buyGameItemCodeList;
	private bool bSubMessageFlag;
	public long nUserNo;
	public ushort nPlayLevel;
	public const int nMsgID = 150985818;

	public REQ_V120_PlayLevelStart()
	{
		this.buyGameItemCodeList = new List<ushort>();
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return REQ_V120_PlayLevelStart.nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(REQ_V120_PlayLevelStart.nMsgID);
		}
		length += Serializer.GetLongLength(this.nUserNo);
		length += Serializer.GetUShortLength(this.nPlayLevel);
		// These 4 bytes are the int count that Save writes before the codes. With two codes, the
		// list part is these 4 plus two GetUShortLength terms, and an empty list still costs the
		// 4.
		length += 4;
		foreach (ushort current in this.buyGameItemCodeList)
		{
			length += Serializer.GetUShortLength(current);
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(REQ_V120_PlayLevelStart.nMsgID));
		}
		Serializer.SaveLong(stream, this.nUserNo);
		Serializer.SaveUShort(stream, this.nPlayLevel);
		stream.Write(IPAddress.HostToNetworkOrder(this.buyGameItemCodeList.Count));
		foreach (ushort current in this.buyGameItemCodeList)
		{
			Serializer.SaveUShort(stream, current);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != REQ_V120_PlayLevelStart.nMsgID)
			{
				throw new RENVIVIAException("REQ_V120_PlayLevelStart.Load() - Invalid message identifier");
			}
		}
		this.nUserNo = Serializer.LoadLong(stream);
		this.nPlayLevel = Serializer.LoadUShort(stream);
		// Clearing first means loading into a reused instance replaces the old codes instead of
		// appending to them.
		this.buyGameItemCodeList.Clear();
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < count; i++)
		{
			ushort item = Serializer.LoadUShort(stream);
			this.buyGameItemCodeList.Add(item);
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
