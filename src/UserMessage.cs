/// <summary>
/// Defines binary wire messages for a client–server protocol. Each class holds a fixed message ID
/// and its fields, and implements RENVIVIA.IMessage through the same four steps. GetLength predicts
/// the byte size that Save will produce. Save writes an optional big-endian ID header and then the
/// fields in a fixed order. Load checks that header and reads the fields back in the same order.
/// The sub-message flag decides, for all three methods together, whether the header is present, so
/// Save, Load and GetLength must stay in step whenever a field is added or reordered.
/// </summary>
public sealed class RES_GetStageOpenFriendHelpList : RENVIVIA.IMessage
{
	/// <summary>
	/// Load compares the first four bytes it reads against this value and throws a
	/// RENVIVIAException on a mismatch, before any field is read.
	/// </summary>
	public const int nMsgID = 10782;

	/// <summary>
	/// Starts false, so a standalone message carries its ID header; once set through
	/// SetSubMessageFlag, GetLength, Save and Load all skip the header, and writer and reader must
	/// agree on it or the reader would take four field bytes as the ID.
	/// </summary>
	private bool bSubMessageFlag;
	/// <summary>
	/// Each entry goes on the wire as number, then name, then iconUrl, after a single count byte.
	/// </summary>
	public System.Collections.Generic.List<RES_GetFriendListData> levelRankList;
	public System.Collections.Generic.List<long> markList;
	public System.Collections.Generic.List<long> sendList;
	public byte helpTimes;
	public byte maxHelpTimes;

	public RES_GetStageOpenFriendHelpList()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Mirrors Save field by field; a null list contributes nothing here because Save writes
	/// nothing for it.
	/// </summary>
	public override int GetLength()
	{
		int len = 0;
		if (!bSubMessageFlag)
			len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		if (levelRankList != null)
		{
			// Reserves the one-byte count prefix that Save writes ahead of the entries.
			len++;
			for (int i = 0; i < levelRankList.Count; i++)
			{
				// Per entry: a long plus two strings, so two entries add 1 + 2 × (long + name +
				// iconUrl) bytes in total.
				len += RENVIVIA.Translator.Serializer.GetLongLength(levelRankList[i].number);
				len += RENVIVIA.Translator.Serializer.GetStringLength(levelRankList[i].name);
				len += RENVIVIA.Translator.Serializer.GetStringLength(levelRankList[i].iconUrl);
			}
		}
		if (markList != null)
		{
			len++;
			for (int i = 0; i < markList.Count; i++)
			{
				len += RENVIVIA.Translator.Serializer.GetLongLength(markList[i]);
			}
		}
		if (sendList != null)
		{
			len++;
			for (int i = 0; i < sendList.Count; i++)
			{
				len += RENVIVIA.Translator.Serializer.GetLongLength(sendList[i]);
			}
		}
		// maxHelpTimes is the single scalar written after the three lists, as one byte.
		len += RENVIVIA.Translator.Serializer.GetByteLength(maxHelpTimes);
		return len;
	}

