/// <summary>
/// Serializes a level-result request to a binary stream and reads it back. GetLength predicts the
/// byte count, Save writes the fields in a fixed order, and Load reads them in that same order.
/// Unless the instance is marked as a sub-message, all three also handle a leading big-endian
/// message id, and Load checks it against nMsgID. The equipped-item list is on the wire only when
/// isItemConsumeOnLevelStart is false, and all three methods test that flag at the same point. Each
/// public method first checks a static xLua delegate and, when one is set, hands the whole call to
/// it.
/// </summary>
public sealed class REQ_V200_PlayLevelResult : RENVIVIA.IMessage
{
	public REQ_V200_PlayLevelResult()
	{
		// Both reference fields are created here because Save and GetLength use them without null
		// checks.
		this.equippedItemIdList = new System.Collections.Generic.List<CommonRewardType>();
		this.inGameStat = new RENVIVIAInGameStat();
		this.bSubMessageFlag = false;
		// The constructor delegate runs after the defaults are set, so a Lua override sees the
		// initialized list and stat object.
		if (REQ_V200_PlayLevelResult._c__Hotfix0_ctor != null)
		{
			REQ_V200_PlayLevelResult._c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID()
	{
		XLua.DelegateBridge luaFunction = REQ_V200_PlayLevelResult.__Hotfix0_GetID;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		return REQ_V200_PlayLevelResult.nMsgID;
	}

	public override int GetLength()
	{
		XLua.DelegateBridge luaFunction = REQ_V200_PlayLevelResult.__Hotfix0_GetLength;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		int num = 0;
		// The id header is counted only for a top-level message, matching the same test in Save
		// and Load.
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(REQ_V200_PlayLevelResult.nMsgID);
		}
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.levelId);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isComplete);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.score);
		num += RENVIVIA.Translator.Serializer.GetByteLength(this.medal);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart);
		if (!this.isItemConsumeOnLevelStart)
		{
			// One byte for the item count, matching the single byte Save writes. Three items add 1
			// plus three short lengths.
			num++;
			foreach (CommonRewardType commonRewardType in this.equippedItemIdList)
			{
				num += RENVIVIA.Translator.Serializer.GetShortLength((short)commonRewardType);
			}
		}
		num += RENVIVIA.Translator.Serializer.GetMessageLength(this.inGameStat);
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		XLua.DelegateBridge luaFunction = REQ_V200_PlayLevelResult.__Hotfix0_Save;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				// The id goes out as four big-endian bytes, which Load swaps back before
				// comparing.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(REQ_V200_PlayLevelResult.nMsgID));
			}
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.levelId);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isComplete);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.score);
			RENVIVIA.Translator.Serializer.SaveByte(stream, this.medal);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);
			if (!this.isItemConsumeOnLevelStart)
			{
				// The count is stored in a single byte, so the reader sees a value from 0 to 255.
				stream.Write((byte)this.equippedItemIdList.Count);
				foreach (CommonRewardType v in this.equippedItemIdList)
				{
					RENVIVIA.Translator.Serializer.SaveShort(stream, (short)v);
				}
			}
			RENVIVIA.Translator.Serializer.SaveMessage(stream, this.inGameStat);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		XLua.DelegateBridge luaFunction = REQ_V200_PlayLevelResult.__Hotfix0_Load;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
				// A different id means the stream does not hold this message here, so loading
				// stops before any field is assigned.
				if (num != REQ_V200_PlayLevelResult.nMsgID)
				{
					throw new RENVIVIA.RENVIVIAException("REQ_V200_PlayLevelResult.Load() - Invalid message identifier");
				}
			}
			this.levelId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.isComplete = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			this.score = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.medal = RENVIVIA.Translator.Serializer.LoadByte(stream);
			this.isItemConsumeOnLevelStart = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			if (!this.isItemConsumeOnLevelStart)
			{
				// The list is cleared only in this branch. When the flag is true nothing is read
				// for it and its contents stay as they were.
				this.equippedItemIdList.Clear();
				int num2 = stream.ReadByte();
				for (int i = 0; i < num2; i++)
				{
					CommonRewardType item = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadShort(stream);
					this.equippedItemIdList.Add(item);
				}
			}
			// The stat object is filled in place, so it relies on the instance the constructor
			// created.
			RENVIVIA.Translator.Serializer.LoadMessage(stream, this.inGameStat);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		XLua.DelegateBridge luaFunction = REQ_V200_PlayLevelResult.__Hotfix0_SetSubMessageFlag;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp18(this, bSubMessageFlag);
		}
		else
		{
			// Both sides must agree on this flag before GetLength, Save or Load. Otherwise every
			// field is offset by the four-byte header.
			this.bSubMessageFlag = bSubMessageFlag;
		}
	}

	public override bool GetSubMessageFlag()
	{
		XLua.DelegateBridge luaFunction = REQ_V200_PlayLevelResult.__Hotfix0_GetSubMessageFlag;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp6(this);
		}
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;

	public const int nMsgID = 3481306;

	public uint levelId;

	public bool isComplete;

	public uint score;

	public byte medal;

	public bool isItemConsumeOnLevelStart;

	public System.Collections.Generic.List<CommonRewardType> equippedItemIdList;

	public RENVIVIAInGameStat inGameStat;

	/// <summary>
	/// Static override slots. When xLua assigns a delegate to one, the matching method forwards to
	/// it and skips its C# body.
	/// </summary>
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
}
