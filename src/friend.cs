/// <summary>
/// Defines binary wire messages for friend entries, item holdings, rewards, a day-based reward list
/// and a friend play-info list, each implementing RENVIVIA.IMessage. Every class follows one
/// pattern: GetLength sums the byte sizes of its fields, Save writes them through
/// RENVIVIA.Translator.Serializer in a fixed order, and Load reads them back in that same order.
/// Unless the sub-message flag is set, each message starts with its 4-byte big-endian ID, which
/// Load checks before reading any field. Adding, removing or reordering a field means changing
/// GetLength, Save and Load together, and any peer that reads the same bytes.
/// </summary>
public sealed  class RES_GetFriendListData : RENVIVIA.IMessage
{

	/// <summary>
	/// Written as the first four bytes of a standalone message and compared on Load, so changing it
	/// makes Load reject bytes produced with the old value.
	/// </summary>
	public const int nMsgID = 10043;

	/// <summary>
	/// When true the message is treated as embedded: GetLength, Save and Load all skip the ID
	/// header, so the writer and the reader of a given byte stream must agree on this flag.
	/// </summary>
	private bool bSubMessageFlag;

	public int rank;

	// 用户编号
	public long number;

	// 用户id
	public string mid;

	// 名称
	public string name;

	// 图标地址
	public string iconUrl;

	// 最大等级
	public short maxLevel;
	
	// 是否已请求
	public bool isReqHeart;
	
	// 是否已赠送体力
	public bool isSendHeart;

	// 当前是否已被标记
	public bool isMark;


	public RES_GetFriendListData()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	/// <summary>
	/// Must count exactly the bytes Save writes, in the same order: rank first, the two heart flags
	/// last, and the ID header only when the flag is off.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += RENVIVIA.Translator.Serializer.GetIntLength(rank);
		length += RENVIVIA.Translator.Serializer.GetLongLength(number);
		length += RENVIVIA.Translator.Serializer.GetStringLength(mid);
		length += RENVIVIA.Translator.Serializer.GetStringLength(name, "utf-8");
		length += RENVIVIA.Translator.Serializer.GetStringLength(iconUrl, "utf-8");
		length += RENVIVIA.Translator.Serializer.GetShortLength(maxLevel);
		length += RENVIVIA.Translator.Serializer.GetBooleanLength(isReqHeart);
		length += RENVIVIA.Translator.Serializer.GetBooleanLength(isSendHeart);
		return length;
	}


	// Serializes the object
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder puts the int into big-endian order, so the ID is written most
			// significant byte first on any host; Load undoes this with NetworkToHostOrder.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, rank);
		RENVIVIA.Translator.Serializer.SaveLong(stream, number);
		// mid uses the overload without an encoding while name and iconUrl pass "utf-8"; Load must
		// use the same overload for each field or the bytes are misread.
		RENVIVIA.Translator.Serializer.SaveString(stream, mid);
		RENVIVIA.Translator.Serializer.SaveString(stream, name, "utf-8");
		RENVIVIA.Translator.Serializer.SaveString(stream, iconUrl, "utf-8");
		RENVIVIA.Translator.Serializer.SaveShort(stream, maxLevel);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isReqHeart);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isSendHeart);
	}


	// Deserializes the object
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Reads exactly four bytes; if the stream ends early, BinaryReader throws before the
			// ID check is reached.
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch stops loading with an exception after the four ID bytes are consumed,
			// leaving every field of the object unchanged.
			if (msgid != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_GetFriendListData.Load() - Invalid message identifier");
			}
		}
		// Fields are read in the order Save wrote them; any drift shifts every later field and
		// corrupts the rest of the message.
		rank = RENVIVIA.Translator.Serializer.LoadInt(stream);
		number = RENVIVIA.Translator.Serializer.LoadLong(stream);
		mid = RENVIVIA.Translator.Serializer.LoadString(stream);
		name = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		iconUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		maxLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);
		isReqHeart = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		isSendHeart = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
	}


	// Sets the sub-message flag to true or false
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Set this before calling GetLength, Save or Load; changing it between GetLength and Save
		// makes the computed length differ from the written bytes by the size of the header.
		this.bSubMessageFlag = bSubMessageFlag;
	}


	// Returns the the sub-message flag
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


} // RES_GetFriendListData

/// <summary>
/// Same field layout as RES_GetFriendListData without the leading rank, and with one trailing
/// boolean, isSendAddReq, in place of the two heart flags.
/// </summary>
public sealed  class RES_RecommonedFriendData : RENVIVIA.IMessage
{

