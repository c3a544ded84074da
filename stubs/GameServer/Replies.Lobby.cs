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
	}

	// The everyday level: one a server day (UTC), played up to DailyLevelPlays times (Replies.Events.cs).
	public const int EveryDayOpenLevel = 5;
	public const short FirstEveryDayLevel = 31001;

	IMessage[] REQ_GetDailyLevelRankList(REQ_GetDailyLevelRankList req, User user)
	{
		return new IMessage[] { new RES_GetDailyLevelRankList { curPage = req.curPage, maxPage = 1 } };
	}

	IMessage[] REQ_GetDailyLevelKingRankList(REQ_GetDailyLevelKingRankList req, User user)
	{
		return new IMessage[] { new RES_GetDailyLevelKingRankList { curPage = req.curPage, maxPage = 1 } };
	}

	IMessage[] REQ_PlayDailyLevelLevelMain(REQ_PlayDailyLevelLevelMain req, User user)
	{
		if (user == null)
			return null;
		// Today's level, open while the day's tries last.
		return new IMessage[] { new XMSG.RES_PlayDailyLevelLevelMain { nLevel = FirstEveryDayLevel, canDailyLevel = true, isHaveReward = false } };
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
