/// <summary>
/// Converts an extended level-result request, with user, transaction and bonus-coin fields, to and
/// from a binary stream. GetLength, Save and Load walk the same field order, and the message-id
/// header is present only when the sub-message flag is false. The equipped-item list is always on
/// the wire, behind a four-byte big-endian count, and medal is stored as a uint. Each public method
/// defers to a static xLua delegate when one is assigned.
/// </summary>
public sealed class REQ_V250_PlayLevelResult : RENVIVIA.IMessage
{
	public REQ_V250_PlayLevelResult()
	{
		// Created up front so GetLength and Save can enumerate an empty list and write a zero
		// count.
		this.equippedItemIdList = new System.Collections.Generic.List<ushort>();
		this.inGameStat = new RENVIVIAInGameStat();
		this.bSubMessageFlag = false;
		if (REQ_V250_PlayLevelResult._c__Hotfix0_ctor != null)
		{
			// Runs after the fields are initialized, so a Lua constructor override works on a
			// ready instance.
			REQ_V250_PlayLevelResult._c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID()
	{
		XLua.DelegateBridge luaFunction = REQ_V250_PlayLevelResult.__Hotfix0_GetID;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		return REQ_V250_PlayLevelResult.nMsgID;
	}

	public override int GetLength()
	{
		XLua.DelegateBridge luaFunction = REQ_V250_PlayLevelResult.__Hotfix0_GetLength;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		int num = 0;
		// The four-byte id header is counted only for a top-level message, as in Save and Load.
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(REQ_V250_PlayLevelResult.nMsgID);
		}
		num += RENVIVIA.Translator.Serializer.GetLongLength(this.userNo);
		num += RENVIVIA.Translator.Serializer.GetLongLength(this.txId);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.levelId);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isComplete);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.score);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.medal);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.bonusCoinGather);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart);
		// Four bytes for the list count, which Save writes as a raw Int32. Two items add 4 plus
		// two ushort lengths.
		num += 4;
		foreach (ushort value in this.equippedItemIdList)
		{
			num += RENVIVIA.Translator.Serializer.GetUShortLength(value);
		}
		// The stat object comes after the list in all three methods, so it is measured last.
		return num + RENVIVIA.Translator.Serializer.GetMessageLength(this.inGameStat);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		XLua.DelegateBridge luaFunction = REQ_V250_PlayLevelResult.__Hotfix0_Save;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(REQ_V250_PlayLevelResult.nMsgID));
			}
			RENVIVIA.Translator.Serializer.SaveLong(stream, this.userNo);
			RENVIVIA.Translator.Serializer.SaveLong(stream, this.txId);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.levelId);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isComplete);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.score);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.medal);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.bonusCoinGather);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);
			// The count bypasses the serializer and is written as a big-endian Int32. Load reads
			// it back with ReadInt32 and NetworkToHostOrder.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.equippedItemIdList.Count));
			foreach (ushort v in this.equippedItemIdList)
			{
				RENVIVIA.Translator.Serializer.SaveUShort(stream, v);
			}
			RENVIVIA.Translator.Serializer.SaveMessage(stream, this.inGameStat);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		XLua.DelegateBridge luaFunction = REQ_V250_PlayLevelResult.__Hotfix0_Load;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
				// A mismatched id stops loading with an exception before userNo or any later field
				// is read.
				if (num != REQ_V250_PlayLevelResult.nMsgID)
				{
					throw new RENVIVIA.RENVIVIAException("REQ_V250_PlayLevelResult.Load() - Invalid message identifier");
				}
			}
			this.userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
			this.txId = RENVIVIA.Translator.Serializer.LoadLong(stream);
			this.levelId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.isComplete = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			this.score = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.medal = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.bonusCoinGather = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.isItemConsumeOnLevelStart = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			// Cleared before reading so a reused instance holds only the entries from this stream.
			this.equippedItemIdList.Clear();
			int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A count that decodes as negative makes this loop run zero times.
			for (int i = 0; i < num2; i++)
			{
				ushort item = RENVIVIA.Translator.Serializer.LoadUShort(stream);
				this.equippedItemIdList.Add(item);
			}
			// Filled in place, so it relies on the stat object created by the constructor.
			RENVIVIA.Translator.Serializer.LoadMessage(stream, this.inGameStat);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		XLua.DelegateBridge luaFunction = REQ_V250_PlayLevelResult.__Hotfix0_SetSubMessageFlag;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp18(this, bSubMessageFlag);
		}
		else
		{
			// Must match on writer and reader. A mismatch shifts every field by the four-byte
			// header.
			this.bSubMessageFlag = bSubMessageFlag;
		}
	}

	public override bool GetSubMessageFlag()
	{
		XLua.DelegateBridge luaFunction = REQ_V250_PlayLevelResult.__Hotfix0_GetSubMessageFlag;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp6(this);
		}
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;

	/// <summary>
	/// The id Save writes and Load expects. GetID returns it unless a delegate overrides the call.
	/// </summary>
	public const int nMsgID = 241792682;

	public long userNo;

	public long txId;

	public uint levelId;

	public bool isComplete;

	public uint score;

	public uint medal;

	public uint bonusCoinGather;

	public bool isItemConsumeOnLevelStart;

	public System.Collections.Generic.List<ushort> equippedItemIdList;

	public RENVIVIAInGameStat inGameStat;

	/// <summary>
	/// Static override slots. A delegate assigned by xLua replaces the matching method's C# body.
	/// </summary>
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
}
