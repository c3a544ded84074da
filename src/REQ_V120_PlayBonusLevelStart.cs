/*
 * Serializes a request to start a bonus level: a user number, the level and a list of item codes.
 * Load reads in the order Save writes, and GetLength sums the same fields. The ID header is
 * counted, written and read only while the sub-message flag is clear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V120_PlayBonusLevelStart : IMessage {
	public REQ_V120_PlayBonusLevelStart() {
		this.buyGameItemCodeList = new List<UInt16>();
		this.bSubMessageFlag = false;
	}
	public const int nMsgID = 210920346;
	public override int GetID() {
		return nMsgID;
	}
	public override int GetLength() {
		int nLength = 0;
		if (false == bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(this.nUserNo);
		nLength += Serializer.GetUShortLength(this.nPlayBonusLevel);
		// Four bytes for the Int32 list count written in Save, so an empty list still costs these
		// four bytes.
		nLength += 4;/*csopvcs*/
           foreach (UInt16 nBuyGameItemCodeItem in buyGameItemCodeList) {
               nLength += Serializer.GetUShortLength(nBuyGameItemCodeItem);
           }
		return nLength;
	}
	public override void Save(BinaryWriter stream) {
		if (false == bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.nUserNo);
		Serializer.SaveUShort(stream, this.nPlayBonusLevel);
		// The count goes first so Load knows how many ushort codes to read, and it is converted to
		// big-endian like the message ID.
		stream.Write(IPAddress.HostToNetworkOrder(buyGameItemCodeList.Count));/*ecec*/
           foreach (UInt16 nBuyGameItemCodeItem in buyGameItemCodeList) {
               Serializer.SaveUShort(stream, nBuyGameItemCodeItem);
           }
	}
	public override void Load(BinaryReader stream) {
		if (false == bSubMessageFlag) {
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != REQ_V120_PlayBonusLevelStart.nMsgID) {
				throw new RENVIVIAException("REQ_V120_PlayBonusLevelStart.Load() - Invalid message identifier");
			}
		}
		this.nUserNo = Serializer.LoadLong(stream);
		this.nPlayBonusLevel = Serializer.LoadUShort(stream);
        // Cleared before reading so a reused instance holds only this stream's codes; a count of
        // zero or less reads nothing.
        buyGameItemCodeList.Clear();
        int buyGameItemCodeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());/*dcdc*/
        for (int i = 0; i<buyGameItemCodeListCount; i++) {
            UInt16 msg = Serializer.LoadUShort(stream);
            buyGameItemCodeList.Add(msg);
        }
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	private bool bSubMessageFlag;
	public Int64 nUserNo;
	public UInt16 nPlayBonusLevel;
    public List<UInt16>  buyGameItemCodeList;
}
