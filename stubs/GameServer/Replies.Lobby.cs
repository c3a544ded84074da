// Stand-in for the game's server: the lobby's replies (a level's start popup, chapters, the beer park, the everyday and
// advance levels, notices), computed from the account.
using System;
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	// The lobby's functions and the levels at which they show and open: the beer park opens with the map's second chapter.
	public const int BearParkOpenLevel = LevelsPerChapter + 1;

	static IEnumerable<FunctionBean> Functions()
	{
		yield return new FunctionBean { id = (int)FunctionType.BEAR_PARK, showLevel = 1, openLevel = BearParkOpenLevel, isShowOpenNotice = true };
		yield return new FunctionBean { id = (int)FunctionType.EVERYDAY, showLevel = 1, openLevel = EveryDayOpenLevel, isShowOpenNotice = false };
		yield return new FunctionBean { id = (int)FunctionType.SPRIT_REWARD, showLevel = 1, openLevel = 1, isShowOpenNotice = false };
		yield return new FunctionBean { id = (int)FunctionType.INVITE, showLevel = 1, openLevel = 1, isShowOpenNotice = false };   // Replies.Invite.cs
		yield return new FunctionBean { id = (int)FunctionType.SHARE, showLevel = 1, openLevel = 1, isShowOpenNotice = false };
		yield return new FunctionBean { id = (int)FunctionType.ONEYUANGIFT, showLevel = 1, openLevel = 1, isShowOpenNotice = false };   // Replies.Shop.cs
		foreach (FunctionBean icon in IconFunctions())   // Replies.Functions.cs
			yield return icon;
	}

	// The everyday level: one a day (the game's), played up to DailyLevelPlays times (Replies.Events.cs).
	public const int EveryDayOpenLevel = 5;
	public const short FirstEveryDayLevel = 31001;

	// The everyday level's starts: the day and the tries taken that day, by account.
	readonly Dictionary<long, (long day, int plays)> dailyPlays = new Dictionary<long, (long day, int plays)>();

	public int DailyPlaysToday(User user)
	{
		return dailyPlays.TryGetValue(user.userNo, out var plays) && plays.day == Today() ? plays.plays : 0;
	}

	IMessage[] REQ_PlayDailyLevelLevelMain(REQ_PlayDailyLevelLevelMain req, User user)
	{
		if (user == null)
			return null;
		// Today's level, open while the day's tries last.
		return new IMessage[] { new XMSG.RES_PlayDailyLevelLevelMain { nLevel = FirstEveryDayLevel, canDailyLevel = DailyPlaysToday(user) < DailyLevelPlays, isHaveReward = false } };
	}

	IMessage[] REQ_DailyLevelLevelStart(XMSG.REQ_DailyLevelLevelStart req, User user)
	{
		if (user == null)
			return null;
		// A start takes one of the day's tries (no heart); with none left it is refused.
		XMSG.RES_DailyLevelLevelStart res = new XMSG.RES_DailyLevelLevelStart { levelId = FirstEveryDayLevel, txId = Now() };
		int plays = DailyPlaysToday(user);
		if (plays >= DailyLevelPlays)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_DAILY_LEVEL_IS_MAX_TIME;
		else
		{
			dailyPlays[user.userNo] = (Today(), ++plays);
			res.levelTimes = (byte)plays;
			res.equippedItemIdList.AddRange(req.equippedItemIdList);
		}
		return new IMessage[] { res };
	}

	IMessage[] REQ_PlayLevelMain(REQ_PlayLevelMain req, User user)
	{
		if (user == null)
			return null;
		long now = Now();
		user.RecoverHearts(now);
		// A level past the next one to play is not open.
		RES_PlayLevelMain res = new RES_PlayLevelMain { nPlayLevel = req.nPlayLevel, nHeart = (ushort)user.hearts, nRemainSec = (ushort)user.HeartRemainSecs(now) };
		if (req.nPlayLevel < 1 || req.nPlayLevel > user.CurrentLevel())
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_FAILED;
		return new IMessage[] { res };
	}
}

