/*
 * Serializes a message carrying an error code, a play level, a heart count, remaining seconds, a
 * map of items keyed by CommonRewardType and a list of GAMEGOODS. Fields are written in a fixed
 * order after an optional big-endian identifier, and each collection is preceded by a big-endian
 * Int32 count. Load and GetLength follow that same order. Nested USER_ITEM and GAMEGOODS values go
 * through Serializer's message calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V140_EventPlayLevelMain : IMessage {
	public const int nMsgID = 65207210;
	
	private bool bSubMessageFlag;

	public int nErrCode;
	public ushort nPlayLevel;
	public ushort nHeart;
	public ushort nRemainSec;
	public Dictionary<CommonRewardType, USER_ITEM> lstUserItem;
	public List<GAMEGOODS> lstInGameGoods;

	public RES_V140_EventPlayLevelMain () {
		lstUserItem = new Dictionary<CommonRewardType, USER_ITEM> ();
		lstInGameGoods = new List<GAMEGOODS> ();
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
		length += Serializer.GetUShortLength(nPlayLevel);
		length += Serializer.GetUShortLength(nHeart);
		length += Serializer.GetUShortLength(nRemainSec);
		length += sizeof(Int32);
		foreach (var o in lstUserItem) {
			// The enum key travels as a ushort, which matches the cast back to the enum in Load.
			length += Serializer.GetUShortLength((ushort)o.Key);
			length += Serializer.GetMessageLength(o.Value);
		}
		length += sizeof(Int32);
		// GAMEGOODS entries have no key, so only each nested message's length is added.
		foreach (var m in lstInGameGoods) {
			length += Serializer.GetMessageLength(m);
		}

		return length;
	}

	public override void Save (BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, nErrCode);
		Serializer.SaveUShort(stream, nPlayLevel);
		Serializer.SaveUShort(stream, nHeart);
		Serializer.SaveUShort(stream, nRemainSec);
		stream.Write(IPAddress.HostToNetworkOrder(lstUserItem.Count));
		foreach (var o in lstUserItem) {
			Serializer.SaveUShort(stream, (ushort)o.Key);
			Serializer.SaveMessage(stream, o.Value);
		}
		stream.Write(IPAddress.HostToNetworkOrder(lstInGameGoods.Count));
		foreach (var m in lstInGameGoods) {
			Serializer.SaveMessage(stream, m);
		}
	}

	public override void Load (BinaryReader stream) {
		if (!bSubMessageFlag) {
			var id = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (id != nMsgID) {
				throw new RENVIVIAException("RES_V140_EventPlayLevelMain.Load() - Invalid message identifier");
			}
		}

		nErrCode = Serializer.LoadInt(stream);
		nPlayLevel = Serializer.LoadUShort(stream);
		nHeart = Serializer.LoadUShort(stream);
		nRemainSec = Serializer.LoadUShort(stream);
		lstUserItem.Clear();
		int cnt2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i2 = 0; i2 < cnt2; i2++) {
			// The ushort read here is cast back to CommonRewardType; a value with no named member
			// is still accepted as the key.
			var o1 = (CommonRewardType)Serializer.LoadUShort(stream);
			var o2 = new USER_ITEM ();
			Serializer.LoadMessage(stream, o2);
			lstUserItem.Add(o1, o2);
		}
		// Each collection is cleared before it is refilled, so a reused instance holds only what
		// this stream carried.
		lstInGameGoods.Clear();
		int cnt4 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i4 = 0; i4 < cnt4; i4++) {
			// A fresh instance per entry keeps the list elements from sharing state.
			var m3 = new GAMEGOODS ();
			Serializer.LoadMessage(stream, m3);
			lstInGameGoods.Add(m3);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}
