/*
 * Serializes the daily-level main screen response: error code, level, two ranking lists of
 * FRIEND_LEVEL_SCORE_RANKINGINFO entries, and an optional cost reward. Each ranking list is
 * preceded by a short count, and its entries go through Serializer's message helpers. The reward
 * section sits behind two flags: isHaveReward appears only when canDailyLevel is true, and the
 * reward's type and amount only when both are true. Save, Load and GetLength follow the same order
 * and branches, so a field added to one must be added to all three.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace XMSG
{
	public sealed class RES_PlayDailyLevelLevelMain : IMessage
	{
		public const int nMsgID = 10907;

		private bool bSubMessageFlag;

		public int nErrCode;

		public short nLevel;

		/// <summary>
		/// Save writes this field as it stands, and Load uses it as the entry count. It has to
		/// equal lstFriendLevelScoreRanking.Count for the list to read back whole.
		/// </summary>
		public short lstFriendLevelScoreRankingCount;

		public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking;

		/// <summary>
		/// The same rule applies here: this field must equal levelScoreRanking.Count.
		/// </summary>
		public short levelScoreRankingCount;

		public List<FRIEND_LEVEL_SCORE_RANKINGINFO> levelScoreRanking;

		public bool canDailyLevel;

		public bool isHaveReward;

		/// <summary>
		/// Read or written only when canDailyLevel and isHaveReward are both true. Load creates a
		/// new Reward only in that case.
		/// </summary>
		public Reward costReward;

		public RES_PlayDailyLevelLevelMain()
		{
			this.lstFriendLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
			this.levelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
			this.bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return 10907;
		}

		public override int GetLength()
		{
			int num = 0;
			if (!this.bSubMessageFlag)
			{
				num += Serializer.GetIntLength(10907);
			}
			num += Serializer.GetIntLength(this.nErrCode);
			num += Serializer.GetShortLength(this.nLevel);
			num += Serializer.GetShortLength(this.lstFriendLevelScoreRankingCount);
			for (int i = 0; i < this.lstFriendLevelScoreRanking.Count; i++)
			{
				// Entry sizes come from Serializer.GetMessageLength, which pairs with the
				// SaveMessage calls in Save.
				num += Serializer.GetMessageLength(this.lstFriendLevelScoreRanking[i]);
			}
			num += Serializer.GetShortLength(this.levelScoreRankingCount);
			for (int i = 0; i < this.levelScoreRanking.Count; i++)
			{
				num += Serializer.GetMessageLength(this.levelScoreRanking[i]);
			}
			num += Serializer.GetBooleanLength(this.canDailyLevel);
			if (this.canDailyLevel)
			{
				num += Serializer.GetBooleanLength(this.isHaveReward);
				if (this.isHaveReward)
				{
					// Both reward values are sized as ints, matching the int casts in Save.
					num += Serializer.GetIntLength((int)this.costReward.rewardType);
					num += Serializer.GetIntLength((int)this.costReward.rewardAmount);
				}
			}
			return num;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(10907));
			}
			Serializer.SaveInt(stream, this.nErrCode);
			Serializer.SaveShort(stream, this.nLevel);
			Serializer.SaveShort(stream, this.lstFriendLevelScoreRankingCount);
			for (int i = 0; i < this.lstFriendLevelScoreRanking.Count; i++)
			{
				Serializer.SaveMessage(stream, this.lstFriendLevelScoreRanking[i]);
			}
			Serializer.SaveShort(stream, this.levelScoreRankingCount);
			for (int i = 0; i < this.levelScoreRanking.Count; i++)
			{
				Serializer.SaveMessage(stream, this.levelScoreRanking[i]);
			}
			Serializer.SaveBoolean(stream, this.canDailyLevel);
			if (this.canDailyLevel)
			{
				Serializer.SaveBoolean(stream, this.isHaveReward);
				if (this.isHaveReward)
				{
					Serializer.SaveInt(stream, (int)this.costReward.rewardType);
					// The unsigned amount is written as a signed int. An amount of 3000000000 goes
					// out as -1294967296, and the uint cast in Load restores 3000000000.
					Serializer.SaveInt(stream, (int)this.costReward.rewardAmount);
				}
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nNetOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nNetOrder != 10907)
				{
					throw new RENVIVIAException("RES_PlayDailyLevelLevelMain.Load() - Invalid message identifier");
				}
			}
			this.nErrCode = Serializer.LoadInt(stream);
			this.nLevel = Serializer.LoadShort(stream);
			// Clearing before reading keeps a reused instance from mixing old and new entries.
			this.lstFriendLevelScoreRanking.Clear();
			this.lstFriendLevelScoreRankingCount = Serializer.LoadShort(stream);
			for (int i = 0; i < this.lstFriendLevelScoreRankingCount; i++)
			{
				FRIEND_LEVEL_SCORE_RANKINGINFO member = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				Serializer.LoadMessage(stream, member);
				this.lstFriendLevelScoreRanking.Add(member);
			}
			this.levelScoreRanking.Clear();
			this.levelScoreRankingCount = Serializer.LoadShort(stream);
			for (int i = 0; i < this.levelScoreRankingCount; i++)
			{
				FRIEND_LEVEL_SCORE_RANKINGINFO member2 = new FRIEND_LEVEL_SCORE_RANKINGINFO();
				Serializer.LoadMessage(stream, member2);
				this.levelScoreRanking.Add(member2);
			}
			this.canDailyLevel = Serializer.LoadBoolean(stream);
			// When canDailyLevel is false, isHaveReward and costReward keep their previous values.
			if (this.canDailyLevel)
			{
				this.isHaveReward = Serializer.LoadBoolean(stream);
				if (this.isHaveReward)
				{
					this.costReward = new Reward();
					this.costReward.rewardType = (CommonRewardType)Serializer.LoadInt(stream);
					this.costReward.rewardAmount = (uint)Serializer.LoadInt(stream);
				}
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