	public const int nMsgID = 10202;

	private bool bSubMessageFlag;

	// 用户编号
	public long number;

	// 用户id
	public string mid;

	// 名称
	public string name;

	// 图标地址
	public string iconUrl;

	// 最大等级
	public short maxLevel;
	
	// 是否已请求
	public bool isSendAddReq;


	public RES_RecommonedFriendData()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += RENVIVIA.Translator.Serializer.GetLongLength(number);
		length += RENVIVIA.Translator.Serializer.GetStringLength(mid);
		length += RENVIVIA.Translator.Serializer.GetStringLength(name, "utf-8");
		length += RENVIVIA.Translator.Serializer.GetStringLength(iconUrl, "utf-8");
		length += RENVIVIA.Translator.Serializer.GetShortLength(maxLevel);
		length += RENVIVIA.Translator.Serializer.GetBooleanLength(isSendAddReq);
		return length;
	}


	// Serializes the object
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The body starts with number because this message has no rank, so bytes of the two
		// layouts cannot be read with each other's Load.
		RENVIVIA.Translator.Serializer.SaveLong(stream, number);
		RENVIVIA.Translator.Serializer.SaveString(stream, mid);
		RENVIVIA.Translator.Serializer.SaveString(stream, name, "utf-8");
		RENVIVIA.Translator.Serializer.SaveString(stream, iconUrl, "utf-8");
		RENVIVIA.Translator.Serializer.SaveShort(stream, maxLevel);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isSendAddReq);
	}


	// Deserializes the object
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgid != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_RecommonedFriendData.Load() - Invalid message identifier");
			}
		}
		number = RENVIVIA.Translator.Serializer.LoadLong(stream);
		mid = RENVIVIA.Translator.Serializer.LoadString(stream);
		name = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		iconUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		maxLevel = RENVIVIA.Translator.Serializer.LoadShort(stream);
		isSendAddReq = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
	}


	// Sets the sub-message flag to true or false
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	// Returns the the sub-message flag
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


} // RES_RecommonedFriendData

/// <summary>
/// Holds number, mid, name, iconUrl and a short level, and ends there with no boolean fields.
/// </summary>
public sealed  class RES_FriendReqListData : RENVIVIA.IMessage
{

	public const int nMsgID = 10092;

	private bool bSubMessageFlag;

	// 用户编号
	public long number;

	// 用户id
	public string mid;

	// 名称
	public string name;

	// 图标地址
	public string iconUrl;
	
	// 等级
	public short level;


	public RES_FriendReqListData()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += RENVIVIA.Translator.Serializer.GetLongLength(number);
		length += RENVIVIA.Translator.Serializer.GetStringLength(mid);
		length += RENVIVIA.Translator.Serializer.GetStringLength(name, "utf-8");
		length += RENVIVIA.Translator.Serializer.GetStringLength(iconUrl, "utf-8");
		length += RENVIVIA.Translator.Serializer.GetShortLength(level);
		return length;
	}


	// Serializes the object
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Same encoding choices as the other friend messages: mid without an encoding argument,
		// name and iconUrl as "utf-8", paired one to one with Load.
		RENVIVIA.Translator.Serializer.SaveLong(stream, number);
		RENVIVIA.Translator.Serializer.SaveString(stream, mid);
		RENVIVIA.Translator.Serializer.SaveString(stream, name, "utf-8");
		RENVIVIA.Translator.Serializer.SaveString(stream, iconUrl, "utf-8");
		RENVIVIA.Translator.Serializer.SaveShort(stream, level);
	}


	// Deserializes the object
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgid != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("USER_ITEM.Load() - Invalid message identifier");
			}
		}
		number = RENVIVIA.Translator.Serializer.LoadLong(stream);
		mid = RENVIVIA.Translator.Serializer.LoadString(stream);
		name = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		iconUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		level = RENVIVIA.Translator.Serializer.LoadShort(stream);
	}


	// Sets the sub-message flag to true or false
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	// Returns the the sub-message flag
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


} // RES_FriendReqListData

/// <summary>
/// Describes one held item as a 64-bit code, a reward type, a one-byte sequence number (0 to 255)
/// and an unsigned remaining count.
/// </summary>
public sealed  class USER_ITEM : RENVIVIA.IMessage
{

	public const int nMsgID = 37625914;

	private bool bSubMessageFlag;

	public long nItemCode;
	public CommonRewardType nItemType;
	public byte nItemSeq;
	public uint nRemainCount;

