/*
 * Serializes the server's reply to a bonus-level start: an error code, transaction ID, level and
 * ruby count, then an item-code list, a keyed USER_ITEM map and two trailing uints. Here the list
 * comes before the map, the reverse of the play-result message, and GetLength, Save and Load all
 * follow this order. Each collection is prefixed by a big-endian Int32 count, and the message ID
 * header is present only while the sub-message flag is clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V120_PlayBonusLevelStart : IMessage {
	public RES_V120_PlayBonusLevelStart() {
		this.buyGameItemCodeList = new List<UInt16>();
		this.lstUserItem = new Dictionary<UInt16, USER_ITEM>();
		this.bSubMessageFlag = false;
	}
	public const int nMsgID = 56925562;
	public override int GetID() {
		return nMsgID;
	}
	public override int GetLength() {
		int nLength = 0;
		if (false == bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(this.nErrCode);
		nLength += Serializer.GetLongLength(this.nTxId);
		nLength += Serializer.GetUShortLength(this.nPlayBonusLevel);
		nLength += Serializer.GetUIntLength(this.nRuby);
        // Four bytes for the item-code count; for example, two codes add 4 plus two ushort
        // lengths.
        nLength += 4;/*csopvcs*/
           foreach (UInt16 nBuyGameItemCodeItem in buyGameItemCodeList) {
               nLength += Serializer.GetUShortLength(nBuyGameItemCodeItem);
           }
        // Four more bytes for the map's entry count, then per entry the ushort key plus the nested
        // USER_ITEM length from Serializer.
        nLength += 4;/*csopmcs*/
           foreach (KeyValuePair<UInt16, USER_ITEM> pair in lstUserItem) {
               nLength += Serializer.GetUShortLength(pair.Key);
               nLength += Serializer.GetMessageLength(pair.Value);
           }
		nLength += Serializer.GetUIntLength(this.nTurn);
		nLength += Serializer.GetUIntLength(this.nMaxCategory);
		return nLength;
	}
	public override void Save(BinaryWriter stream) {
		if (false == bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.nErrCode);
		Serializer.SaveLong(stream, this.nTxId);
		Serializer.SaveUShort(stream, this.nPlayBonusLevel);
		Serializer.SaveUInt(stream, this.nRuby);
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));/*ecec*/
           foreach (UInt16 nBuyGameItemCodeItem in buyGameItemCodeList) {
               Serializer.SaveUShort(stream, nBuyGameItemCodeItem);
           }
               // The map count is written after all item codes so that Load can read the list
               // first and then the map.
               stream.Write(IPAddress.HostToNetworkOrder(lstUserItem.Count));/*ecec*/
           foreach (KeyValuePair<UInt16, USER_ITEM> pair in lstUserItem) {
               Serializer.SaveUShort(stream, pair.Key);
               Serializer.SaveMessage(stream, pair.Value);
           }
		Serializer.SaveUInt(stream, this.nTurn);
		Serializer.SaveUInt(stream, this.nMaxCategory);
	}
	public override void Load(BinaryReader stream) {
		if (false == bSubMessageFlag) {
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != RES_V120_PlayBonusLevelStart.nMsgID) {
				throw new RENVIVIAException("RES_V120_PlayBonusLevelStart.Load() - Invalid message identifier");
			}
		}
		this.nErrCode = Serializer.LoadInt(stream);
		this.nTxId = Serializer.LoadLong(stream);
		this.nPlayBonusLevel = Serializer.LoadUShort(stream);
		this.nRuby = Serializer.LoadUInt(stream);
        buyGameItemCodeList.Clear();
        // Converted back from network order, and a zero or negative count leaves the list empty.
        int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());/*dcdc*/
        for (int i = 0; i<buyGameItemCodeListCount; i++) {
            UInt16 msg = Serializer.LoadUShort(stream);
            buyGameItemCodeList.Add(msg);
        }
        lstUserItem.Clear();
        // Entries are added with Dictionary.Add, so a key repeated in the stream throws instead of
        // overwriting the earlier entry.
        int lstUserItemCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());/*dcdc*/
        for (int i = 0; i < lstUserItemCount; i++) {
            UInt16 key = Serializer.LoadUShort(stream);
            USER_ITEM msg = new USER_ITEM();
            Serializer.LoadMessage(stream, msg);
            lstUserItem.Add(key, msg);
        }
		// These two uints follow the map, so any miscount in either collection shifts where they
		// are read from.
		this.nTurn = Serializer.LoadUInt(stream);
		this.nMaxCategory = Serializer.LoadUInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	private bool bSubMessageFlag;
	public int nErrCode;
	public Int64 nTxId;
	public UInt16 nPlayBonusLevel;
	public UInt32 nRuby;
    public List<UInt16>  buyGameItemCodeList;
    public Dictionary<UInt16, USER_ITEM>  lstUserItem;
	public UInt32 nTurn;
	public UInt32 nMaxCategory;
}
