/// <summary>
/// Request and response message classes that turn their public fields into bytes and back for
/// network exchange. Each class has a fixed message ID. GetLength, Save and Load walk the same
/// fields in the same order: GetLength sizes the bytes, Save writes them and Load reads them back.
/// A 4-byte ID header goes first unless the sub-message flag is set, and a top-level Load throws
/// RENVIVIAException when that header does not match. Every method, and each constructor, first
/// checks a static XLua DelegateBridge; when it is set, the call is handed to it and the C# body
/// below is skipped.
/// </summary>
public sealed class REQ_GetMapRewardInfo : RENVIVIA.IMessage {

	/// <summary>
	/// Save writes this value as the 4-byte big-endian header, and Load compares the header against
	/// it. A reader expecting a different value rejects the whole message.
	/// </summary>
	public const int nMsgID = 10751;

	/// <summary>
	/// When true, GetLength, Save and Load all skip the ID header, so the fields start right at the
	/// stream position. Writer and reader must agree on this flag, or every following field is read
	/// four bytes off.
	/// </summary>
	private bool bSubMessageFlag;

	public long nUserNo;

	public short nPlayLevel;

	/// <summary>
	/// One static hook per method. While a hook is null the C# body runs; once set, the hook
	/// replaces that body entirely, including the flag test and the ID check.
	/// </summary>
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;

	/// <summary>
	/// The flag is cleared before the constructor hook runs, so the hook sees a top-level message
	/// and can still change the flag.
	/// </summary>
	public REQ_GetMapRewardInfo() {
		bSubMessageFlag = false;
		XLua.DelegateBridge dele = _c__Hotfix0_ctor;
		if (dele != null) {
			dele.__Gen_Delegate_Imp7(this);
		}
	}

	/// <summary>
	/// A set hook's return value wins here, so the reported ID can differ from the nMsgID that Save
	/// writes and Load checks, because those two use the constant directly.
	/// </summary>
	public override int GetID() {
		XLua.DelegateBridge dele = __Hotfix0_GetID;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		return nMsgID;
	}

	/// <summary>
	/// Sums the sizes of exactly what Save writes: the optional header, then nUserNo, then
	/// nPlayLevel. Any field added to Save or Load has to be added here in the same position.
	/// </summary>
	public override int GetLength() {
		XLua.DelegateBridge dele = __Hotfix0_GetLength;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		int nLen = 0;
		if (!bSubMessageFlag) {
			nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		nLen += RENVIVIA.Translator.Serializer.GetShortLength(nPlayLevel);
		return nLen;
	}

	/// <summary>
	/// Wire order is nUserNo then nPlayLevel, and Load reads them back in that order.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		XLua.DelegateBridge dele = __Hotfix0_Save;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			// The header goes straight to the BinaryWriter after conversion to network byte order,
			// so it is big-endian on any host. The other fields go through the Serializer helpers
			// instead.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveShort(stream, nPlayLevel);
	}

	public override void Load(System.IO.BinaryReader stream) {
		XLua.DelegateBridge dele = __Hotfix0_Load;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			// Reading the header consumes four bytes even when it is wrong. The throw then happens
			// before any field is assigned, so the previous field values stay in place.
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIA.RENVIVIAException("REQ_GetMapRewardInfo.Load() - Invalid message identifier");
			}
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		nPlayLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);
	}

	/// <summary>
	/// Each of GetLength, Save and Load reads the flag at call time, so set it before calling them
	/// and keep it unchanged between sizing and writing.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		XLua.DelegateBridge dele = __Hotfix0_SetSubMessageFlag;
		if (dele != null) {
			dele.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	/// <summary>
	/// With a hook set, the reported value can differ from the private field that Save, Load and
	/// GetLength actually test.
	/// </summary>
	public override bool GetSubMessageFlag() {
		XLua.DelegateBridge dele = __Hotfix0_GetSubMessageFlag;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp6(this);
		}
		return bSubMessageFlag;
	}

}