// The chapters' medal rewards: a chapter's bonus level (10000 + the chapter, as the CDN's StageInfo numbers it) holds three
// rewards, each for a number of the chapter's levels cleared with all three medals (gold), received once.
public partial class Replies
{
	public const int FirstBonusLevel = 10001;
	static readonly (byte gold, CommonRewardType reward, uint amount)[] ChapterRewards =
	{
		(3, CommonRewardType.CRT_FRIEND_COIN, 50), (6, CommonRewardType.CRT_HAMMER, 1), (LevelsPerChapter, CommonRewardType.CRT_RUBY, 10),
	};

	// The rewards received: bonus level -> the gold counts whose reward is taken, by account.
	readonly Dictionary<long, Dictionary<short, List<byte>>> chapterRewardsGot = new Dictionary<long, Dictionary<short, List<byte>>>();

	List<byte> ChapterRewardsGot(User user, short bonusLevel)
	{
		if (!chapterRewardsGot.TryGetValue(user.userNo, out Dictionary<short, List<byte>> got))
			chapterRewardsGot[user.userNo] = got = new Dictionary<short, List<byte>>();
		if (!got.TryGetValue(bonusLevel, out List<byte> list))
			got[bonusLevel] = list = new List<byte>();
		return list;
	}

	/// <summary>The chapter's levels cleared with three medals, or -1 for a level that is no chapter's bonus.</summary>
	static int GoldLevels(User user, short bonusLevel)
	{
		int chapter = bonusLevel - FirstBonusLevel + 1;
		if (chapter < 1 || chapter > Chapters)
			return -1;
		int gold = 0;
		for (int level = (chapter - 1) * LevelsPerChapter + 1; level <= chapter * LevelsPerChapter; level++)
			if (user.medals.TryGetValue((short)level, out byte medals) && medals == 3)
				gold++;
		return gold;
	}

	IMessage[] REQ_GetMapRewardInfo(REQ_GetMapRewardInfo req, User user)
	{
		if (user == null || GoldLevels(user, req.nPlayLevel) < 0)
			return null;
		RES_GetMapRewardInfo res = new RES_GetMapRewardInfo
		{
			level = req.nPlayLevel,
			chapterRewardInfoKeys = new List<byte>(),
			chapterRewardInfo = new List<Reward>(),
			bonusLevelFirstPassRewardInfoKeys = new List<byte>(),
			bonusLevelFirstPassRewardInfo = new List<List<Reward>>(),
			bonusLevelDailyPassRewardInfoKeys = new List<byte>(),
			bonusLevelDailyPassRewardInfo = new List<List<Reward>>(),
			chapterRewardGot = new List<byte>(ChapterRewardsGot(user, req.nPlayLevel)),
		};
		foreach (var r in ChapterRewards)
		{
			res.chapterRewardInfoKeys.Add(r.gold);
			res.chapterRewardInfo.Add(new Reward { rewardType = r.reward, rewardAmount = r.amount });
		}
		BonusRewardInfo(user, res);   // Replies.Bonus.cs
		return new IMessage[] { res };
	}

	IMessage[] REQ_ReceiveMapRewardMedalReward(REQ_ReceiveMapRewardMedalReward req, User user)
	{
		if (user == null)
			return null;
		RES_ReceiveMapRewardMedalReward res = new RES_ReceiveMapRewardMedalReward { nPlayLevel = req.nPlayLevel, medal = req.medal };
		int gold = GoldLevels(user, req.nPlayLevel);
		int index = Array.FindIndex(ChapterRewards, r => r.gold == req.medal);
		if (gold < 0 || index < 0 || gold < req.medal)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_MAP_REWARD_NOT_EXIST;
		else if (ChapterRewardsGot(user, req.nPlayLevel).Contains(req.medal))
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_MAP_REWARD_HAS_RECEIVED;
		if (res.nErrCode != 0)
			return new IMessage[] { res };
		ChapterRewardsGot(user, req.nPlayLevel).Add(req.medal);
		return new IMessage[] { Grant(user, ChapterRewards[index].reward, (int)ChapterRewards[index].amount), res };
	}
}

// The beer park: the advance levels of the CDN's park chapter "4000", played in their order once the park is open, each
// with its reward; all their medals give the big gift.
public partial class Replies
{
	public const short FirstAdvanceLevel = 32001;
	public const int AdvanceLevels = 5;
	static readonly (CommonRewardType reward, int amount)[] AdvanceRewards =
	{
		(CommonRewardType.CRT_FRIEND_COIN, 20), (CommonRewardType.CRT_HAMMER, 1), (CommonRewardType.CRT_FRIEND_COIN, 40), (CommonRewardType.CRT_REFRESH, 1), (CommonRewardType.CRT_RUBY, 5),
	};