	public USER_ITEM()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += RENVIVIA.Translator.Serializer.GetLongLength(nItemCode);
		// The enum travels as an unsigned 16-bit value here but as a 32-bit int in RENVIVIAFixedReward,
		// so the same CommonRewardType has a different width depending on the message.
		length += RENVIVIA.Translator.Serializer.GetUShortLength((ushort)nItemType);
		length += RENVIVIA.Translator.Serializer.GetByteLength(nItemSeq);
		length += RENVIVIA.Translator.Serializer.GetUIntLength(nRemainCount);
		return length;
	}


	// Serializes the object
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nItemCode);
		// The cast keeps only the low 16 bits, so if the enum holds a value above 65535 a
		// different number is written; for example 70000 becomes 4464 (70000 - 65536).
		RENVIVIA.Translator.Serializer.SaveUShort(stream, (ushort)nItemType);
		RENVIVIA.Translator.Serializer.SaveByte(stream, nItemSeq);
		RENVIVIA.Translator.Serializer.SaveUInt(stream, nRemainCount);
	}


	// Deserializes the object
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgid != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("USER_ITEM.Load() - Invalid message identifier");
			}
		}
		nItemCode = RENVIVIA.Translator.Serializer.LoadLong(stream);
		// Any 16-bit value read is cast straight to CommonRewardType with no range check, so an
		// unknown number loads as an unnamed enum value.
		nItemType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadUShort(stream);
		nItemSeq = RENVIVIA.Translator.Serializer.LoadByte(stream);
		nRemainCount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
	}


	// Sets the sub-message flag to true or false
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	// Returns the the sub-message flag
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


} // USER_ITEM

/// <summary>
/// Pairs a reward type with an int amount, with the type written as a full 32-bit int rather than
/// the 16 bits USER_ITEM uses.
/// </summary>
public sealed  class RENVIVIAFixedReward : RENVIVIA.IMessage
{

	public const int nMsgID = 89190074;

	private bool bSubMessageFlag;

	public CommonRewardType type;

	public int amount;


	public RENVIVIAFixedReward()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += RENVIVIA.Translator.Serializer.GetIntLength((int)type);
		length += RENVIVIA.Translator.Serializer.GetIntLength(amount);
		return length;
	}


	// Serializes the object
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The enum is cast to int here and cast back from the loaded int in Load, so the round
		// trip keeps any value that fits in an int.
		RENVIVIA.Translator.Serializer.SaveInt(stream, (int)type);
		RENVIVIA.Translator.Serializer.SaveInt(stream, amount);
	}


	// Deserializes the object
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgid != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RENVIVIAFixedReward.Load() - Invalid message identifier");
			}
		}
		type = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadInt(stream);
		amount = RENVIVIA.Translator.Serializer.LoadInt(stream);
	}


	// Sets the sub-message flag to true or false
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	// Returns the the sub-message flag
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


} // RENVIVIAFixedReward

/// <summary>
/// Holds a counted list of Reward sub-messages, followed by a day number and a boolean.
/// </summary>
public sealed  class RENVIVIANewbieStampReward : RENVIVIA.IMessage
{

	public const int nMsgID = 112283210;

	private bool bSubMessageFlag;

	// reward list count
	public byte lstCount;
	/// <summary>
	/// Each entry is written with SaveMessage and read with LoadMessage into a new Reward; Save
	/// takes the count from this list, while lstCount is filled only by Load.
	/// </summary>
	public System.Collections.Generic.List<Reward> packsDatalst;

	// day
	public int day;

	// 是否可领取
	public bool isRewarded;


	public RENVIVIANewbieStampReward()
	{
		packsDatalst = new System.Collections.Generic.List<Reward>();
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += RENVIVIA.Translator.Serializer.GetByteLength(lstCount);
		for (int i = 0; i < packsDatalst.Count; i++)
		{
			length += RENVIVIA.Translator.Serializer.GetMessageLength(packsDatalst[i]);
		}
		length += RENVIVIA.Translator.Serializer.GetIntLength(day);
		length += RENVIVIA.Translator.Serializer.GetBooleanLength(isRewarded);
		return length;
	}


