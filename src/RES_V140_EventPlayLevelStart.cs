/*
 * Serializes a message with an error code, a transaction number, a play level, turn and ruby
 * counts, a list of item codes and a map of USER_ITEM values keyed by ushort. After the optional
 * big-endian identifier, the scalars are written in declaration order, then the list, then the
 * map, each collection prefixed by a big-endian Int32 count. GetLength, Save and Load must list
 * the same fields in the same order. The list comes before the map here, so swapping them in only
 * one method shifts every following byte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V140_EventPlayLevelStart : IMessage {
	public const int nMsgID = 3309274;
	
	private bool bSubMessageFlag;

	public int nErrCode;
	public long nTxId;
	public ushort nPlayLevel;
	public uint nTurn;
	public uint nRuby;
	public List<ushort> buyGameItemCodeList;
	public Dictionary<ushort, USER_ITEM> lstUserItem;

	public RES_V140_EventPlayLevelStart () {
		buyGameItemCodeList = new List<ushort> ();
		lstUserItem = new Dictionary<ushort, USER_ITEM> ();
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override int GetLength() {
		var length = 0;

		if (!bSubMessageFlag) {
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetIntLength(nErrCode);
		length += Serializer.GetLongLength(nTxId);
		length += Serializer.GetUShortLength(nPlayLevel);
		length += Serializer.GetUIntLength(nTurn);
		length += Serializer.GetUIntLength(nRuby);
		// Four bytes for the list count; for a list of three codes this section is 4 plus three
		// ushort lengths.
		length += sizeof(Int32);
		foreach (var o in buyGameItemCodeList) {
			length += Serializer.GetUShortLength(o);
		}
		// A second four-byte count, this one for the map, added even when the map is empty.
		length += sizeof(Int32);
		foreach (var o in lstUserItem) {
			length += Serializer.GetUShortLength(o.Key);
			length += Serializer.GetMessageLength(o.Value);
		}

		return length;
	}

	public override void Save (BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, nErrCode);
		Serializer.SaveLong(stream, nTxId);
		Serializer.SaveUShort(stream, nPlayLevel);
		Serializer.SaveUInt(stream, nTurn);
		Serializer.SaveUInt(stream, nRuby);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (var o in buyGameItemCodeList) {
			Serializer.SaveUShort(stream, o);
		}
		stream.Write(IPAddress.HostToNetworkOrder(lstUserItem.Count));
		foreach (var o in lstUserItem) {
			Serializer.SaveUShort(stream, o.Key);
			Serializer.SaveMessage(stream, o.Value);
		}
	}

	public override void Load (BinaryReader stream) {
		// When the flag is set, the stream is expected to start directly at nErrCode.
		if (!bSubMessageFlag) {
			var id = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (id != nMsgID) {
				throw new RENVIVIAException("RES_V140_EventPlayLevelStart.Load() - Invalid message identifier");
			}
		}

		nErrCode = Serializer.LoadInt(stream);
		nTxId = Serializer.LoadLong(stream);
		nPlayLevel = Serializer.LoadUShort(stream);
		nTurn = Serializer.LoadUInt(stream);
		nRuby = Serializer.LoadUInt(stream);
		buyGameItemCodeList.Clear();
		int cnt6 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i6 = 0; i6 < cnt6; i6++) {
			var o5 = Serializer.LoadUShort(stream);
			buyGameItemCodeList.Add(o5);
		}
		lstUserItem.Clear();
		int cnt8 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Entries are added in stream order; a repeated key makes Dictionary.Add throw and leaves
		// the map partly filled.
		for (int i8 = 0; i8 < cnt8; i8++) {
			var o6 = Serializer.LoadUShort(stream);
			var o7 = new USER_ITEM ();
			Serializer.LoadMessage(stream, o7);
			lstUserItem.Add(o6, o7);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}