/// <summary>
/// Response holding a level, three keyed reward collections, a byte list in chapterRewardGot and
/// three scalars. Each keyed collection is kept as a pair of parallel lists, and each list on the
/// wire is prefixed by a one-byte count.
/// </summary>
public sealed class RES_GetMapRewardInfo : RENVIVIA.IMessage {

	public const int nMsgID = 10752;

	private bool bSubMessageFlag;

	public short level;

	/// <summary>
	/// chapterRewardInfoKeys[i] is the key for chapterRewardInfo[i]. The count comes from the value
	/// list, so the keys list needs at least that many entries, or GetLength and Save throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public System.Collections.Generic.List<byte> chapterRewardInfoKeys;

	public System.Collections.Generic.List<Reward> chapterRewardInfo;

	public System.Collections.Generic.List<byte> bonusLevelFirstPassRewardInfoKeys;

	/// <summary>
	/// Each key maps to a whole list of Reward, and on the wire each inner list carries its own
	/// one-byte count before its rewards.
	/// </summary>
	public System.Collections.Generic.List<System.Collections.Generic.List<Reward>> bonusLevelFirstPassRewardInfo;

	/// <summary>
	/// Parallel to bonusLevelDailyPassRewardInfo, indexed the same way as the first-pass keys are.
	/// </summary>
	public System.Collections.Generic.List<byte> bonusLevelDailyPassRewardInfoKeys;

	public System.Collections.Generic.List<System.Collections.Generic.List<Reward>> bonusLevelDailyPassRewardInfo;

	public byte bonusLevelDailyRewardTimes;

	/// <summary>
	/// A plain byte list with its own count prefix and no companion keys list.
	/// </summary>
	public System.Collections.Generic.List<byte> chapterRewardGot;

	public bool bonusLevelIsFirstPass;

	public byte bonusLevelDailyPassTimes;

	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;