	// Serializes the object
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The count is narrowed to one byte, so the list must hold at most 255 entries: with 300
		// entries the header says 44 (300 - 256) while all 300 are written, and a reader would
		// stop after 44 and read the next entry's bytes as day and isRewarded.
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)packsDatalst.Count);
		foreach (RENVIVIA.IMessage msg in packsDatalst)
		{
			RENVIVIA.Translator.Serializer.SaveMessage(stream, msg);
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, day);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isRewarded);
	}


	// Deserializes the object
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgid != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RENVIVIANewbieStampReward.Load() - Invalid message identifier");
			}
		}
		lstCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		// Loaded entries are appended to packsDatalst; the constructor starts it empty, so loading
		// a fresh instance yields exactly lstCount entries.
		for (int i = 0; i < lstCount; i++)
		{
			Reward msg = new Reward();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, msg);
			packsDatalst.Add(msg);
		}
		day = RENVIVIA.Translator.Serializer.LoadInt(stream);
		isRewarded = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
	}


	// Sets the sub-message flag to true or false
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	// Returns the the sub-message flag
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


} // RENVIVIANewbieStampReward

/// <summary>
/// Carries a list of RES_GetLevelRankListData records, preceded by a 32-bit count, with each record
/// written field by field inline rather than as a nested message with its own header.
/// </summary>
public sealed  class FRIENDS_PLAYINFO : RENVIVIA.IMessage
{

	public const int nMsgID = 8747322;

	private bool bSubMessageFlag;

	/// <summary>
	/// Set only by Load from the stream's count; Save and GetLength use lstFriendMidList.Count
	/// instead.
	/// </summary>
	public int lstFriendMidList_ItemCount;
	public System.Collections.Generic.List<RES_GetLevelRankListData> lstFriendMidList;


	public FRIENDS_PLAYINFO()
	{
		lstFriendMidList = new System.Collections.Generic.List<RES_GetLevelRankListData>();
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override int GetLength()
	{
		int length = 0;
		if (!bSubMessageFlag)
		{
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		// A fixed 4 bytes for the raw Int32 count that Save writes directly with stream.Write,
		// outside the Serializer.
		length += 4;
		// Sizes for each entry are summed in the Save order: friendIcon, levelScore,
		// friendRewards, name, mid, number.
		foreach (RES_GetLevelRankListData val in lstFriendMidList)
		{
			length += RENVIVIA.Translator.Serializer.GetStringLength(val.friendIcon, "utf-8");
			length += RENVIVIA.Translator.Serializer.GetIntLength(val.levelScore);
			length += RENVIVIA.Translator.Serializer.GetByteLength(val.friendRewards);
			length += RENVIVIA.Translator.Serializer.GetStringLength(val.name, "utf-8");
			length += RENVIVIA.Translator.Serializer.GetStringLength(val.mid, "utf-8");
			length += RENVIVIA.Translator.Serializer.GetLongLength(val.number);
		}
		return length;
	}


	// Serializes the object
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The count is written big-endian like the ID; for example 3 entries become the bytes 00
		// 00 00 03.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(lstFriendMidList.Count));
		foreach (RES_GetLevelRankListData val in lstFriendMidList)
		{
			RENVIVIA.Translator.Serializer.SaveString(stream, val.friendIcon, "utf-8");
			RENVIVIA.Translator.Serializer.SaveInt(stream, val.levelScore);
			RENVIVIA.Translator.Serializer.SaveByte(stream, val.friendRewards);
			RENVIVIA.Translator.Serializer.SaveString(stream, val.name, "utf-8");
			RENVIVIA.Translator.Serializer.SaveString(stream, val.mid, "utf-8");
			RENVIVIA.Translator.Serializer.SaveLong(stream, val.number);
		}
	}


	// Deserializes the object
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgid != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("FRIENDS_LEVEL_PLAYINFO.Load() - Invalid message identifier");
			}
		}
		// Clearing first makes a repeated Load replace the list instead of appending to it.
		lstFriendMidList.Clear();
		// A count of zero or below leaves the list empty, since the loop body never runs.
		lstFriendMidList_ItemCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < lstFriendMidList_ItemCount; i++)
		{
			RES_GetLevelRankListData val = new RES_GetLevelRankListData();
			// Each record's fields are read in the Save order, and only these six fields are set
			// on the new record.
			val.friendIcon = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
			val.levelScore = RENVIVIA.Translator.Serializer.LoadInt(stream);
			val.friendRewards = RENVIVIA.Translator.Serializer.LoadByte(stream);
			val.name = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
			val.mid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
			val.number = RENVIVIA.Translator.Serializer.LoadLong(stream);
			lstFriendMidList.Add(val);
		}
	}


	// Sets the sub-message flag to true or false
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}


	// Returns the the sub-message flag
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


} // FRIENDS_PLAYINFO
