/// <summary>
/// Holds the extended server reply to a level result and converts it to and from a binary stream.
/// Beside the score fields it carries two ranking lists, ranking and overtaking sub-messages,
/// reward info, level-skip goods and a map of purchasable goods keyed by uint. GetLength adds up
/// the fields Save writes, and Load reads them in that order into objects the constructor already
/// created. The two lists and the map are each framed by a four-byte big-endian count, and nested
/// objects go through the serializer's message routines. The id header depends on the sub-message
/// flag, and each public method forwards to a static xLua delegate when one is set.
/// </summary>
public sealed class RES_V250_PlayLevelResult : RENVIVIA.IMessage
{
	public RES_V250_PlayLevelResult()
	{
		// All lists, nested messages and the map are allocated here. Save and GetLength use them
		// directly and Load fills the nested ones in place, so none of them may be null.
		this.lstFriendLevelScoreRanking = new System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.lstServerLevelScoreRanking = new System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.oPlayRanking = new LEVE_PLAY_RANKING();
		this.oLevelOvertaking = new LEVEL_FRIENDS_OVERTAKING();
		this.oRankingRewardInfo = new RANKING_SHARE_REWARD();
		this.levelSkipGoods = new GAMEGOODS_V120();
		this.purchasableGoods = new System.Collections.Generic.Dictionary<uint, GAMEGOODS_V120>();
		this.bSubMessageFlag = false;
		// Runs after every field is allocated, so a Lua constructor override sees complete
		// objects.
		if (RES_V250_PlayLevelResult._c__Hotfix0_ctor != null)
		{
			RES_V250_PlayLevelResult._c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
		}
	}

	public override int GetID()
	{
		XLua.DelegateBridge luaFunction = RES_V250_PlayLevelResult.__Hotfix0_GetID;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		return RES_V250_PlayLevelResult.nMsgID;
	}