	public RES_GetMapRewardInfo() {
		bSubMessageFlag = false;
		XLua.DelegateBridge dele = _c__Hotfix0_ctor;
		if (dele != null) {
			dele.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID() {
		XLua.DelegateBridge dele = __Hotfix0_GetID;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		return nMsgID;
	}

	/// <summary>
	/// Must match Save byte for byte. Each bare nLen++ stands for a one-byte list count that Save
	/// writes with SaveByte. With every list empty, the result is the optional header, plus level,
	/// four count bytes, bonusLevelDailyRewardTimes, bonusLevelIsFirstPass and
	/// bonusLevelDailyPassTimes.
	/// </summary>
	public override int GetLength() {
		XLua.DelegateBridge dele = __Hotfix0_GetLength;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		int nLen = 0;
		if (!bSubMessageFlag) {
			nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += RENVIVIA.Translator.Serializer.GetShortLength(level);
		nLen++;
		// Every list field must be non-null here. On a newly constructed instance the lists stay
		// null until they are assigned or Load runs, so GetLength and Save throw
		// NullReferenceException on it.
		int nChapterRewardInfoListCount = chapterRewardInfo.Count;
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			nLen += RENVIVIA.Translator.Serializer.GetByteLength(chapterRewardInfoKeys[nChapterRewardInfoListIndex]);
			nLen += chapterRewardInfo[nChapterRewardInfoListIndex].GetLength();
		}
		nLen++;
		nChapterRewardInfoListCount = bonusLevelFirstPassRewardInfo.Count;
		// The loop variable keeps its chapter name but walks the first-pass groups. Each group
		// adds one key byte, one count byte and the size of each Reward.
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			nLen += RENVIVIA.Translator.Serializer.GetByteLength(bonusLevelFirstPassRewardInfoKeys[nChapterRewardInfoListIndex]);
			int nRewardsCount = bonusLevelFirstPassRewardInfo[nChapterRewardInfoListIndex].Count;
			// The inner count is cast to byte exactly as Save does before writing it, so the size
			// matches what is actually written.
			nLen += RENVIVIA.Translator.Serializer.GetByteLength((byte)nRewardsCount);
			for (int nRewardsIndex = 0; nRewardsIndex < nRewardsCount; nRewardsIndex++) {
				nLen += bonusLevelFirstPassRewardInfo[nChapterRewardInfoListIndex][nRewardsIndex].GetLength();
			}
		}
		nLen++;
		nChapterRewardInfoListCount = bonusLevelDailyPassRewardInfo.Count;
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			nLen += RENVIVIA.Translator.Serializer.GetByteLength(bonusLevelDailyPassRewardInfoKeys[nChapterRewardInfoListIndex]);
			int nRewardsCount = bonusLevelDailyPassRewardInfo[nChapterRewardInfoListIndex].Count;
			nLen += RENVIVIA.Translator.Serializer.GetByteLength((byte)nRewardsCount);
			for (int nRewardsIndex = 0; nRewardsIndex < nRewardsCount; nRewardsIndex++) {
				nLen += bonusLevelDailyPassRewardInfo[nChapterRewardInfoListIndex][nRewardsIndex].GetLength();
			}
		}
		nLen += RENVIVIA.Translator.Serializer.GetByteLength(bonusLevelDailyRewardTimes);
		// Count byte for chapterRewardGot, which is written after bonusLevelDailyRewardTimes, not
		// before it.
		nLen++;
		nChapterRewardInfoListCount = chapterRewardGot.Count;
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			nLen += RENVIVIA.Translator.Serializer.GetByteLength(chapterRewardGot[nChapterRewardInfoListIndex]);
		}
		nLen += RENVIVIA.Translator.Serializer.GetBooleanLength(bonusLevelIsFirstPass);
		nLen += RENVIVIA.Translator.Serializer.GetByteLength(bonusLevelDailyPassTimes);
		return nLen;
	}

	/// <summary>
	/// Write order: level, chapter rewards, first-pass groups, daily-pass groups, daily reward
	/// times, chapterRewardGot, first-pass flag, daily pass times. Load reads in exactly this
	/// order, so a new field has to go in the same place in all three methods.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream) {
		XLua.DelegateBridge dele = __Hotfix0_Save;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveShort(stream, level);
		int nChapterRewardInfoListCount = chapterRewardInfo.Count;
		// Counts are written as one byte, so Load can read back only 0 to 255 entries per list.
		// Callers must keep each list, and each inner list, within that range.
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)nChapterRewardInfoListCount);
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			RENVIVIA.Translator.Serializer.SaveByte(stream, chapterRewardInfoKeys[nChapterRewardInfoListIndex]);
			RENVIVIA.Translator.Serializer.SaveMessage(stream, chapterRewardInfo[nChapterRewardInfoListIndex]);
		}
		nChapterRewardInfoListCount = bonusLevelFirstPassRewardInfo.Count;
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)nChapterRewardInfoListCount);
		// Example: keys [3, 7] with inner lists of 2 and 0 rewards write the bytes 2, 3, 2,
		// reward, reward, 7, 0. The outer count comes first, then each key is followed by its own
		// count and rewards.
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			RENVIVIA.Translator.Serializer.SaveByte(stream, bonusLevelFirstPassRewardInfoKeys[nChapterRewardInfoListIndex]);
			int nRewardsCount = bonusLevelFirstPassRewardInfo[nChapterRewardInfoListIndex].Count;
			RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)nRewardsCount);
			for (int nRewardsIndex = 0; nRewardsIndex < nRewardsCount; nRewardsIndex++) {
				RENVIVIA.Translator.Serializer.SaveMessage(stream, bonusLevelFirstPassRewardInfo[nChapterRewardInfoListIndex][nRewardsIndex]);
			}
		}
		nChapterRewardInfoListCount = bonusLevelDailyPassRewardInfo.Count;
		// Daily-pass groups use the same key, count and rewards layout as the first-pass groups
		// above.
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)nChapterRewardInfoListCount);
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			RENVIVIA.Translator.Serializer.SaveByte(stream, bonusLevelDailyPassRewardInfoKeys[nChapterRewardInfoListIndex]);
			int nRewardsCount = bonusLevelDailyPassRewardInfo[nChapterRewardInfoListIndex].Count;
			RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)nRewardsCount);
			for (int nRewardsIndex = 0; nRewardsIndex < nRewardsCount; nRewardsIndex++) {
				RENVIVIA.Translator.Serializer.SaveMessage(stream, bonusLevelDailyPassRewardInfo[nChapterRewardInfoListIndex][nRewardsIndex]);
			}
		}
		RENVIVIA.Translator.Serializer.SaveByte(stream, bonusLevelDailyRewardTimes);
		nChapterRewardInfoListCount = chapterRewardGot.Count;
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)nChapterRewardInfoListCount);
		for (int nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			RENVIVIA.Translator.Serializer.SaveByte(stream, chapterRewardGot[nChapterRewardInfoListIndex]);
		}
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, bonusLevelIsFirstPass);
		RENVIVIA.Translator.Serializer.SaveByte(stream, bonusLevelDailyPassTimes);
	}

	/// <summary>
	/// Load allocates a new list for every collection, replacing whatever the fields held. Lists
	/// handed out earlier by reference do not see the loaded data.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream) {
		int nChapterRewardInfoListCount;
		int nChapterRewardInfoListIndex;
		XLua.DelegateBridge dele = __Hotfix0_Load;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		// Unlike the ID check, the nested reads below have no guard of their own. A stream that
		// ends early surfaces as whatever exception the reader or the Serializer raises, and the
		// object is left partly filled.
		if (!bSubMessageFlag) {
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIA.RENVIVIAException("RES_GetMapRewardInfo.Load() - Invalid message identifier");
			}
		}
		level = RENVIVIA.Translator.Serializer.LoadShort(stream);
		chapterRewardInfoKeys = new System.Collections.Generic.List<byte>();
		chapterRewardInfo = new System.Collections.Generic.List<Reward>();
		// LoadByte yields a byte widened to int, so every count here is between 0 and 255. A count
		// of 0 leaves the list empty but still allocated.
		nChapterRewardInfoListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		for (nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			chapterRewardInfoKeys.Add(RENVIVIA.Translator.Serializer.LoadByte(stream));
			// A new Reward is made for each entry; reusing one instance would make every list
			// entry alias the last reward loaded.
			Reward nReward = new Reward();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, nReward);
			chapterRewardInfo.Add(nReward);
		}
		bonusLevelFirstPassRewardInfoKeys = new System.Collections.Generic.List<byte>();
		bonusLevelFirstPassRewardInfo = new System.Collections.Generic.List<System.Collections.Generic.List<Reward>>();
		nChapterRewardInfoListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		for (nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			bonusLevelFirstPassRewardInfoKeys.Add(RENVIVIA.Translator.Serializer.LoadByte(stream));
			System.Collections.Generic.List<Reward> nRewards = new System.Collections.Generic.List<Reward>();
			// Each group's own count is read right after its key and before its rewards, matching
			// the layout Save writes.
			int nRewardsCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
			for (int nRewardsIndex = 0; nRewardsIndex < nRewardsCount; nRewardsIndex++) {
				Reward nReward = new Reward();
				RENVIVIA.Translator.Serializer.LoadMessage(stream, nReward);
				nRewards.Add(nReward);
			}
			bonusLevelFirstPassRewardInfo.Add(nRewards);
		}
		bonusLevelDailyPassRewardInfoKeys = new System.Collections.Generic.List<byte>();
		bonusLevelDailyPassRewardInfo = new System.Collections.Generic.List<System.Collections.Generic.List<Reward>>();
		nChapterRewardInfoListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		for (nChapterRewardInfoListIndex = 0; nChapterRewardInfoListIndex < nChapterRewardInfoListCount; nChapterRewardInfoListIndex++) {
			bonusLevelDailyPassRewardInfoKeys.Add(RENVIVIA.Translator.Serializer.LoadByte(stream));
			System.Collections.Generic.List<Reward> nRewards = new System.Collections.Generic.List<Reward>();
			int nRewardsCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
			for (int nRewardsIndex = 0; nRewardsIndex < nRewardsCount; nRewardsIndex++) {
				Reward nReward = new Reward();
				RENVIVIA.Translator.Serializer.LoadMessage(stream, nReward);
				nRewards.Add(nReward);
			}
			bonusLevelDailyPassRewardInfo.Add(nRewards);
		}
		// bonusLevelDailyRewardTimes sits between the daily-pass groups and chapterRewardGot on
		// the wire, not with the scalars at the end.
		bonusLevelDailyRewardTimes = RENVIVIA.Translator.Serializer.LoadByte(stream);
		chapterRewardGot = new System.Collections.Generic.List<byte>();
		nChapterRewardInfoListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		// Reads count-many bytes into chapterRewardGot. The loop variable name is just a reused
		// counter here.
		for (int nRewardsIndex = 0; nRewardsIndex < nChapterRewardInfoListCount; nRewardsIndex++) {
			chapterRewardGot.Add(RENVIVIA.Translator.Serializer.LoadByte(stream));
		}
		// The two closing scalars come after every list, so any misread list count above shifts
		// these as well.
		bonusLevelIsFirstPass = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		bonusLevelDailyPassTimes = RENVIVIA.Translator.Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		XLua.DelegateBridge dele = __Hotfix0_SetSubMessageFlag;
		if (dele != null) {
			dele.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		XLua.DelegateBridge dele = __Hotfix0_GetSubMessageFlag;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp6(this);
		}
		return bSubMessageFlag;
	}

}

