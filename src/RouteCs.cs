/*
 * Defines paired request and response message classes. Each class can measure, write and read its
 * own binary form as an IMessage. Save writes an optional four-byte big-endian identifier, then
 * the public fields in a fixed order. Load reads them back in that same order and throws
 * RENVIVIAException when the identifier does not match. GetLength, Save and Load must agree on
 * field order and on the sub-message flag, because that flag decides whether the identifier is
 * present at all.
 */
using System;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;
/// <summary>
/// Body is a long user number followed by an unsigned short. With the identifier, the layout is
/// nMsgID, nUserNo, nUnlockStage.
/// </summary>
public sealed class REQ_StageOpenEnableInfo : IMessage {

	/// <summary>
	/// Load compares the first int it reads against this value, and Save writes it before the body.
	/// </summary>
	public const int nMsgID = 230570922;

	/// <summary>
	/// When true, the identifier is left out of GetLength, Save and Load alike. It starts false, so
	/// a freshly built message carries its identifier.
	/// </summary>
	private bool bSubMessageFlag;

	public REQ_StageOpenEnableInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Sums the sizes Serializer reports for the same fields Save writes, so the total matches what
	/// Save will emit for the current flag.
	/// </summary>
	public override int GetLength() {
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(nUserNo);
		nLength += Serializer.GetUShortLength(nUnlockStage);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			// HostToNetworkOrder makes the int big-endian on little-endian hosts, so the four
			// identifier bytes go out most significant first.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveUShort(stream, nUnlockStage);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			// The four identifier bytes are consumed before the comparison, so after the exception
			// the stream sits past the header.
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID) {
				throw new RENVIVIAException("REQ_StageOpenEnableInfo.Load() - Invalid message identifier");
			}
		}
		// Fields are read in exactly the order Save wrote them. Reordering either side shifts
		// every later value.
		nUserNo = Serializer.LoadLong(stream);
		nUnlockStage = Serializer.LoadUShort(stream);
	}

	/// <summary>
	/// Set this before GetLength, Save or Load. Sender and receiver must use the same value, or the
	/// stream is off by the identifier's four bytes.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

	public long  nUserNo;
	public ushort  nUnlockStage;
}

/// <summary>
/// Body is an int-counted list of STAGE_OPEN_PRICEINFO entries followed by an unsigned short.
/// </summary>
public sealed class RES_StageOpenEnableInfo : IMessage {

	public const int nMsgID = 238455434;

	private bool bSubMessageFlag;

	public RES_StageOpenEnableInfo()
	{
		// The list is created here, so Save and GetLength work on a new instance and write only a
		// zero count.
		lstStageOpenPriceInfo = new System.Collections.Generic.List<STAGE_OPEN_PRICEINFO>();
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength() {
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// Four bytes for the list count, which Save writes as a raw big-endian int through
		// stream.Write rather than through Serializer.
		nLength += 4;
		foreach (IMessage oVal in lstStageOpenPriceInfo) {
			// Each entry adds what Serializer.GetMessageLength reports. For example, two entries
			// add their two lengths on top of the four count bytes.
			nLength += Serializer.GetMessageLength(oVal);
		}
		nLength += Serializer.GetUShortLength(nUnlockStage);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(lstStageOpenPriceInfo.Count));
		foreach (IMessage oVal in lstStageOpenPriceInfo) {
			Serializer.SaveMessage(stream, oVal);
		}
		Serializer.SaveUShort(stream, nUnlockStage);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID) {
				throw new RENVIVIAException("RES_StageOpenEnableInfo.Load() - Invalid message identifier");
			}
		}
		// Clearing first means loading into a reused instance replaces the old entries instead of
		// appending to them.
		lstStageOpenPriceInfo.Clear();

		// The count is read in network order to match the HostToNetworkOrder write in Save. A
		// count of zero or less reads no entries.
		int nLstMrChallengeUserConut = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nLstMrChallengeUserConut; i++) {
			// A new entry is built on each pass, so the list never holds the same object twice.
			STAGE_OPEN_PRICEINFO oVal = new STAGE_OPEN_PRICEINFO();
			Serializer.LoadMessage(stream, oVal);
			lstStageOpenPriceInfo.Add(oVal);
		}

		nUnlockStage = Serializer.LoadUShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

	public System.Collections.Generic.List<STAGE_OPEN_PRICEINFO>  lstStageOpenPriceInfo;
	public ushort  nUnlockStage;
}

/// <summary>
/// Body is a long user number, an unsigned short and a one-byte money type, in that order.
/// </summary>
public sealed class REQ_StageOpen : IMessage {

	public const int nMsgID = 178241530;

	private bool bSubMessageFlag;

	public REQ_StageOpen()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength() {
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(nUserNo);
		nLength += Serializer.GetUShortLength(nUnlockStage);
		nLength += Serializer.GetByteLength(nOpenMoneyType);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveUShort(stream, nUnlockStage);
		Serializer.SaveByte(stream, nOpenMoneyType);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID) {
				throw new RENVIVIAException("REQ_StageOpen.Load() - Invalid message identifier");
			}
		}
		nUserNo = Serializer.LoadLong(stream);
		nUnlockStage = Serializer.LoadUShort(stream);
		nOpenMoneyType = Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

	public long  nUserNo;
	public ushort  nUnlockStage;
	public byte  nOpenMoneyType;
}

