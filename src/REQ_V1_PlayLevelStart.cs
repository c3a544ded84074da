/*
 * Holds a level-start request as a message with its own fixed identifier: a user number, a play
 * level, and a list of item codes. The list goes on the wire as an int count followed by one
 * ushort per code. GetLength, Save and Load must keep the fields in exactly this order, or a
 * reader would take bytes as the wrong field.
 */
using RENVIVIA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class REQ_V1_PlayLevelStart : IMessage
{
	public List<ushort> buyGameItemCodeList;
	private bool bSubMessageFlag;
	public long nUserNo;
	public ushort nPlayLevel;
	public const int nMsgID = 83424778;

	public REQ_V1_PlayLevelStart()
	{
		this.buyGameItemCodeList = new List<ushort>();
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return REQ_V1_PlayLevelStart.nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(REQ_V1_PlayLevelStart.nMsgID);
		}
		length += Serializer.GetLongLength(this.nUserNo);
		length += Serializer.GetUShortLength(this.nPlayLevel);
		// These 4 bytes are the list count that Save writes with stream.Write on an int. They are
		// present even when the list is empty.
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
			stream.Write(IPAddress.HostToNetworkOrder(REQ_V1_PlayLevelStart.nMsgID));
		}
		Serializer.SaveLong(stream, this.nUserNo);
		Serializer.SaveUShort(stream, this.nPlayLevel);
		// The count goes through HostToNetworkOrder here, and Load undoes it with
		// NetworkToHostOrder before using it as the loop bound.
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
			if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != REQ_V1_PlayLevelStart.nMsgID)
			{
				throw new RENVIVIAException("REQ_V1_PlayLevelStart.Load() - Invalid message identifier");
			}
		}
		this.nUserNo = Serializer.LoadLong(stream);
		this.nPlayLevel = Serializer.LoadUShort(stream);
		// The list is emptied before reading, so earlier contents of a reused instance do not
		// survive a Load.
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