/// <summary>
/// Request with the same framing as the REQ_GetMapRewardInfo request, plus a one-byte medal after
/// nPlayLevel.
/// </summary>
public sealed class REQ_ReceiveMapRewardMedalReward : RENVIVIA.IMessage {

	public const int nMsgID = 10761;

	private bool bSubMessageFlag;

	public long nUserNo;

	public short nPlayLevel;

	public byte medal;

	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;

	public REQ_ReceiveMapRewardMedalReward() {
		bSubMessageFlag = false;
		XLua.DelegateBridge dele = _c__Hotfix0_ctor;
		if (dele != null) {
			dele.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID() {
		XLua.DelegateBridge dele = __Hotfix0_GetID;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		return nMsgID;
	}

	public override int GetLength() {
		XLua.DelegateBridge dele = __Hotfix0_GetLength;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		int nLen = 0;
		if (!bSubMessageFlag) {
			nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		nLen += RENVIVIA.Translator.Serializer.GetShortLength(nPlayLevel);
		// medal adds its byte size last, in step with Save and Load, which also handle it last.
		nLen += RENVIVIA.Translator.Serializer.GetByteLength(medal);
		return nLen;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		XLua.DelegateBridge dele = __Hotfix0_Save;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveShort(stream, nPlayLevel);
		RENVIVIA.Translator.Serializer.SaveByte(stream, medal);
	}

	public override void Load(System.IO.BinaryReader stream) {
		XLua.DelegateBridge dele = __Hotfix0_Load;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIA.RENVIVIAException("REQ_ReceiveMapRewardMedalReward.Load() - Invalid message identifier");
			}
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		nPlayLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);
		medal = RENVIVIA.Translator.Serializer.LoadByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		XLua.DelegateBridge dele = __Hotfix0_SetSubMessageFlag;
		if (dele != null) {
			dele.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		XLua.DelegateBridge dele = __Hotfix0_GetSubMessageFlag;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp6(this);
		}
		return bSubMessageFlag;
	}

}

/// <summary>
/// Response with an error code first. Save always writes nPlayLevel and medal after the code, but
/// Load reads them only on success.
/// </summary>
public sealed class RES_ReceiveMapRewardMedalReward : RENVIVIA.IMessage {

