/*
 * Serializes the server's result for a finished daily level: result code, level, score, completion
 * flag, and two ranking lists, each prefixed by a one-byte count. No field here depends on a flag
 * or code, so every message carries the full layout whatever resultCode holds. Save writes the
 * count fields rather than the list sizes. Load relies on those counts to know how many
 * FRIEND_LEVEL_SCORE_RANKINGINFO entries to read.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace XMSG
{
	public sealed class RES_PlayDailyLevelLevelResult : IMessage
	{
		public const int nMsgID = 10911;

		private bool bSubMessageFlag;

		public int resultCode;

		public int levelId;

		public int score;

		public byte medal;

		public bool isComplete;

		/// <summary>
		/// A byte count, so at most 255 entries can be announced. Load reads exactly this many
		/// entries, so it has to match the list's size.
		/// </summary>
		public byte lstFriendLevelScoreRankingCount;

		public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking;

		public byte levelScoreRankingCount;

		public List<FRIEND_LEVEL_SCORE_RANKINGINFO> levelScoreRanking;

		public RES_PlayDailyLevelLevelResult()
		{
			this.lstFriendLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
			this.levelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
			this.bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return 10911;
		}

		public override int GetLength()
		{
			int num = 0;
			if (!this.bSubMessageFlag)
			{
				num += Serializer.GetIntLength(10911);
			}
			num += Serializer.GetIntLength(this.resultCode);
			num += Serializer.GetIntLength(this.levelId);
			num += Serializer.GetIntLength(this.score);
			num += Serializer.GetBooleanLength(this.isComplete);
			num += Serializer.GetByteLength(this.lstFriendLevelScoreRankingCount);
			// The foreach adds the size of every entry actually in the list. The count byte is
			// sized separately, from its own field.
			foreach (FRIEND_LEVEL_SCORE_RANKINGINFO current in this.lstFriendLevelScoreRanking)
			{
				num += Serializer.GetMessageLength(current);
			}
			num += Serializer.GetByteLength(this.levelScoreRankingCount);
			foreach (FRIEND_LEVEL_SCORE_RANKINGINFO current2 in this.levelScoreRanking)
			{
				num += Serializer.GetMessageLength(current2);
			}
			return num;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				// HostToNetworkOrder puts 10911 on the stream high-order byte first, whatever the
				// machine's byte order.
				stream.Write(IPAddress.HostToNetworkOrder(10911));
			}
			Serializer.SaveInt(stream, this.resultCode);
			Serializer.SaveInt(stream, this.levelId);
			Serializer.SaveInt(stream, this.score);
			Serializer.SaveBoolean(stream, this.isComplete);
			Serializer.SaveByte(stream, this.lstFriendLevelScoreRankingCount);
			foreach (FRIEND_LEVEL_SCORE_RANKINGINFO current in this.lstFriendLevelScoreRanking)
			{
				Serializer.SaveMessage(stream, current);
			}
			Serializer.SaveByte(stream, this.levelScoreRankingCount);
			foreach (FRIEND_LEVEL_SCORE_RANKINGINFO current2 in this.levelScoreRanking)
			{
				Serializer.SaveMessage(stream, current2);
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nNetOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				// A mismatch throws before any field of this instance is assigned.
				if (nNetOrder != 10911)
				{
					throw new RENVIVIAException("RES_PlayDailyLevelLevelResult.Load() - Invalid message identifier");
				}
			}
			this.resultCode = Serializer.LoadInt(stream);
			this.levelId = Serializer.LoadInt(stream);
			this.score = Serializer.LoadInt(stream);
			this.isComplete = Serializer.LoadBoolean(stream);
			this.lstFriendLevelScoreRanking.Clear();
			this.lstFriendLevelScoreRankingCount = Serializer.LoadByte(stream);
			for (int i = 0; i < this.lstFriendLevelScoreRankingCount; i++)
			{
				FRIEND_LEVEL_SCORE_RANKINGINFO member = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				Serializer.LoadMessage(stream, member);
				this.lstFriendLevelScoreRanking.Add(member);
			}
			this.levelScoreRanking.Clear();
			// The second list is read only after the first is fully consumed. A first count that
			// differs from the entries written shifts every later read.
			this.levelScoreRankingCount = Serializer.LoadByte(stream);
			for (int i = 0; i < this.levelScoreRankingCount; i++)
			{
				FRIEND_LEVEL_SCORE_RANKINGINFO member2 = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				Serializer.LoadMessage(stream, member2);
				this.levelScoreRanking.Add(member2);
			}
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}
}
