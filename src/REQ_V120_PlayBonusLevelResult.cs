/*
 * Serializes the outcome of a bonus-level play: fixed scalar fields, then a keyed map of USER_ITEM
 * entries, then a list of item codes, then a final flag. GetLength, Save and Load walk the fields
 * in the same order, and the wire layout only stays readable if all three keep that order. Each
 * collection is preceded by a big-endian four-byte count, and the ID header appears only when the
 * sub-message flag is clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V120_PlayBonusLevelResult : IMessage {
	public REQ_V120_PlayBonusLevelResult() {
		this.lstUserItem = new Dictionary<UInt16, USER_ITEM>();
		this.buyGameItemCodeList = new List<UInt16>();
		this.bSubMessageFlag = false;
	}
	public const int nMsgID = 233871130;
	public override int GetID() {
		return nMsgID;
	}
	public override int GetLength() {
		int nLength = 0;
		if (false == bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(this.nUserNo);
		nLength += Serializer.GetLongLength(this.nTxId);
		nLength += Serializer.GetUShortLength(this.nPlayStage);
		nLength += Serializer.GetUShortLength(this.nPlayBonusLevel);
         nLength += Serializer.GetBooleanLength(this.isComplete);
		nLength += Serializer.GetUIntLength(this.nScore);
		nLength += Serializer.GetByteLength(this.nMedal);
        // The literal 4 accounts for the Int32 entry count that Save writes before the map, and
        // each entry then adds its key length and its nested message length.
        nLength += 4;/*csopmcs*/
           foreach (KeyValuePair<UInt16, USER_ITEM> pair in lstUserItem) {
               nLength += Serializer.GetUShortLength(pair.Key);
               nLength += Serializer.GetMessageLength(pair.Value);
           }
        // The same four-byte count, here for the item-code list; for example, three codes add 4
        // plus three ushort lengths.
        nLength += 4;/*csopvcs*/
           foreach (UInt16 nBuyGameItemCodeItem in buyGameItemCodeList) {
               nLength += Serializer.GetUShortLength(nBuyGameItemCodeItem);
           }
           nLength += Serializer.GetBooleanLength(this.isChargeHeartAndItem);
		return nLength;
	}
	public override void Save(BinaryWriter stream) {
		if (false == bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.nUserNo);
		Serializer.SaveLong(stream, this.nTxId);
		Serializer.SaveUShort(stream, this.nPlayStage);
		Serializer.SaveUShort(stream, this.nPlayBonusLevel);
        Serializer.SaveBoolean(stream, this.isComplete);
		Serializer.SaveUInt(stream, this.nScore);
		Serializer.SaveByte(stream, this.nMedal);
		// The count is written as a raw big-endian Int32 through the writer rather than through
		// Serializer, and Load reads it back the same way with ReadInt32.
		stream.Write(IPAddress.HostToNetworkOrder(lstUserItem.Count));/*ecec*/
           foreach (KeyValuePair<UInt16, USER_ITEM> pair in lstUserItem) {
               Serializer.SaveUShort(stream, pair.Key);
               Serializer.SaveMessage(stream, pair.Value);
           }
        stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));/*ecec*/
           foreach (UInt16 nBuyGameItemCodeItem in buyGameItemCodeList) {
               Serializer.SaveUShort(stream, nBuyGameItemCodeItem);
           }
           Serializer.SaveBoolean(stream, this.isChargeHeartAndItem);
	}
	public override void Load(BinaryReader stream) {
		if (false == bSubMessageFlag) {
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != REQ_V120_PlayBonusLevelResult.nMsgID) {
				throw new RENVIVIAException("REQ_V120_PlayBonusLevelResult.Load() - Invalid message identifier");
			}
		}
		this.nUserNo = Serializer.LoadLong(stream);
		this.nTxId = Serializer.LoadLong(stream);
		this.nPlayStage = Serializer.LoadUShort(stream);
		this.nPlayBonusLevel = Serializer.LoadUShort(stream);
         this.isComplete = Serializer.LoadBoolean(stream);
		this.nScore = Serializer.LoadUInt(stream);
		this.nMedal = Serializer.LoadByte(stream);
        // Clearing first keeps entries from an earlier Load of the same instance from mixing with
        // the new ones.
        lstUserItem.Clear();
        // A zero or negative count leaves the map empty, and a repeated key makes Dictionary.Add
        // throw.
        int lstUserItemCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());/*dcdc*/
        for (int i = 0; i < lstUserItemCount; i++) {
            UInt16 key = Serializer.LoadUShort(stream);
            // A fresh USER_ITEM is created for each entry, so each key owns its own object.
            USER_ITEM msg = new USER_ITEM();
            Serializer.LoadMessage(stream, msg);
            lstUserItem.Add(key, msg);
        }
        buyGameItemCodeList.Clear();
        int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());/*dcdc*/
        for (int i = 0; i<buyGameItemCodeListCount; i++) {
            UInt16 msg = Serializer.LoadUShort(stream);
            buyGameItemCodeList.Add(msg);
        }
           // Read last, matching its position after the item-code list in Save.
           this.isChargeHeartAndItem = Serializer.LoadBoolean(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	private bool bSubMessageFlag;
	public Int64 nUserNo;
	public Int64 nTxId;
	public UInt16 nPlayStage;
	public UInt16 nPlayBonusLevel;
	public Boolean isComplete;
	public UInt32 nScore;
	public Byte nMedal;
    public Dictionary<UInt16, USER_ITEM>  lstUserItem;
    public List<UInt16>  buyGameItemCodeList;
	public Boolean isChargeHeartAndItem;
}