	public const int nMsgID = 10762;

	private bool bSubMessageFlag;

	/// <summary>
	/// Zero is the only value for which Load goes on to read nPlayLevel and medal.
	/// </summary>
	public int nErrCode;

	public short nPlayLevel;

	public byte medal;

	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;

	public RES_ReceiveMapRewardMedalReward() {
		bSubMessageFlag = false;
		XLua.DelegateBridge dele = _c__Hotfix0_ctor;
		if (dele != null) {
			dele.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID() {
		XLua.DelegateBridge dele = __Hotfix0_GetID;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		return nMsgID;
	}

	public override int GetLength() {
		XLua.DelegateBridge dele = __Hotfix0_GetLength;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		int nLen = 0;
		if (!bSubMessageFlag) {
			nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Counts all three fields whatever nErrCode holds, matching Save, which writes them
		// unconditionally.
		nLen += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
		nLen += RENVIVIA.Translator.Serializer.GetShortLength(nPlayLevel);
		nLen += RENVIVIA.Translator.Serializer.GetByteLength(medal);
		return nLen;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		XLua.DelegateBridge dele = __Hotfix0_Save;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Written even when nErrCode is nonzero, so a failed response still carries the two
		// trailing fields on the wire.
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
		RENVIVIA.Translator.Serializer.SaveShort(stream, nPlayLevel);
		RENVIVIA.Translator.Serializer.SaveByte(stream, medal);
	}

	public override void Load(System.IO.BinaryReader stream) {
		XLua.DelegateBridge dele = __Hotfix0_Load;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIA.RENVIVIAException("RES_ReceiveMapRewardMedalReward.Load() - Invalid message identifier");
			}
		}
		nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		// On a nonzero code, Load stops right after the code. nPlayLevel and medal keep their
		// earlier values, and their bytes stay unread in the stream. Example: code 0 reads an int,
		// a short and a byte; code 5 reads only the int.
		if (nErrCode == 0) {
			nPlayLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);
			medal = RENVIVIA.Translator.Serializer.LoadByte(stream);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		XLua.DelegateBridge dele = __Hotfix0_SetSubMessageFlag;
		if (dele != null) {
			dele.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		XLua.DelegateBridge dele = __Hotfix0_GetSubMessageFlag;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp6(this);
		}
		return bSubMessageFlag;
	}

}

/// <summary>
/// Request sending a user number and an unsigned stage number, with the same header handling as the
/// other requests.
/// </summary>
public sealed class REQ_GetStageOpenFriendHelpTimes : RENVIVIA.IMessage {