/// <summary>
/// Body is an int error code, an unsigned short and a one-byte money type, in that order.
/// </summary>
public sealed class RES_StageOpen : IMessage {

	public const int nMsgID = 180515290;

	private bool bSubMessageFlag;

	public RES_StageOpen()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength() {
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(nErrCode);
		nLength += Serializer.GetUShortLength(nUnlockStage);
		nLength += Serializer.GetByteLength(nOpenMoneyType);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nErrCode);
		Serializer.SaveUShort(stream, nUnlockStage);
		Serializer.SaveByte(stream, nOpenMoneyType);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID) {
				throw new RENVIVIAException("RES_StageOpen.Load() - Invalid message identifier");
			}
		}
		nErrCode = Serializer.LoadInt(stream);
		// The value is read through LoadShort and cast to ushort. The unchecked cast keeps all 16
		// bits, so a short of -25536 becomes 40000.
		nUnlockStage = (ushort)Serializer.LoadShort(stream);
		nOpenMoneyType = Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

	public int  nErrCode;
	public ushort  nUnlockStage;
	public byte  nOpenMoneyType;
}

/// <summary>
/// Body is a short nPlayLevel, then a one-byte count, then that many CommonRewardType values each
/// coded as a short.
/// </summary>
public sealed class REQ_V1_PlayChargeHeartAndItem : IMessage {

	public const int nMsgID = 79691034;

	private bool bSubMessageFlag;

	public REQ_V1_PlayChargeHeartAndItem()
	{
		// The list is created here, so a new message saves a zero count with no codes after it.
		buyGameItemCodeList = new System.Collections.Generic.List<CommonRewardType >();
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength() {
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetShortLength(nPlayLevel);
		// One byte for the count, matching the SaveByte in Save. Each code then adds a short
		// length, so three codes give 1 plus three short lengths.
		nLength += 1;
		foreach (CommonRewardType oVal in buyGameItemCodeList) {
			nLength += Serializer.GetShortLength((short)oVal);
		}

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveShort(stream, nPlayLevel);
		// The count is cast to byte, so the prefix holds values from 0 to 255.
		Serializer.SaveByte(stream, (byte)buyGameItemCodeList.Count);
		foreach (CommonRewardType oVal in buyGameItemCodeList) {
			// Each enum value is sent as its numeric value narrowed to a short.
			Serializer.SaveShort(stream, (short)oVal);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID) {
				throw new RENVIVIAException("REQ_V1_PlayChargeHeartAndItem.Load() - Invalid message identifier");
			}
		}
		nPlayLevel = Serializer.LoadShort(stream);
		// Clearing before the read keeps entries from an earlier Load out of the result.
		buyGameItemCodeList.Clear();

		// The byte count is widened to int, so the loop runs between 0 and 255 times.
		int nLstBuyGameItemCodeListConut = Serializer.LoadByte(stream);
		for (int i = 0; i < nLstBuyGameItemCodeListConut; i++) {
			CommonRewardType  oVal;
			// Casting the short back gives the enum value with that number. A number with no named
			// member still becomes a CommonRewardType value.
			oVal = (CommonRewardType)Serializer.LoadShort(stream);
			buyGameItemCodeList.Add(oVal);;
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

	public short  nPlayLevel;
	public System.Collections.Generic.List<CommonRewardType >  buyGameItemCodeList;
}

/// <summary>
/// Body is two shorts, nPlayLevel then nHeart.
/// </summary>
public sealed class RES_V1_PlayChargeHeartAndItem : IMessage {

	public const int nMsgID = 66216122;

	private bool bSubMessageFlag;

	public RES_V1_PlayChargeHeartAndItem()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength() {
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetShortLength(nPlayLevel);
		nLength += Serializer.GetShortLength(nHeart);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveShort(stream, nPlayLevel);
		Serializer.SaveShort(stream, nHeart);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID) {
				throw new RENVIVIAException("RES_V1_PlayChargeHeartAndItem.Load() - Invalid message identifier");
			}
		}
		nPlayLevel = Serializer.LoadShort(stream);
		nHeart = Serializer.LoadShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

	public short  nPlayLevel;
	public short  nHeart;
}

/// <summary>
/// Body is a single unsigned short, nPlayLevel, so the whole message is the optional identifier
/// plus that one value.
/// </summary>
public sealed class REQ_PlayLevelMain : IMessage {

	public const int nMsgID = 241100922;

	private bool bSubMessageFlag;

	public REQ_PlayLevelMain()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength() {
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetUShortLength(nPlayLevel);

		return nLength;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Written through SaveUShort and read back through LoadUShort, so both sides use the same
		// 16-bit unsigned form.
		Serializer.SaveUShort(stream, nPlayLevel);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int nID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nID != nMsgID) {
				throw new RENVIVIAException("REQ_PlayLevelMain.Load() - Invalid message identifier");
			}
		}
		nPlayLevel = Serializer.LoadUShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}

	public ushort  nPlayLevel;
}
