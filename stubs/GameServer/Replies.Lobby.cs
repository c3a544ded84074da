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