	/// <summary>
	/// Order is fixed: ID header, levelRankList, markList, sendList, then maxHelpTimes; Load reads
	/// in exactly this order.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		if (levelRankList != null)
		{
			int levelRankList_len = levelRankList.Count;
			// The count is cast to a byte, so only 0 to 255 entries fit; 256 entries would write a
			// count of 0 while all 256 entries still follow.
			RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)levelRankList_len);
			for (int levelRankList_i = 0; levelRankList_i < levelRankList_len; levelRankList_i++)
			{
				RENVIVIA.Translator.Serializer.SaveLong(stream, levelRankList[levelRankList_i].number);
				// Strings are written with UTF-8 encoding; Load must read them with the same
				// encoding.
				RENVIVIA.Translator.Serializer.SaveString(stream, levelRankList[levelRankList_i].name, "utf-8");
				RENVIVIA.Translator.Serializer.SaveString(stream, levelRankList[levelRankList_i].iconUrl, "utf-8");
			}
		}
		if (markList != null)
		{
			int markList_len = markList.Count;
			RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)markList_len);
			for (int markList_i = 0; markList_i < markList_len; markList_i++)
			{
				RENVIVIA.Translator.Serializer.SaveLong(stream, markList[markList_i]);
			}
		}
		if (sendList != null)
		{
			int sendList_len = sendList.Count;
			RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)sendList_len);
			for (int sendList_i = 0; sendList_i < sendList_len; sendList_i++)
			{
				RENVIVIA.Translator.Serializer.SaveLong(stream, sendList[sendList_i]);
			}
		}
		RENVIVIA.Translator.Serializer.SaveByte(stream, maxHelpTimes);
	}

	/// <summary>
	/// Fills every list with a fresh instance, so fields assigned earlier are replaced rather than
	/// appended to.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The header is read as a raw Int32 and converted back from network order to match how
			// Save wrote it.
			int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (messageID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_GetStageOpenFriendHelpList.Load() - Invalid message identifier");
		}
		int len;
		// The count is an unsigned byte, so each list holds 0 to 255 entries after loading.
		len = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
		levelRankList = new System.Collections.Generic.List<RES_GetFriendListData>();
		for (int levelRankList_i = 0; levelRankList_i < len; levelRankList_i++)
		{
			RES_GetFriendListData levelRankList_value = new RES_GetFriendListData();
			levelRankList_value.number = RENVIVIA.Translator.Serializer.LoadLong(stream);
			levelRankList_value.name = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
			levelRankList_value.iconUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
			levelRankList.Add(levelRankList_value);
		}
		// Reuses len for the next list's count; each count is read immediately before that list's
		// entries.
		len = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
		markList = new System.Collections.Generic.List<long>();
		for (int markList_i = 0; markList_i < len; markList_i++)
		{
			markList.Add(RENVIVIA.Translator.Serializer.LoadLong(stream));
		}
		len = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
		sendList = new System.Collections.Generic.List<long>();
		for (int sendList_i = 0; sendList_i < len; sendList_i++)
		{
			sendList.Add(RENVIVIA.Translator.Serializer.LoadLong(stream));
		}
		this.helpTimes = (byte)len;
		// Read last, after all three lists, matching its position in Save.
		maxHelpTimes = RENVIVIA.Translator.Serializer.LoadByte(stream);
	}

	/// <summary>
	/// Needs to be called before GetLength, Save or Load to have any effect on the header handling.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Request carrying a user number, a stage level and a list of friend numbers, with the same header
/// and flag handling as the other messages.
/// </summary>
public sealed class REQ_StageOpenReqFriendHelp : RENVIVIA.IMessage
{
	public const int nMsgID = 10791;

	private bool bSubMessageFlag;
	public long nUserNo;
	public short nStageLevel;
	/// <summary>
	/// Needs to be non-null before GetLength or Save, because both read Count directly.
	/// </summary>
	public System.Collections.Generic.List<long> friendNoList;

	public REQ_StageOpenReqFriendHelp()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Adds the long, the short, the one-byte count and one long per friend on top of the optional
	/// header.
	/// </summary>
	public override int GetLength()
	{
		int len = 0;
		if (!bSubMessageFlag)
			len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		len += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		len += RENVIVIA.Translator.Serializer.GetShortLength(nStageLevel);
		// Accounts for the single count byte written by Save.
		len++;
		for (int i = 0; i < friendNoList.Count; i++)
		{
			len += RENVIVIA.Translator.Serializer.GetLongLength(friendNoList[i]);
		}
		return len;
	}

	/// <summary>
	/// Writes nUserNo, nStageLevel and then the count-prefixed friend list, in the order Load
	/// expects.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveShort(stream, nStageLevel);
		int friendNoList_Len = friendNoList.Count;
		// The count is truncated to a byte; with three friends, the byte 3 is written and followed
		// by three longs.
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)friendNoList_Len);
		for (int friendNoList_i = 0; friendNoList_i < friendNoList_Len; friendNoList_i++)
		{
			RENVIVIA.Translator.Serializer.SaveLong(stream, friendNoList[friendNoList_i]);
		}
	}

	/// <summary>
	/// Rebuilds friendNoList from scratch; a count byte of 0 leaves it empty.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (messageID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_StageOpenReqFriendHelp.Load() - Invalid message identifier");
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		nStageLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);
		// The count is read as an unsigned byte, so at most 255 friend numbers come back.
		int friendNoList_Len = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
		friendNoList = new System.Collections.Generic.List<long>();
		for (int friendNoList_i = 0; friendNoList_i < friendNoList_Len; friendNoList_i++)
		{
			friendNoList.Add(RENVIVIA.Translator.Serializer.LoadLong(stream));
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Reply carrying only an int error code after the optional header.
/// </summary>
public sealed class RES_StageOpenReqFriendHelp : RENVIVIA.IMessage
{
	public const int nMsgID = 10792;

	private bool bSubMessageFlag;
	public int nErrCode;

	public RES_StageOpenReqFriendHelp()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// The size is the optional header plus one int.
	/// </summary>
	public override int GetLength()
	{
		int len = 0;
		if (!bSubMessageFlag)
			len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		len += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
		return len;
	}

	/// <summary>
	/// Writes the error code straight after the header.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
	}

	/// <summary>
	/// Reads the error code after validating the header.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (messageID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_StageOpenReqFriendHelp.Load() - Invalid message identifier");
		}
		nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Two maps from a short key to a list of bytes, each sent as a short entry count followed by key,
