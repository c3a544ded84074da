/*
 * Serializes a message with a user number, a play level and a list of item codes, preceded by a
 * big-endian Int32 identifier unless the sub-message flag is set. The list is written as a
 * big-endian Int32 count followed by each code, and Load clears the list and then rebuilds it in
 * the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V140_EventPlayLevelStart : IMessage {
	public const int nMsgID = 81206570;
	
	private bool bSubMessageFlag;

	public long nUserNo;
	public ushort nPlayLevel;
	public List<ushort> buyGameItemCodeList;

	public REQ_V140_EventPlayLevelStart () {
		buyGameItemCodeList = new List<ushort> ();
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

		length += Serializer.GetLongLength(nUserNo);
		length += Serializer.GetUShortLength(nPlayLevel);
		// The count prefix is always four bytes, so an empty list adds 4, and two codes add 4 plus
		// two ushort lengths.
		length += sizeof(Int32);
		foreach (var o in buyGameItemCodeList) {
			length += Serializer.GetUShortLength(o);
		}

		return length;
	}

	public override void Save (BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveUShort(stream, nPlayLevel);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (var o in buyGameItemCodeList) {
			Serializer.SaveUShort(stream, o);
		}
	}

	public override void Load (BinaryReader stream) {
		if (!bSubMessageFlag) {
			var id = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (id != nMsgID) {
				// Thrown when the first four bytes belong to another message type; nothing past
				// the identifier has been read at that point.
				throw new RENVIVIAException("REQ_V140_EventPlayLevelStart.Load() - Invalid message identifier");
			}
		}

		nUserNo = Serializer.LoadLong(stream);
		nPlayLevel = Serializer.LoadUShort(stream);
		buyGameItemCodeList.Clear();
		int cnt2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i2 = 0; i2 < cnt2; i2++) {
			var o1 = Serializer.LoadUShort(stream);
			buyGameItemCodeList.Add(o1);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}