	// The advance levels cleared, with their medals, by account.
	public readonly Dictionary<long, Dictionary<short, byte>> parkMedals = new Dictionary<long, Dictionary<short, byte>>();

	Dictionary<short, byte> ParkMedals(User user)
	{
		if (!parkMedals.TryGetValue(user.userNo, out Dictionary<short, byte> medals))
			parkMedals[user.userNo] = medals = new Dictionary<short, byte>();
		return medals;
	}

	IMessage[] REQ_AdvanceLevelList(REQ_AdvanceLevelList req, User user)
	{
		if (user == null)
			return null;
		Dictionary<short, byte> medals = ParkMedals(user);
		RES_AdvanceLevelList res = new RES_AdvanceLevelList { maxMedalCount = AdvanceLevels * 3, giftX = 0, giftY = 0, isGetGiftBox = ParkGiftTaken(user, ParkBigGift) };
		for (int i = 0; i < AdvanceLevels; i++)
		{
			short level = (short)(FirstAdvanceLevel + i);
			res.lstLevel.Add(new RES_AdvanceLevelInfo { level = level, rewardType = AdvanceRewards[i].reward, rewardAmount = AdvanceRewards[i].amount, posx = 120 * i, posy = 200 });
			if (medals.TryGetValue(level, out byte medal))
			{
				res.lstEnter.Add(new RES_AdvanceEnter { enterLevelID = level, enterMedal = medal, isGetMedal = ParkGiftTaken(user, level) });
				res.currentMedalCount += medal;
			}
		}
		res.levelInfoCount = (byte)res.lstLevel.Count;
		res.enterLevelCount = (byte)res.lstEnter.Count;
		res.lstGiftBox.Add(new RES_AdvanceGiftBox { giftType = ParkBigGiftReward, giftCount = ParkBigGiftAmount });   // Replies.ParkGifts.cs
		res.giftBoxCount = (byte)res.lstGiftBox.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_PlayAdvanceLevelMain(REQ_PlayAdvanceLevelMain req, User user)
	{
		if (user == null)
			return null;
		long now = Now();
		user.RecoverHearts(now);
		RES_PlayAdvanceLevelMain res = new RES_PlayAdvanceLevelMain { levelID = req.levelID, currentHeart = (short)user.hearts, replyHeartTime = (short)user.HeartRemainSecs(now) };
		// Open: the park itself, and the next advance level to play; one already cleared is refused as such.
		if (ParkMedals(user).ContainsKey(req.levelID))
			res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_ADVANCE_LEVEL_CLEAR;
		else if (user.CurrentLevel() < BearParkOpenLevel || req.levelID != FirstAdvanceLevel + ParkMedals(user).Count)
			res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_FAILED;
		return new IMessage[] { res };
	}
}

// The beer park's results: an advance level played to its end.
public partial class Replies
{
	IMessage[] REQ_PlayAdvanceLevelResult(REQ_PlayAdvanceLevelResult req, User user)
	{
		if (user == null)
			return null;
		RES_PlayAdvanceLevelResult res = new RES_PlayAdvanceLevelResult { levelID = req.levelId, isComplete = req.isComplete, score = req.score, medal = req.medal };
		Dictionary<short, byte> medals = ParkMedals(user);
		// Only the next advance level to play has a result; one already cleared is refused as such.
		if (medals.ContainsKey(req.levelId))
			res.resultCode = (int)DRAVARIA2_ERROR_CODE.ERR_ADVANCE_LEVEL_CLEAR;
		else if (req.levelId != FirstAdvanceLevel + medals.Count)
			res.resultCode = (int)DRAVARIA2_ERROR_CODE.ERR_FAILED;
		else if (req.isComplete && req.medal > 0)
		{
			// A clear keeps its medals, which opens the next advance level, and gives back the heart the start took.
			medals[req.levelId] = req.medal;
			user.hearts = Math.Min(MaxHearts, user.hearts + 1);
		}
		return new IMessage[] { res, AssetSync(user, Now()) };
	}
}