/// byte count and bytes for every entry.
/// </summary>
public sealed class RES_MapRewardReceiveStatus : RENVIVIA.IMessage
{
	public const int nMsgID = 10800;

	private bool bSubMessageFlag;
	/// <summary>
	/// Must be non-null, like receiveStatusMap, before GetLength or Save, since both enumerate it.
	/// </summary>
	public System.Collections.Generic.Dictionary<System.Int16, System.Collections.Generic.List<System.Byte>> rewardMap;
	public System.Collections.Generic.Dictionary<System.Int16, System.Collections.Generic.List<System.Byte>> receiveStatusMap;

	public RES_MapRewardReceiveStatus()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Sizes both maps with the same layout: 2 bytes for the entry count, then per entry the key,
	/// one count byte and the value bytes.
	/// </summary>
	public override int GetLength()
	{
		int len = 0;
		if (!bSubMessageFlag)
			len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		// Two bytes for the Int16 entry count that Save writes ahead of rewardMap.
		len += 2;
		foreach (var rewardMap_kvp in rewardMap)
		{
			len += RENVIVIA.Translator.Serializer.GetShortLength(rewardMap_kvp.Key);
			int rewardMap_value_Len = rewardMap_kvp.Value.Count;
			// Only one count byte is reserved per value list, matching the byte cast in Save.
			len += RENVIVIA.Translator.Serializer.GetByteLength((byte)rewardMap_value_Len);
			for (int rewardMap_value_i = 0; rewardMap_value_i < rewardMap_value_Len; rewardMap_value_i++)
			{
				len += RENVIVIA.Translator.Serializer.GetByteLength(rewardMap_kvp.Value[rewardMap_value_i]);
			}
		}
		// The second map's own Int16 entry count.
		len += 2;
		foreach (var receiveStatusMap_kvp in receiveStatusMap)
		{
			len += RENVIVIA.Translator.Serializer.GetShortLength(receiveStatusMap_kvp.Key);
			int receiveStatusMap_value_Len = receiveStatusMap_kvp.Value.Count;
			len += RENVIVIA.Translator.Serializer.GetByteLength((byte)receiveStatusMap_value_Len);
			for (int receiveStatusMap_value_i = 0; receiveStatusMap_value_i < receiveStatusMap_value_Len; receiveStatusMap_value_i++)
			{
				len += RENVIVIA.Translator.Serializer.GetByteLength(receiveStatusMap_kvp.Value[receiveStatusMap_value_i]);
			}
		}
		return len;
	}

