// Stand-in for the game's server: a chapter's bonus level (10000 + the chapter, the CDN's mapdata_bonus_<chapter>),
// open once all the chapter's levels are gold: its start popup, its result recorded (best medal and score, the first
// clear and the day's clears) with the reward of its medals, and the reward tables its chapter's reward popup shows.
using System;
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	// The bonus level's reward by its medals (1 to 3): for its first clear, and for each later clear up to
	// BonusDailyRewards times a day.
	public const byte BonusDailyRewards = 3;
	static readonly uint[] BonusFirstPassCoins = { 30, 40, 50 };
	static readonly uint[] BonusDailyPassCoins = { 10, 15, 20 };

	public class BonusPlay
	{
		public byte medal;   // the best medals of a clear (0: not cleared yet)
		public int score;   // the best score of a clear
		public DateTime day;   // the game's day of the clears counted in dailyPasses
		public byte dailyPasses;
	}

	// The bonus levels played, by account.
	public readonly Dictionary<long, Dictionary<short, BonusPlay>> bonusPlays = new Dictionary<long, Dictionary<short, BonusPlay>>();

	BonusPlay BonusPlayOf(User user, short bonusLevel)
	{
		if (!bonusPlays.TryGetValue(user.userNo, out Dictionary<short, BonusPlay> plays))
			bonusPlays[user.userNo] = plays = new Dictionary<short, BonusPlay>();
		if (!plays.TryGetValue(bonusLevel, out BonusPlay play))
			plays[bonusLevel] = play = new BonusPlay();
		if (play.day != TodaysDate())
		{
			play.day = TodaysDate();
			play.dailyPasses = 0;
		}
		return play;
	}

	/// <summary>The bonus level's reward tables and the account's clears, in its chapter's reward info.</summary>
	void BonusRewardInfo(User user, RES_GetMapRewardInfo res)
	{
		for (byte medal = 1; medal <= 3; medal++)
		{
			res.bonusLevelFirstPassRewardInfoKeys.Add(medal);
			res.bonusLevelFirstPassRewardInfo.Add(new List<Reward> { new Reward { rewardType = CommonRewardType.CRT_FRIEND_COIN, rewardAmount = BonusFirstPassCoins[medal - 1] } });
			res.bonusLevelDailyPassRewardInfoKeys.Add(medal);
			res.bonusLevelDailyPassRewardInfo.Add(new List<Reward> { new Reward { rewardType = CommonRewardType.CRT_FRIEND_COIN, rewardAmount = BonusDailyPassCoins[medal - 1] } });
		}
		BonusPlay play = BonusPlayOf(user, res.level);
		res.bonusLevelDailyRewardTimes = BonusDailyRewards;
		res.bonusLevelIsFirstPass = play.medal > 0;
		res.bonusLevelDailyPassTimes = play.dailyPasses;
	}

	IMessage[] REQ_V120_PlayBonusLevelMain(REQ_V120_PlayBonusLevelMain req, User user)
	{
		// Open only when every level of its chapter is gold.
		if (user == null || GoldLevels(user, req.nPlayBonusLevel) < LevelsPerChapter)
			return null;
		long now = Now();
		user.RecoverHearts(now);
		return new IMessage[] { new RES_V120_PlayBonusLevelMain { nPlayBonusLevel = req.nPlayBonusLevel, nHeart = (short)user.hearts, nRemainSec = (short)user.HeartRemainSecs(now) } };
	}

	IMessage[] REQ_V200_BonusLevelResult(REQ_V200_BonusLevelResult req, User user)
	{
		if (user == null)
			return null;
		short level = (short)req.levelId;
		RES_V200_BonusLevelResult res = new RES_V200_BonusLevelResult { levelId = req.levelId, score = req.score, medal = req.medal, isComplete = req.isComplete, isItemConsumeOnLevelStart = req.isItemConsumeOnLevelStart };
		List<IMessage> replies = new List<IMessage>();
		if (GoldLevels(user, level) < LevelsPerChapter)
			res.resultCode = (int)DRAVARIA2_ERROR_CODE.ERR_FAILED;
		else
		{
			BonusPlay play = BonusPlayOf(user, level);
			res.prevMedal = play.medal;
			if (req.isComplete && req.medal > 0)
			{
				// A clear keeps the best medals and score and gives back the heart the start took; the first clear pays the
				// first-pass reward of its medals, a later one the day's while the day's rewards last.
				int medal = Math.Min((int)req.medal, 3);
				uint coins = play.medal == 0 ? BonusFirstPassCoins[medal - 1] : play.dailyPasses < BonusDailyRewards ? BonusDailyPassCoins[medal - 1] : 0;
				if (play.medal > 0)
					play.dailyPasses++;
				play.medal = Math.Max(play.medal, req.medal);
				play.score = Math.Max(play.score, req.score);
				user.hearts = Math.Min(MaxHearts, user.hearts + 1);
				if (coins > 0)
				{
					res.rewardType = (int)CommonRewardType.CRT_FRIEND_COIN;
					res.rewardAmount = (int)coins;
					replies.Add(Grant(user, CommonRewardType.CRT_FRIEND_COIN, (int)coins));
				}
			}
			Console.WriteLine("[GameServer] bonus level " + level + " of " + user.userNo + ": score " + req.score + ", medals " + req.medal + (req.isComplete ? " (cleared)" : " (failed)") + "; best " + play.medal + ", " + play.score);
		}
		replies.Add(res);
		replies.Add(AssetSync(user, Now()));
		return replies.ToArray();
	}
}
