// Stand-in for the game's server: the friends' photos on the map (the lobby's reply places each friend on the highest
// level it has cleared, with its score and medals there) and the daily level's collect rewards (the week's milestones
// of suns collected, given once a week each, and the suns the account has collected this week).
using System.Collections.Generic;
using System.Linq;
using RENVIVIA;

public partial class Replies
{
	Dictionary<short, FRIENDS_PLAYINFO> FriendsOnLevels(User user)
	{
		Dictionary<short, FRIENDS_PLAYINFO> levels = new Dictionary<short, FRIENDS_PLAYINFO>();
		foreach (long no in user.friends)
		{
			User friend = GetUserUnlocked(no);
			if (friend == null || friend.medals.Count == 0)
				continue;
			short level = friend.medals.Keys.Max();
			if (!levels.TryGetValue(level, out FRIENDS_PLAYINFO friends))
				levels[level] = friends = new FRIENDS_PLAYINFO();
			friends.lstFriendMidList.Add(new RES_GetLevelRankListData
			{
				number = friend.userNo, mid = friend.uid, name = friend.name ?? friend.uid, iconUrl = friend.iconUrl ?? string.Empty, friendIcon = friend.iconUrl ?? string.Empty,
				levelScore = friend.scores.TryGetValue(level, out uint score) ? (int)score : 0, friendRewards = friend.medals[level],
			});
		}
		return levels;
	}

	// The week's collect rewards: suns collected since the game's Monday, each milestone's rewards, given on the first open
	// of the daily level past it (the popup reads the milestones between receive_info and collect_sum as given so).
	static readonly (int suns, (CommonRewardType type, uint amount)[] rewards)[] collectRewards =
	{
		(10, new[] { (CommonRewardType.CRT_FRIEND_COIN, 20u) }),
		(30, new[] { (CommonRewardType.CRT_HAMMER, 1u), (CommonRewardType.CRT_FRIEND_COIN, 30u) }),
		(60, new[] { (CommonRewardType.CRT_RUBY, 5u) }),
	};

	// The last milestone given: (user number, the week's Monday) -> its suns.
	readonly Dictionary<(long, long), int> collectGiven = new Dictionary<(long, long), int>();

	List<IMessage> CollectRewards(User user, RES_V244_OpenDailyLevel res)
	{
		long monday = Today() - (Today() + 3) % 7;
		DailyLevelCollectRewardReceive status = res.myCollectRewardReceiveStatus;
		status.collect_sum = RecordOf(user.userNo).dailyScores.Where(day => day.Key >= monday).Sum(day => day.Value);
		collectGiven.TryGetValue((user.userNo, monday), out status.receive_info);
		List<IMessage> grants = new List<IMessage>();
		foreach ((int suns, (CommonRewardType type, uint amount)[] rewards) in collectRewards)
		{
			res.collectRewardList.Add(new DailyLevelCollectRewardInfo { _key = suns, _rewardList = rewards.Select(r => new Reward { rewardType = r.type, rewardAmount = r.amount }).ToList() });
			if (suns > status.receive_info && suns < status.collect_sum)
			{
				grants.AddRange(rewards.Select(r => Grant(user, r.type, (int)r.amount)));
				collectGiven[(user.userNo, monday)] = suns;
			}
		}
		res.collectRewardMapCount = (byte)res.collectRewardList.Count;
		return grants;
	}
}
