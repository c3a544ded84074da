// Stand-in for the game's server: the daily level's two paged rank lists, from the days' best scores each account keeps
// (Record.dailyScores, Replies.Events.cs): today's scores below the best three the daily level's page shows above them
// (RankTodayKing's stand-in rows are ranked from 4), and the past days' kings, counted by the days each had the best score.
using System;
using System.Collections.Generic;
using System.Linq;
using RENVIVIA;

public partial class Replies
{
	// Rows a page (RankTodayKing.PageCount, RankYesterdayKing.PageCount); page 0 asks for the first, page 1.
	const int DailyRankPageSize = 30;

	static List<T> DailyRankPage<T>(List<T> ranked, short asked, out short page, out short maxPage)
	{
		page = Math.Max((short)1, asked);
		maxPage = (short)Math.Max(1, (ranked.Count + DailyRankPageSize - 1) / DailyRankPageSize);
		return ranked.Skip((page - 1) * DailyRankPageSize).Take(DailyRankPageSize).ToList();
	}

	IMessage[] REQ_GetDailyLevelRankList(REQ_GetDailyLevelRankList req, User user)
	{
		if (user == null)
			return null;
		List<DailyLevelRank> ranked = DailyRanking(player => true).Skip(3)
			.Select(r => new DailyLevelRank { userNum = r.player.userNo, userMid = r.player.uid, name = r.player.name ?? r.player.uid, avatarUrl = r.player.iconUrl ?? string.Empty, score = r.score, rank = r.rank }).ToList();
		RES_GetDailyLevelRankList res = new RES_GetDailyLevelRankList();
		res.rankList = DailyRankPage(ranked, req.curPage, out res.curPage, out res.maxPage);
		res.rankListCount = (byte)res.rankList.Count;
		return new IMessage[] { res };
	}

	/// <summary>The accounts that had a past day's best score (ties are kings together), the most such days first, each with
	/// its rank among them (ties share one).</summary>
	List<DailyLevelKingRank> DailyKings()
	{
		long today = Today();
		Dictionary<long, short> kingDays = new Dictionary<long, short>();
		foreach (long day in records.Values.SelectMany(r => r.dailyScores.Keys).Where(d => d < today).Distinct())
		{
			int best = records.Values.Max(r => r.dailyScores.TryGetValue(day, out int score) ? score : int.MinValue);
			foreach (KeyValuePair<long, Record> king in records.Where(r => r.Value.dailyScores.TryGetValue(day, out int score) && score == best))
				kingDays[king.Key] = (short)(kingDays.TryGetValue(king.Key, out short days) ? days + 1 : 1);
		}
		List<(User player, short days)> kings = kingDays.Where(k => usersByNo.ContainsKey(k.Key)).OrderByDescending(k => k.Value).ThenBy(k => k.Key)
			.Select(k => (usersByNo[k.Key], k.Value)).ToList();
		return kings.Select(k => new DailyLevelKingRank { userNum = k.player.userNo, userMid = k.player.uid, name = k.player.name ?? k.player.uid, avatarUrl = k.player.iconUrl ?? string.Empty,
			kingTimes = k.days, rank = 1 + kings.Count(o => o.days > k.days) }).ToList();
	}

	IMessage[] REQ_GetDailyLevelKingRankList(REQ_GetDailyLevelKingRankList req, User user)
	{
		if (user == null)
			return null;
		RES_GetDailyLevelKingRankList res = new RES_GetDailyLevelKingRankList();
		res.rankList = DailyRankPage(DailyKings(), req.curPage, out res.curPage, out res.maxPage);
		res.rankListCount = (byte)res.rankList.Count;
		return new IMessage[] { res };
	}

	/// <summary>The daily level's page: the account's own place among the past days' kings (0 when it never was one).</summary>
	void DailyKingRank(User user, RES_V244_OpenDailyLevel res)
	{
		foreach (DailyLevelKingRank king in DailyKings().Where(k => k.userNum == user.userNo))
		{
			res.isGetKing = true;
			res.myKingRank = king.rank;
			res.myKingCount = king.kingTimes;
		}
	}
}