	public override int GetLength()
	{
		XLua.DelegateBridge luaFunction = RES_V250_PlayLevelResult.__Hotfix0_GetLength;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp8(this);
		}
		int num = 0;
		// The four-byte id header is counted only for a top-level message, as Save and Load also
		// check.
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(RES_V250_PlayLevelResult.nMsgID);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.resultCode);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.levelId);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isComplete);
		// isLevelSkip sits between isComplete and score. It must keep that position in all three
		// methods, or every later field is read at the wrong offset.
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isLevelSkip);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.score);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.medal);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.bonusCoinGather);
		// Four bytes for each list count, matching the Int32 Save writes.
		num += 4;
		foreach (RENVIVIA.IMessage message in this.lstFriendLevelScoreRanking)
		{
			num += RENVIVIA.Translator.Serializer.GetMessageLength(message);
		}
		num += 4;
		foreach (RENVIVIA.IMessage message2 in this.lstServerLevelScoreRanking)
		{
			num += RENVIVIA.Translator.Serializer.GetMessageLength(message2);
		}
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isRankingChange);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isLevelOvertaking);
		// Nested objects are measured with GetMessageLength, which has to agree with what
		// SaveMessage writes for them.
		num += RENVIVIA.Translator.Serializer.GetMessageLength(this.oPlayRanking);
		num += RENVIVIA.Translator.Serializer.GetMessageLength(this.oLevelOvertaking);
		num += RENVIVIA.Translator.Serializer.GetMessageLength(this.oRankingRewardInfo);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart);
		num += RENVIVIA.Translator.Serializer.GetMessageLength(this.levelSkipGoods);
		// A four-byte map count. Each entry then adds a uint key and a goods message, so two
		// entries add 4 plus two key lengths plus two message lengths.
		num += 4;
		foreach (System.Collections.Generic.KeyValuePair<uint, GAMEGOODS_V120> keyValuePair in this.purchasableGoods)
		{
			num += RENVIVIA.Translator.Serializer.GetUIntLength(keyValuePair.Key);
			num += RENVIVIA.Translator.Serializer.GetMessageLength(keyValuePair.Value);
		}
		// The result must equal the bytes Save produces, so any field added to Save needs a
		// matching term here.
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		XLua.DelegateBridge luaFunction = RES_V250_PlayLevelResult.__Hotfix0_Save;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(RES_V250_PlayLevelResult.nMsgID));
			}
			RENVIVIA.Translator.Serializer.SaveInt(stream, this.resultCode);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.levelId);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isComplete);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isLevelSkip);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.score);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.medal);
			RENVIVIA.Translator.Serializer.SaveUInt(stream, this.bonusCoinGather);
			// Counts are full Int32 values in network order, written directly rather than through
			// the serializer.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstFriendLevelScoreRanking.Count));
			foreach (RENVIVIA.IMessage v in this.lstFriendLevelScoreRanking)
			{
				RENVIVIA.Translator.Serializer.SaveMessage(stream, v);
			}
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.lstServerLevelScoreRanking.Count));
			foreach (RENVIVIA.IMessage v2 in this.lstServerLevelScoreRanking)
			{
				RENVIVIA.Translator.Serializer.SaveMessage(stream, v2);
			}
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isRankingChange);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isLevelOvertaking);
			// Nested objects are written with no count or presence marker, so Load expects every
			// one of them in this order.
			RENVIVIA.Translator.Serializer.SaveMessage(stream, this.oPlayRanking);
			RENVIVIA.Translator.Serializer.SaveMessage(stream, this.oLevelOvertaking);
			RENVIVIA.Translator.Serializer.SaveMessage(stream, this.oRankingRewardInfo);
			RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);
			RENVIVIA.Translator.Serializer.SaveMessage(stream, this.levelSkipGoods);
			// The map count is written the same way as the list counts, followed by each key and
			// its goods message.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.purchasableGoods.Count));
			foreach (System.Collections.Generic.KeyValuePair<uint, GAMEGOODS_V120> keyValuePair in this.purchasableGoods)
			{
				// The key precedes its value, and Load reads them in that order.
				RENVIVIA.Translator.Serializer.SaveUInt(stream, keyValuePair.Key);
				RENVIVIA.Translator.Serializer.SaveMessage(stream, keyValuePair.Value);
			}
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		XLua.DelegateBridge luaFunction = RES_V250_PlayLevelResult.__Hotfix0_Load;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp14(this, stream);
		}
		else
		{
			if (!this.bSubMessageFlag)
			{
				// The header check runs only for a top-level message, mirroring Save.
				int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (num != RES_V250_PlayLevelResult.nMsgID)
				{
					// Thrown before any field is assigned, so the instance keeps its previous
					// values.
					throw new RENVIVIA.RENVIVIAException("RES_V250_PlayLevelResult.Load() - Invalid message identifier");
				}
			}
			this.resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
			this.levelId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.isComplete = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			// Read right after isComplete, matching where Save writes it.
			this.isLevelSkip = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			this.score = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.medal = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.bonusCoinGather = RENVIVIA.Translator.Serializer.LoadUInt(stream);
			this.lstFriendLevelScoreRanking.Clear();
			// A four-byte count. A negative decoded value makes the loop run zero times.
			int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < num2; i++)
			{
				FRIEND_LEVEL_SCORE_RANKINGINFO frilevscoraninf = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				RENVIVIA.Translator.Serializer.LoadMessage(stream, frilevscoraninf);
				this.lstFriendLevelScoreRanking.Add(frilevscoraninf);
			}
			this.lstServerLevelScoreRanking.Clear();
			int num3 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int j = 0; j < num3; j++)
			{
				FRIEND_LEVEL_SCORE_RANKINGINFO frilevscoraninf2 = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				RENVIVIA.Translator.Serializer.LoadMessage(stream, frilevscoraninf2);
				this.lstServerLevelScoreRanking.Add(frilevscoraninf2);
			}
			this.isRankingChange = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			this.isLevelOvertaking = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			// These fill the instances the constructor created rather than replacing them.
			RENVIVIA.Translator.Serializer.LoadMessage(stream, this.oPlayRanking);
			RENVIVIA.Translator.Serializer.LoadMessage(stream, this.oLevelOvertaking);
			RENVIVIA.Translator.Serializer.LoadMessage(stream, this.oRankingRewardInfo);
			this.isItemConsumeOnLevelStart = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
			RENVIVIA.Translator.Serializer.LoadMessage(stream, this.levelSkipGoods);
			// Cleared first so a reused instance does not keep goods from an earlier load.
			this.purchasableGoods.Clear();
			int num4 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int k = 0; k < num4; k++)
			{
				uint key = RENVIVIA.Translator.Serializer.LoadUInt(stream);
				GAMEGOODS_V120 gamegoods_V = new GAMEGOODS_V120();
				RENVIVIA.Translator.Serializer.LoadMessage(stream, gamegoods_V);
				// Dictionary.Add throws on a repeated key, so a stream carrying a duplicate key
				// stops loading at that entry.
				this.purchasableGoods.Add(key, gamegoods_V);
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		XLua.DelegateBridge luaFunction = RES_V250_PlayLevelResult.__Hotfix0_SetSubMessageFlag;
		if (luaFunction != null)
		{
			luaFunction.__Gen_Delegate_Imp18(this, bSubMessageFlag);
		}
		else
		{
			// Must match on both ends. A mismatch shifts every field by the four-byte header.
			this.bSubMessageFlag = bSubMessageFlag;
		}
	}

	public override bool GetSubMessageFlag()
	{
		XLua.DelegateBridge luaFunction = RES_V250_PlayLevelResult.__Hotfix0_GetSubMessageFlag;
		if (luaFunction != null)
		{
			return luaFunction.__Gen_Delegate_Imp6(this);
		}
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;

	/// <summary>
	/// The id written in the header and checked by Load. GetID returns it unless a delegate
	/// overrides the call.
	/// </summary>
	public const int nMsgID = 114613306;

	public int resultCode;

	public uint levelId;

	public bool isComplete;

	public bool isLevelSkip;

	public uint score;

	public uint medal;

	public uint bonusCoinGather;

	public System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking;

	public System.Collections.Generic.List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking;

	public bool isRankingChange;

	public bool isLevelOvertaking;

	public LEVE_PLAY_RANKING oPlayRanking;

	public LEVEL_FRIENDS_OVERTAKING oLevelOvertaking;

	public RANKING_SHARE_REWARD oRankingRewardInfo;

	public bool isItemConsumeOnLevelStart;

	public GAMEGOODS_V120 levelSkipGoods;

	/// <summary>
	/// Keyed by a uint that is written just before each goods message.
	/// </summary>
	public System.Collections.Generic.Dictionary<uint, GAMEGOODS_V120> purchasableGoods;

	/// <summary>
	/// Static override slots. A delegate assigned here by xLua replaces the matching method's C#
	/// body.
	/// </summary>
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	private static XLua.DelegateBridge __Hotfix0_GetID;

	private static XLua.DelegateBridge __Hotfix0_GetLength;

	private static XLua.DelegateBridge __Hotfix0_Save;

	private static XLua.DelegateBridge __Hotfix0_Load;

	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;

	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
}