	/// <summary>
	/// Entries are written in dictionary enumeration order; Load does not depend on that order
	/// because it rebuilds by key.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// The entry count is cast to Int16, and each value list's count is cast to a byte further
		// down.
		RENVIVIA.Translator.Serializer.SaveShort(stream, (System.Int16)rewardMap.Count);
		foreach (var rewardMap_kvp in rewardMap)
		{
			RENVIVIA.Translator.Serializer.SaveShort(stream, rewardMap_kvp.Key);
			int rewardMap_value_Len = rewardMap_kvp.Value.Count;
			RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)rewardMap_value_Len);
			for (int rewardMap_value_i = 0; rewardMap_value_i < rewardMap_value_Len; rewardMap_value_i++)
			{
				RENVIVIA.Translator.Serializer.SaveByte(stream, rewardMap_kvp.Value[rewardMap_value_i]);
			}
		}
		RENVIVIA.Translator.Serializer.SaveShort(stream, (System.Int16)receiveStatusMap.Count);
		foreach (var receiveStatusMap_kvp in receiveStatusMap)
		{
			RENVIVIA.Translator.Serializer.SaveShort(stream, receiveStatusMap_kvp.Key);
			int receiveStatusMap_value_Len = receiveStatusMap_kvp.Value.Count;
			RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)receiveStatusMap_value_Len);
			for (int receiveStatusMap_value_i = 0; receiveStatusMap_value_i < receiveStatusMap_value_Len; receiveStatusMap_value_i++)
			{
				RENVIVIA.Translator.Serializer.SaveByte(stream, receiveStatusMap_kvp.Value[receiveStatusMap_value_i]);
			}
		}
	}

	/// <summary>
	/// Builds new dictionaries, so previously loaded maps are replaced rather than merged.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (messageID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_MapRewardReceiveStatus.Load() - Invalid message identifier");
		}
		rewardMap = new System.Collections.Generic.Dictionary<System.Int16, System.Collections.Generic.List<System.Byte>>();
		// A short count that reads as negative makes the loop run zero times and yields an empty
		// map.
		int rewardMap_len = RENVIVIA.Translator.Serializer.LoadShort(stream);
		for (int rewardMap_i = 0; rewardMap_i < rewardMap_len; rewardMap_i++)
		{
			System.Int16 rewardMap_key = RENVIVIA.Translator.Serializer.LoadShort(stream);
			int rewardMap_value_Len = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
			System.Collections.Generic.List<System.Byte> rewardMap_value = new System.Collections.Generic.List<System.Byte>();
			for (int rewardMap_value_i = 0; rewardMap_value_i < rewardMap_value_Len; rewardMap_value_i++)
			{
				rewardMap_value.Add(RENVIVIA.Translator.Serializer.LoadByte(stream));
			}
			// Values are sorted ascending after reading, so bytes sent as 5, 1, 3 are stored as 1,
			// 3, 5, and the wire order is not preserved.
			rewardMap_value.Sort();
			// Dictionary.Add throws ArgumentException if the same key appears twice in the stream.
			rewardMap.Add(rewardMap_key, rewardMap_value);
		}
		receiveStatusMap = new System.Collections.Generic.Dictionary<System.Int16, System.Collections.Generic.List<System.Byte>>();
		int receiveStatusMap_len = RENVIVIA.Translator.Serializer.LoadShort(stream);
		for (int receiveStatusMap_i = 0; receiveStatusMap_i < receiveStatusMap_len; receiveStatusMap_i++)
		{
			System.Int16 receiveStatusMap_key = RENVIVIA.Translator.Serializer.LoadShort(stream);
			int receiveStatusMap_value_Len = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
			System.Collections.Generic.List<System.Byte> receiveStatusMap_value = new System.Collections.Generic.List<System.Byte>();
			for (int receiveStatusMap_value_i = 0; receiveStatusMap_value_i < receiveStatusMap_value_Len; receiveStatusMap_value_i++)
			{
				receiveStatusMap_value.Add(RENVIVIA.Translator.Serializer.LoadByte(stream));
			}
			// The same ascending sort is applied to receive-status values, so callers see each
			// list in sorted order.
			receiveStatusMap_value.Sort();
			receiveStatusMap.Add(receiveStatusMap_key, receiveStatusMap_value);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Request of a user number and a signed-byte mail type.
/// </summary>
public sealed class REQ_GetSentPresentFriends : RENVIVIA.IMessage
{
	public const int nMsgID = 76085018;

	private bool bSubMessageFlag;
	public long nUserNo;
	/// <summary>
	/// Sent as a single signed byte.
	/// </summary>
	public sbyte nMailType;

	public REQ_GetSentPresentFriends()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// The size is the optional header plus one long and one sbyte.
	/// </summary>
	public override int GetLength()
	{
		int len = 0;
		if (!bSubMessageFlag)
			len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		len += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		len += RENVIVIA.Translator.Serializer.GetSByteLength(nMailType);
		return len;
	}

	/// <summary>
	/// nUserNo is written before nMailType, and Load reads them in that order.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveSByte(stream, nMailType);
	}

	/// <summary>
	/// Reads the two fields in the order Save wrote them.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (messageID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_GetSentPresentFriends.Load() - Invalid message identifier");
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		nMailType = RENVIVIA.Translator.Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Reply listing friend identifiers as strings, plus the echoed mail type.
/// </summary>
public sealed class RES_GetSentPresentFriends : RENVIVIA.IMessage
{
	public const int nMsgID = 177022570;

	private bool bSubMessageFlag;
	/// <summary>
	/// Created at construction, so Load can clear and refill the same list instead of allocating a
	/// new one.
	/// </summary>
	public System.Collections.Generic.List<string> lstFriendMidList = new System.Collections.Generic.List<string>();
	public sbyte nMailType;

	public RES_GetSentPresentFriends()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int len = 0;
		if (!bSubMessageFlag)
			len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		// A fixed 4 bytes for the list count, because Save writes it as a raw Int32 rather than as
		// a single byte.
		len += 4;
		foreach (string lstFriendMidListValue in lstFriendMidList)
		{
			len += RENVIVIA.Translator.Serializer.GetStringLength(lstFriendMidListValue, "utf-8");
		}
		len += RENVIVIA.Translator.Serializer.GetSByteLength(nMailType);
		return len;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		// The count is written big-endian through the writer directly, like the ID header, so
		// lists longer than 255 entries are not truncated.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(lstFriendMidList.Count));
		foreach (string lstFriendMidListValue in lstFriendMidList)
			RENVIVIA.Translator.Serializer.SaveString(stream, lstFriendMidListValue, "utf-8");
		RENVIVIA.Translator.Serializer.SaveSByte(stream, nMailType);
	}

	/// <summary>
	/// Reads the count and strings back in the layout Save uses, then the mail type.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (messageID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_GetSentPresentFriends.Load() - Invalid message identifier");
		}
		// Clearing first keeps a reused instance from accumulating entries across loads.
		lstFriendMidList.Clear();
		// The count is converted from network order to mirror Save; a negative value results in no
		// strings being read.
		int lstFriendMidListLength = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lstFriendMidListLength; ++i)
		{
			string lstFriendMidListValue = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
			lstFriendMidList.Add(lstFriendMidListValue);
		}
		nMailType = RENVIVIA.Translator.Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}

