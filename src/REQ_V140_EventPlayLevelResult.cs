/*
 * Serializes a message with user and transaction numbers, two UTF-8 strings, a level, a completion
 * flag, a medal, a score, a keyed item map, a list of item codes and a final flag. Save writes the
 * optional big-endian identifier, then each field in declaration order, and puts a big-endian
 * Int32 count before each collection. Load reads everything back in the same order, and GetLength
 * sums the same parts, so adding or reordering a field needs the same change in all three methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V140_EventPlayLevelResult : IMessage {
	public const int nMsgID = 138366170;
	
	private bool bSubMessageFlag;

	public long nUserNo;
	public long nTxId;
	public string displayName;
	public string pictureUrl;
	public ushort nPlayLevel;
	public bool isComplete;
	public byte nMedal;
	public uint nScore;
	public Dictionary<ushort, USER_ITEM> lstUserItem;
	public List<ushort> buyGameItemCodeList;
	public bool isChargeHeartAndItem;

	/// <summary>
	/// The collections are created here so that Save and GetLength can enumerate them without null
	/// checks; Load reuses them rather than replacing them.
	/// </summary>
	public REQ_V140_EventPlayLevelResult () {
		lstUserItem = new Dictionary<ushort, USER_ITEM> ();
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
		length += Serializer.GetLongLength(nTxId);
		length += Serializer.GetStringLength(displayName, "utf-8");
		length += Serializer.GetStringLength(pictureUrl, "utf-8");
		length += Serializer.GetUShortLength(nPlayLevel);
		length += Serializer.GetBooleanLength(isComplete);
		length += Serializer.GetByteLength(nMedal);
		length += Serializer.GetUIntLength(nScore);
		// Four bytes for the entry count that Save writes, counted even when the map is empty;
		// each entry then adds its key length and its nested message length.
		length += sizeof(Int32);
		foreach (var o in lstUserItem) {
			length += Serializer.GetUShortLength(o.Key);
			length += Serializer.GetMessageLength(o.Value);
		}
		length += sizeof(Int32);
		foreach (var o in buyGameItemCodeList) {
			length += Serializer.GetUShortLength(o);
		}
		length += Serializer.GetBooleanLength(isChargeHeartAndItem);

		return length;
	}

	public override void Save (BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveLong(stream, nTxId);
		Serializer.SaveString(stream, displayName, "utf-8");
		Serializer.SaveString(stream, pictureUrl, "utf-8");
		Serializer.SaveUShort(stream, nPlayLevel);
		Serializer.SaveBoolean(stream, isComplete);
		Serializer.SaveByte(stream, nMedal);
		Serializer.SaveUInt(stream, nScore);
		// The count goes first so that Load knows how many key/message pairs follow; it is
		// converted to big-endian like the identifier.
		stream.Write(IPAddress.HostToNetworkOrder(lstUserItem.Count));
		foreach (var o in lstUserItem) {
			Serializer.SaveUShort(stream, o.Key);
			Serializer.SaveMessage(stream, o.Value);
		}
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));
		foreach (var o in buyGameItemCodeList) {
			Serializer.SaveUShort(stream, o);
		}
		Serializer.SaveBoolean(stream, isChargeHeartAndItem);
	}

	public override void Load (BinaryReader stream) {
		if (!bSubMessageFlag) {
			var id = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (id != nMsgID) {
				throw new RENVIVIAException("REQ_V140_EventPlayLevelResult.Load() - Invalid message identifier");
			}
		}

		nUserNo = Serializer.LoadLong(stream);
		nTxId = Serializer.LoadLong(stream);
		displayName = Serializer.LoadString(stream, "utf-8");
		pictureUrl = Serializer.LoadString(stream, "utf-8");
		nPlayLevel = Serializer.LoadUShort(stream);
		isComplete = Serializer.LoadBoolean(stream);
		nMedal = Serializer.LoadByte(stream);
		nScore = Serializer.LoadUInt(stream);
		// Cleared before reading so that calling Load again on the same instance does not mix in
		// earlier entries.
		lstUserItem.Clear();
		// A zero or negative count leaves the map empty, because the loop body never runs.
		int cnt10 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i10 = 0; i10 < cnt10; i10++) {
			var o8 = Serializer.LoadUShort(stream);
			var o9 = new USER_ITEM ();
			Serializer.LoadMessage(stream, o9);
			// Dictionary.Add throws if the stream holds the same key twice.
			lstUserItem.Add(o8, o9);
		}
		buyGameItemCodeList.Clear();
		int cnt12 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i12 = 0; i12 < cnt12; i12++) {
			var o10 = Serializer.LoadUShort(stream);
			buyGameItemCodeList.Add(o10);
		}
		// Read last, matching its position at the end of Save.
		isChargeHeartAndItem = Serializer.LoadBoolean(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}