	public const int nMsgID = 10771;

	private bool bSubMessageFlag;

	public long nUserNo;

	/// <summary>
	/// Unsigned 16-bit and handled with the UShort helpers, so the response must read it as ushort
	/// too, or values above 32767 come back negative.
	/// </summary>
	public ushort nUnlockStage;

	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;

	public REQ_GetStageOpenFriendHelpTimes() {
		bSubMessageFlag = false;
		XLua.DelegateBridge dele = _c__Hotfix0_ctor;
		if (dele != null) {
			dele.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID() {
		XLua.DelegateBridge dele = __Hotfix0_GetID;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		return nMsgID;
	}

	public override int GetLength() {
		XLua.DelegateBridge dele = __Hotfix0_GetLength;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		int nLen = 0;
		if (!bSubMessageFlag) {
			nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		// Uses the unsigned size helper, in step with SaveUShort and LoadUShort below.
		nLen += RENVIVIA.Translator.Serializer.GetUShortLength(nUnlockStage);
		return nLen;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		XLua.DelegateBridge dele = __Hotfix0_Save;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveUShort(stream, nUnlockStage);
	}

	public override void Load(System.IO.BinaryReader stream) {
		XLua.DelegateBridge dele = __Hotfix0_Load;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIA.RENVIVIAException("REQ_GetStageOpenFriendHelpTimes.Load() - Invalid message identifier");
			}
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		nUnlockStage = RENVIVIA.Translator.Serializer.LoadUShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		XLua.DelegateBridge dele = __Hotfix0_SetSubMessageFlag;
		if (dele != null) {
			dele.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		XLua.DelegateBridge dele = __Hotfix0_GetSubMessageFlag;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp6(this);
		}
		return bSubMessageFlag;
	}

}

/// <summary>
/// Response that echoes the unsigned stage ahead of a signed friendHelpTimes, so a reader takes the
/// stage first and the count second.
/// </summary>
public sealed class RES_GetStageOpenFriendHelpTimes : RENVIVIA.IMessage {

	public const int nMsgID = 10772;

	private bool bSubMessageFlag;

	public ushort nUnlockStage;

	/// <summary>
	/// Signed 16-bit, unlike the stage beside it, and handled with the Short helpers in all three
	/// methods.
	/// </summary>
	public short friendHelpTimes;

	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;

	public RES_GetStageOpenFriendHelpTimes() {
		bSubMessageFlag = false;
		XLua.DelegateBridge dele = _c__Hotfix0_ctor;
		if (dele != null) {
			dele.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID() {
		XLua.DelegateBridge dele = __Hotfix0_GetID;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		return nMsgID;
	}

	public override int GetLength() {
		XLua.DelegateBridge dele = __Hotfix0_GetLength;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		int nLen = 0;
		if (!bSubMessageFlag) {
			nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += RENVIVIA.Translator.Serializer.GetUShortLength(nUnlockStage);
		nLen += RENVIVIA.Translator.Serializer.GetShortLength(friendHelpTimes);
		return nLen;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		XLua.DelegateBridge dele = __Hotfix0_Save;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveUShort(stream, nUnlockStage);
		RENVIVIA.Translator.Serializer.SaveShort(stream, friendHelpTimes);
	}

	public override void Load(System.IO.BinaryReader stream) {
		XLua.DelegateBridge dele = __Hotfix0_Load;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIA.RENVIVIAException("RES_GetStageOpenFriendHelpTimes.Load() - Invalid message identifier");
			}
		}
		nUnlockStage = RENVIVIA.Translator.Serializer.LoadUShort(stream);
		// No error code precedes these fields, so both are always read once the header check
		// passes.
		friendHelpTimes = RENVIVIA.Translator.Serializer.LoadShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		XLua.DelegateBridge dele = __Hotfix0_SetSubMessageFlag;
		if (dele != null) {
			dele.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		XLua.DelegateBridge dele = __Hotfix0_GetSubMessageFlag;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp6(this);
		}
		return bSubMessageFlag;
	}

}

/// <summary>
/// The smallest request here: only nUserNo follows the optional header, so GetLength is the header
/// size plus the long size.
/// </summary>
public sealed class REQ_GetStageOpenFriendHelpList : RENVIVIA.IMessage {

	public const int nMsgID = 10781;

	private bool bSubMessageFlag;

	public long nUserNo;

	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;

	public REQ_GetStageOpenFriendHelpList() {
		bSubMessageFlag = false;
		XLua.DelegateBridge dele = _c__Hotfix0_ctor;
		if (dele != null) {
			dele.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID() {
		XLua.DelegateBridge dele = __Hotfix0_GetID;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		return nMsgID;
	}

	public override int GetLength() {
		XLua.DelegateBridge dele = __Hotfix0_GetLength;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp8(this);
		}
		int nLen = 0;
		if (!bSubMessageFlag) {
			nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLen += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		return nLen;
	}

	public override void Save(System.IO.BinaryWriter stream) {
		XLua.DelegateBridge dele = __Hotfix0_Save;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
	}

	public override void Load(System.IO.BinaryReader stream) {
		XLua.DelegateBridge dele = __Hotfix0_Load;
		if (dele != null) {
			dele.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!bSubMessageFlag) {
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIA.RENVIVIAException("REQ_GetStageOpenFriendHelpList.Load() - Invalid message identifier");
			}
		}
		// Reads only the user number. A top-level message with any other ID has already thrown
		// above, so nothing is assigned for it.
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		XLua.DelegateBridge dele = __Hotfix0_SetSubMessageFlag;
		if (dele != null) {
			dele.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		XLua.DelegateBridge dele = __Hotfix0_GetSubMessageFlag;
		if (dele != null) {
			return dele.__Gen_Delegate_Imp6(this);
		}
		return bSubMessageFlag;
	}

}