/// <summary>
/// Request of six fields, sent in declaration order: user number, friend index, friend string, mail
/// type, contents and a limit-type byte.
/// </summary>
public sealed class REQ_SendPresentMail : RENVIVIA.IMessage
{
	public const int nMsgID = 97349914;

	private bool bSubMessageFlag;
	public long nUserNo;
	public int nFriendIndex;
	public string strFriendMid;
	public sbyte nMailType;
	public string strContents;
	public sbyte nExceedMoneyLimitType;

	public REQ_SendPresentMail()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Sums each field's size in the same order Save writes them; both strings are measured as
	/// UTF-8.
	/// </summary>
	public override int GetLength()
	{
		int len = 0;
		if (!bSubMessageFlag)
			len += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		len += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		len += RENVIVIA.Translator.Serializer.GetIntLength(nFriendIndex);
		len += RENVIVIA.Translator.Serializer.GetStringLength(strFriendMid, "utf-8");
		len += RENVIVIA.Translator.Serializer.GetSByteLength(nMailType);
		len += RENVIVIA.Translator.Serializer.GetStringLength(strContents, "utf-8");
		len += RENVIVIA.Translator.Serializer.GetSByteLength(nExceedMoneyLimitType);
		return len;
	}

	/// <summary>
	/// The two strings sit between fixed-size fields, so Load can only find nExceedMoneyLimitType
	/// after reading both strings in full.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveInt(stream, nFriendIndex);
		// UTF-8 must match the encoding passed to LoadString in Load.
		RENVIVIA.Translator.Serializer.SaveString(stream, strFriendMid, "utf-8");
		RENVIVIA.Translator.Serializer.SaveSByte(stream, nMailType);
		RENVIVIA.Translator.Serializer.SaveString(stream, strContents, "utf-8");
		RENVIVIA.Translator.Serializer.SaveSByte(stream, nExceedMoneyLimitType);
	}

	/// <summary>
	/// Reads the fields in exactly the order Save wrote them; any reordering shifts every later
	/// field.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (messageID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_SendPresentMail.Load() - Invalid message identifier");
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		nFriendIndex = RENVIVIA.Translator.Serializer.LoadInt(stream);
		// The strings are decoded as UTF-8, the same encoding used when they were written.
		strFriendMid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		nMailType = RENVIVIA.Translator.Serializer.LoadSByte(stream);
		strContents = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		nExceedMoneyLimitType = RENVIVIA.Translator.Serializer.LoadSByte(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
