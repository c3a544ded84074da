/// <summary>
/// Holds the server's reply to a level result and converts it to and from a binary stream. The
/// reply carries a result code, score data, previous rank and score, two ranking lists and a
/// trailing item-consumption flag. GetLength sums the sizes of what Save writes, and Load reads the
/// same fields back in the same order into the instance's existing lists. Each ranking list is
/// framed by a two-byte big-endian count followed by its entries as nested messages. The id header
/// is skipped when the sub-message flag is set, and each public method routes to a static xLua
/// delegate instead when one is present.
/// </summary>
public sealed class RES_V200_PlayLevelResult : RENVIVIA.IMessage
{
	public RES_V200_PlayLevelResult()
	{
		// Both lists exist from construction so Load can clear and refill them and Save can
		// enumerate them.
		this.lstFriendLevelScoreRanking = new System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.lstServerLevelScoreRanking = new System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.bSubMessageFlag = false;
		if (RES_V200_PlayLevelResult._c__Hotfix0_ctor != null)
		{
			// Invoked after the lists are built, so a Lua constructor override sees non-null
			// collections.
			RES_V200_PlayLevelResult._c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID()
	{
		XLua.DelegateBridge luaFunction = RES_V200_PlayLevelResult.__Hotfix0_GetID;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		return RES_V200_PlayLevelResult.nMsgID;
	}

	public override int GetLength()
	{
		XLua.DelegateBridge luaFunction = RES_V200_PlayLevelResult.__Hotfix0_GetLength;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		int num = 0;
		// The header is counted only for a top-level message, matching Save and Load.
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(RES_V200_PlayLevelResult.nMsgID);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.resultCode);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.levelId);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isComplete);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.score);
		num += RENVIVIA.Translator.Serializer.GetByteLength(this.medal);
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.lastRank);
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.lastScore);
		// Two bytes for the friend list count, matching the Int16 Save writes.
		num += 2;
		foreach (RENVIVIA.IMessage message in this.lstFriendLevelScoreRanking)
		{
			// Each entry adds its own serialized size. If GetMessageLength reports 10 for each of
			// two entries, this list contributes 2 + 20 = 22 bytes.
			num += RENVIVIA.Translator.Serializer.GetMessageLength(message);
		}
		// The same two-byte prefix for the server list.
		num += 2;
		foreach (RENVIVIA.IMessage message2 in this.lstServerLevelScoreRanking)
		{
			num += RENVIVIA.Translator.Serializer.GetMessageLength(message2);
		}
		// The flag closes the message, so it is counted last, as Save writes it last.
		return num + RENVIVIA.Translator.Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		XLua.DelegateBridge luaFunction = RES_V200_PlayLevelResult.__Hotfix0_Save;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(RES_V200_PlayLevelResult.nMsgID));
			}
			RENVIVIA.Translator.Serializer.SaveInt(stream, this.resultCode);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.levelId);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isComplete);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.score);
			RENVIVIA.Translator.Serializer.SaveByte(stream, this.medal);
			RENVIVIA.Translator.Serializer.SaveInt(stream, this.lastRank);
			RENVIVIA.Translator.Serializer.SaveInt(stream, this.lastScore);
			// The count is narrowed to a signed 16-bit value and put in network order before the
			// entries follow.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder((short)this.lstFriendLevelScoreRanking.Count));
			foreach (RENVIVIA.IMessage v in this.lstFriendLevelScoreRanking)
			{
				RENVIVIA.Translator.Serializer.SaveMessage(stream, v);
			}
			stream.Write(System.Net.IPAddress.HostToNetworkOrder((short)this.lstServerLevelScoreRanking.Count));
			foreach (RENVIVIA.IMessage v2 in this.lstServerLevelScoreRanking)
			{
				RENVIVIA.Translator.Serializer.SaveMessage(stream, v2);
			}
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		XLua.DelegateBridge luaFunction = RES_V200_PlayLevelResult.__Hotfix0_Load;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
				// A wrong id means another message is at this position, so loading stops before
				// resultCode is read.
				if (num != RES_V200_PlayLevelResult.nMsgID)
				{
					throw new RENVIVIA.RENVIVIAException("RES_V200_PlayLevelResult.Load() - Invalid message identifier");
				}
			}
			this.resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
			this.levelId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.isComplete = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			this.score = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.medal = RENVIVIA.Translator.Serializer.LoadByte(stream);
			this.lastRank = RENVIVIA.Translator.Serializer.LoadInt(stream);
			this.lastScore = RENVIVIA.Translator.Serializer.LoadInt(stream);
			// Cleared first so entries from an earlier load do not mix with the new ones.
			this.lstFriendLevelScoreRanking.Clear();
			// Two bytes are read and swapped back to host order, then widened to int for the loop
			// bound.
			int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt16());
			for (int i = 0; i < num2; i++)
			{
				// Each element gets a fresh object, so list items never share an instance.
				FRIEND_LEVEL_SCORE_RANKINGINFO frilevscoraninf = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				RENVIVIA.Translator.Serializer.LoadMessage(stream, frilevscoraninf);
				this.lstFriendLevelScoreRanking.Add(frilevscoraninf);
			}
			// The server list is cleared and rebuilt in the same way, directly after the friend
			// list.
			this.lstServerLevelScoreRanking.Clear();
			int num3 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt16());
			for (int j = 0; j < num3; j++)
			{
				FRIEND_LEVEL_SCORE_RANKINGINFO frilevscoraninf2 = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				RENVIVIA.Translator.Serializer.LoadMessage(stream, frilevscoraninf2);
				this.lstServerLevelScoreRanking.Add(frilevscoraninf2);
			}
			// Read last to match its position at the end of Save.
			this.isItemConsumeOnLevelStart = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		XLua.DelegateBridge luaFunction = RES_V200_PlayLevelResult.__Hotfix0_SetSubMessageFlag;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp18(this, bSubMessageFlag);
		}
		else
		{
			// Writer and reader must agree on this flag, or the four-byte header throws every
			// field off.
			this.bSubMessageFlag = bSubMessageFlag;
		}
	}

	public override bool GetSubMessageFlag()
	{
		XLua.DelegateBridge luaFunction = RES_V200_PlayLevelResult.__Hotfix0_GetSubMessageFlag;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp6(this);
		}
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;

	/// <summary>
	/// The id written in the header and checked by Load. GetID returns it unless overridden.
	/// </summary>
	public const int nMsgID = 213420794;

	public int resultCode;

	public uint levelId;

	public bool isComplete;

	public uint score;

	public byte medal;

	public int lastRank;

	public int lastScore;

	public System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking;

	public System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking;

	public bool isItemConsumeOnLevelStart;

	/// <summary>
	/// Static override slots. When xLua sets one, the matching method forwards to the delegate and
	/// skips its own body.
	/// </summary>
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
}
