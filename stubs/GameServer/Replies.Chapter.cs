// Stand-in for the game's server: the chapter gate's replies (the map's chapters after the first open with keys, rubies
// or friends' help), computed from the account: the friends' help counted, the help asked (mail to each friend) and the
// unlock that pays its price.
using System;
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	// The price of each chapter after the first, besides its KeysToOpen keys: rubies, or this many friends' help.
	public const int RubiesToOpen = 60;
	public const int HelpsToOpen = 3;
	public const int HelpAsksADay = 5;

	/// <summary>The friends who helped open this chapter (counted from 1).</summary>
	static HashSet<long> Helpers(User user, int stage)
	{
		if (!user.chapterHelpers.TryGetValue(stage, out HashSet<long> helpers))
			user.chapterHelpers[stage] = helpers = new HashSet<long>();
		return helpers;
	}

	IMessage[] REQ_GetStageOpenFriendHelpTimes(REQ_GetStageOpenFriendHelpTimes req, User user)
	{
		if (user == null)
			return null;
		return new IMessage[] { new RES_GetStageOpenFriendHelpTimes { nUnlockStage = req.nUnlockStage, friendHelpTimes = (short)Helpers(user, req.nUnlockStage).Count } };
	}

	IMessage[] REQ_GetStageOpenFriendHelpList(REQ_GetStageOpenFriendHelpList req, User user)
	{
		if (user == null)
			return null;
		// The friends, those who helped with the next chapter (marked) and those asked today (sent).
		RES_GetStageOpenFriendHelpList res = new RES_GetStageOpenFriendHelpList { levelRankList = new List<RES_GetFriendListData>(), markList = new List<long>(Helpers(user, user.lastUnlockStage + 1)), sendList = new List<long>(), maxHelpTimes = HelpAsksADay };
		foreach (long no in user.friends)
		{
			User friend = usersByNo[no];
			res.levelRankList.Add(new RES_GetFriendListData { rank = res.levelRankList.Count + 1, number = no, mid = friend.uid, name = friend.name ?? friend.uid, iconUrl = friend.iconUrl ?? string.Empty, maxLevel = (short)(friend.CurrentLevel() - 1) });
			if (Today(user.chapterHelpAsked, no))
				res.sendList.Add(no);
		}
		res.helpTimes = (byte)res.sendList.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_StageOpenReqFriendHelp(REQ_StageOpenReqFriendHelp req, User user)
	{
		if (user == null)
			return null;
		RES_StageOpenReqFriendHelp res = new RES_StageOpenReqFriendHelp();
		int asked = 0;
		foreach (long no in user.friends)
			if (Today(user.chapterHelpAsked, no))
				asked++;
		List<long> friends = req.friendNoList ?? new List<long>();
		if (friends.Exists(no => !user.friends.Contains(no)))
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_FRIEND;
		else if (asked + friends.Count > HelpAsksADay)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_ASK_FOR_HEART_UPPER_LIMIT;
		else
		{
			// Each friend once a day; the request waits in the friend's mailbox, where helping counts for this account.
			foreach (long no in friends)
			{
				if (Today(user.chapterHelpAsked, no))
					continue;
				user.chapterHelpAsked[no] = TodaysDate();
				FriendMail(user, usersByNo[no], MailType.MT_STAGE_OPEN, 0);
			}
			Console.WriteLine("[GameServer] help asked " + user.userNo + " stage " + req.nStageLevel + ": " + string.Join(",", friends));
		}
		return new IMessage[] { res };
	}

	/// <summary>A friend's request for help with a chapter, received: the friend helped open the asker's next chapter.</summary>
	void HelpedWithChapter(User helper, MAILINFO_V220 mail)
	{
		if (mail.nMailType == (int)MailType.MT_STAGE_OPEN && usersByNo.TryGetValue(mail.playerNum, out User asker))
			Helpers(asker, asker.lastUnlockStage + 1).Add(helper.userNo);
	}

	IMessage[] REQ_StageOpen(REQ_StageOpen req, User user)
	{
		if (user == null)
			return null;
		RES_StageOpen res = new RES_StageOpen { nUnlockStage = req.nUnlockStage, nOpenMoneyType = req.nOpenMoneyType };
		List<IMessage> replies = new List<IMessage>();
		int stage = req.nUnlockStage;
		user.items.TryGetValue(CommonRewardType.CRT_MAP_KEY, out int keys);
		// Only the next chapter opens, once its first level is reached.
		if (stage != user.lastUnlockStage + 1 || stage > Chapters || user.CurrentLevel() <= (stage - 1) * LevelsPerChapter)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_INVALID_ITEMTYPE;
		else if (req.nOpenMoneyType == (byte)ChapterUnlockRequirementType.FRIEND_HELP && Helpers(user, stage).Count < HelpsToOpen)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_FRIEND;
		else if (req.nOpenMoneyType == (byte)ChapterUnlockRequirementType.KEY && keys < KeysToOpen)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_ITEM;
		else if (req.nOpenMoneyType == (byte)ChapterUnlockRequirementType.RUBY && user.rubies < RubiesToOpen)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY;
		else if (req.nOpenMoneyType < 1 || req.nOpenMoneyType > 3)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_INVALID_ITEMTYPE;
		else
		{
			// Paid: the keys or rubies are taken (friends' help costs nothing), and the chapter is open.
			if (req.nOpenMoneyType == (byte)ChapterUnlockRequirementType.KEY)
			{
				user.items[CommonRewardType.CRT_MAP_KEY] = keys - KeysToOpen;
				RES_RefreshInven inven = new RES_RefreshInven();
				inven.rewardDic.Add(CommonRewardType.CRT_MAP_KEY, new Reward { rewardType = CommonRewardType.CRT_MAP_KEY, rewardAmount = (uint)(keys - KeysToOpen) });
				replies.Add(inven);
			}
			else if (req.nOpenMoneyType == (byte)ChapterUnlockRequirementType.RUBY)
				replies.Add(Grant(user, CommonRewardType.CRT_RUBY, -RubiesToOpen));
			user.lastUnlockStage = (short)stage;
		}
		replies.Add(res);
		return replies.ToArray();
	}
}
