// Stand-in for the game's server, its events and the popups around them: daily tasks, sign-in, login stamps, weekly
// missions, the turntable, rankings, achievements, inventory, the daily level. Each account's record of them (what was
// claimed, signed, spun) is kept beside it, by user number; the days are the game's,
// from 00:00 UTC+8 (the zone of the game's clock, TimeManager's Difference).
using System;
using System.Collections.Generic;
using System.Linq;
using RENVIVIA;

public partial class Replies
{
	/// <summary>An account's record of the events: what it claimed, signed and spun, and on which of the server's days.</summary>
	public class Record
	{
		public long taskDay = -1;                                // the day the claims below belong to
		public HashSet<int> tasksClaimed = new HashSet<int>();   // daily task ids claimed that day
		public HashSet<short> activeClaimed = new HashSet<short>(); // point rewards claimed that day
		public bool mysteryClaimed;
		public short active;                                     // the day's task points
		public long signStart = -1;                              // the first day of the sign-in cycle
		public HashSet<long> signedDays = new HashSet<long>();   // the cycle's days signed on (or repaired)
		public long spinDay = -1;
		public int spinsToday;
		public long points;                                      // the turntable's points
		public HashSet<int> turnTasksClaimed = new HashSet<int>();
		public long turnTableShareDay = -1;                      // the last day the turntable was shared (Replies.TurntableShare.cs)
		public List<(string prize, string date)> wins = new List<(string, string)>();   // spins' prizes and exchanged materials
		public Dictionary<int, int> exchanged = new Dictionary<int, int>();             // material id -> times exchanged
		public int rubiesSpent;                                  // on the events here (repaired signs)
		public Dictionary<int, int> stars = new Dictionary<int, int>(); // achievement id -> star levels claimed
		public int signs;                                        // every sign-in, across cycles
		public HashSet<int> activitiesClaimed = new HashSet<int>();
		public HashSet<int> sprintsClaimed = new HashSet<int>();
		public List<(long day, byte type, string text)> advices = new List<(long, byte, string)>();   // bug reports and suggestions
		public int welcomeStamps;                                // the newbie stamps taken, one a day
		public long welcomeDay = -1;                             // the day of the last
		public HashSet<long> weeklyRewarded = new HashSet<long>();   // the days (since 1970) whose weekly mission was rewarded
		public bool reviewAsked, reviewRewarded;                 // the store review
		public HashSet<long> loginStamps = new HashSet<long>();  // the days whose login stamp was given
		public Dictionary<long, int> dailyScores = new Dictionary<long, int>();   // the daily level's best score, by day
		public HashSet<long> dailyRewarded = new HashSet<long>();  // the days whose daily-level reward was taken
	}

	readonly Dictionary<long, Record> records = new Dictionary<long, Record>();

	/// <summary>The game's day now: days since 1970, UTC+8.</summary>
	public static long Today()
	{
		return (Now() + DayShift) / 86400000L;
	}

	const long DayShift = 8 * 3600000L;   // UTC+8

	/// <summary>The day's first millisecond since 1970 (16:00 UTC of the day before).</summary>
	static long DayStart(long day)
	{
		return day * 86400000L - DayShift;
	}

	/// <summary>The game's day now, as the days kept as dates hold it.</summary>
	public static DateTime TodaysDate()
	{
		return DateTime.UnixEpoch.AddDays(Today());
	}

	public Record RecordOf(long userNo)
	{
		lock (gate)
		{
			if (!records.TryGetValue(userNo, out Record record))
				records[userNo] = record = new Record();
			long today = Today();
			if (record.taskDay != today)
			{
				record.taskDay = today;
				record.tasksClaimed.Clear();
				record.activeClaimed.Clear();
				record.mysteryClaimed = false;
				record.active = 0;
			}
			if (record.spinDay != today)
			{
				record.spinDay = today;
				record.spinsToday = 0;
				record.turnTasksClaimed.Clear();
			}
			return record;
		}
	}

	// ---- daily tasks ----

	/// <summary>A daily task: its reward and points, and how far the account is with it today.</summary>
	class DayTask
	{
		public int id;
		public string name;
		public CommonRewardType reward;
		public int amount;
		public short active;
		public int forwardId;
		public Func<Record, int> done;
		public int total;
	}

	static readonly DayTask[] dayTasks =
	{
		new DayTask { id = 1, name = "Log in", reward = CommonRewardType.CRT_RUBY, amount = 1, active = 25, done = r => 1, total = 1 },
		new DayTask { id = 2, name = "Sign in", reward = CommonRewardType.CRT_FRIEND_COIN, amount = 10, active = 25, done = r => r.signedDays.Contains(Today()) ? 1 : 0, total = 1 },
		new DayTask { id = 3, name = "Spin the turntable twice", reward = CommonRewardType.CRT_HAMMER, amount = 1, active = 50, done = r => Math.Min(r.spinsToday, 2), total = 2 },
	};

	// The rewards of the day's points, at 25, 50, 75 and 100; the mystery box once every task is claimed.
	static readonly (short active, CommonRewardType reward, int amount)[] activeRewards =
	{
		(25, CommonRewardType.CRT_FRIEND_COIN, 20), (50, CommonRewardType.CRT_HAMMER, 1), (75, CommonRewardType.CRT_REFRESH, 1), (100, CommonRewardType.CRT_RUBY, 3),
	};
	const CommonRewardType MysteryReward = CommonRewardType.CRT_RUBY;
	const int MysteryAmount = 5;

	IMessage[] REQ_DayTaskList(REQ_DayTaskList req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_DayTaskList res = new RES_DayTaskList { curActive = record.active, isGetMysteryReward = record.mysteryClaimed, mysteryImageName = string.Empty, taskTotalCount = (byte)dayTasks.Length };
		// A claimed task leaves the list.
		foreach (DayTask task in dayTasks.Where(t => !record.tasksClaimed.Contains(t.id)))
		{
			int done = task.done(record);
			res.taskInfoList.Add(new TaskInfo { id = task.id, name = task.name, isCompleted = done >= task.total, completeNumber = done, completeTotalNum = task.total,
				rewardType = (int)task.reward, rewardAmount = task.amount, active = task.active, forwardId = task.forwardId });
		}
		foreach ((short active, CommonRewardType reward, int amount) in activeRewards)
			res.activeRewardList.Add(new ActiveReward { active = active, imageName = string.Empty, rewardType = reward, rewardAmount = amount, isReceive = record.activeClaimed.Contains(active) });
		res.taskInofListCount = (byte)res.taskInfoList.Count;
		res.activeRewardlistCount = (byte)res.activeRewardList.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_GetDayTask(REQ_GetDayTask req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_GetDayTask res = new RES_GetDayTask { rewardType = req.rewardType, taskId = req.taskId };
		CommonRewardType reward = CommonRewardType.NONE;
		int amount = 0;
		switch ((DayTaskRewardType)req.rewardType)
		{
			case DayTaskRewardType.DRAVARIA2_MISSION:
				DayTask task = dayTasks.FirstOrDefault(t => t.id == req.taskId);
				if (task == null || task.done(record) < task.total)
					res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_UNCOMPLETED;
				else if (!record.tasksClaimed.Add(task.id))
					res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_REWARD_RECEIVE;
				else
				{
					record.active += task.active;
					(reward, amount) = (task.reward, task.amount);
				}
				break;
			case DayTaskRewardType.DRAVARIA2_ACTIVE:
				int index = Array.FindIndex(activeRewards, r => r.active == req.taskId);
				if (index < 0 || record.active < activeRewards[index].active)
					res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_ACTIVE_NOT_ENOUGH;
				else if (!record.activeClaimed.Add(activeRewards[index].active))
					res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_ACTIVE_REWARD_RECEIVE;
				else
					(reward, amount) = (activeRewards[index].reward, activeRewards[index].amount);
				break;
			default:
				if (record.tasksClaimed.Count < dayTasks.Length)
					res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_UNCOMPLETED;
				else if (record.mysteryClaimed)
					res.errorCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_REWARD_RECEIVE;
				else
				{
					record.mysteryClaimed = true;
					(reward, amount) = (MysteryReward, MysteryAmount);
				}
				break;
		}
		if (res.errorCode != 0)
			return new IMessage[] { res };
		res.rewardList.Add(new DayTaskReward { rewardType = (int)reward, count = amount });
		res.rewardCount = 1;
		return new IMessage[] { Grant(user, reward, amount), res };
	}

	// ---- the sprint: rewards for reaching levels before the week is out ----

	static readonly (int id, short level, CommonRewardType reward, int amount)[] sprints =
	{
		(1, 5, CommonRewardType.CRT_FRIEND_COIN, 30), (2, 10, CommonRewardType.CRT_HAMMER, 2), (3, 20, CommonRewardType.CRT_RUBY, 5),
	};

	static int SecondsToWeekEnd()
	{
		return (int)((DayStart(Today() - (Today() + 3) % 7 + 7) - Now()) / 1000);
	}

	// 3: on the way, 1: reached and to take, 2: taken.
	static byte SprintState(User user, Record record, int index)
	{
		return record.sprintsClaimed.Contains(sprints[index].id) ? (byte)2 : user.CurrentLevel() > sprints[index].level ? (byte)1 : (byte)3;
	}

	int SprintsToTake(User user)
	{
		Record record = RecordOf(user.userNo);
		return Enumerable.Range(0, sprints.Length).Count(i => SprintState(user, record, i) == 1);
	}

	IMessage[] REQ_SprintRewardList(REQ_SprintRewardList req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_SprintRewardList res = new RES_SprintRewardList();
		for (int i = 0; i < sprints.Length; i++)
		{
			RES_SprintRewardListData data = new RES_SprintRewardListData { rewardId = sprints[i].id, levelid = sprints[i].level, leftSeconds = SecondsToWeekEnd(), rewardState = SprintState(user, record, i) };
			data.lst.Add(new RES_SprintRewardListDataData { rewardtype = (int)sprints[i].reward, rewardnum = sprints[i].amount });
			data.rewardCount = (byte)data.lst.Count;
			res.lst.Add(data);
		}
		res.lstCount = (byte)res.lst.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_GetSprintReward(REQ_GetSprintReward req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		int index = Array.FindIndex(sprints, p => p.id == req.rewardId);
		RES_GetSprintReward res = new RES_GetSprintReward { rewardid = req.rewardId };
		if (index < 0 || SprintState(user, record, index) != 1)
		{
			res.errorcode = (int)DRAVARIA2_ERROR_CODE.ERR_IS_ALREADY_REWARDED;
			return new IMessage[] { res };
		}
		record.sprintsClaimed.Add(req.rewardId);
		res.lst.Add(new RES_SprintRewardListDataData { rewardtype = (int)sprints[index].reward, rewardnum = sprints[index].amount });
		res.rewardnum = (byte)res.lst.Count;
		return new IMessage[] { Grant(user, sprints[index].reward, sprints[index].amount), res };
	}

	// ---- the newbie's welcome stamps: seven days, one stamp a day ----

	static List<Reward> WelcomeRewards(int day)
	{
		return new List<Reward> { day == 7 ? new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = 10 } : new Reward { rewardType = CommonRewardType.CRT_FRIEND_COIN, rewardAmount = (uint)(10 * day) } };
	}

	IMessage[] REQ_V170_NewbieStamp(REQ_V170_NewbieStamp req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		bool takenToday = record.welcomeDay == Today();
		RES_V170_NewbieStamp res = new RES_V170_NewbieStamp { hasShow = record.welcomeStamps >= 7, firstLogin = !takenToday && record.welcomeStamps < 7,
			day = takenToday ? record.welcomeStamps : record.welcomeStamps + 1 };
		for (int day = 1; day <= 7; day++)
		{
			RENVIVIANewbieStampReward stamp = new RENVIVIANewbieStampReward { day = day, isRewarded = day <= record.welcomeStamps };
			stamp.packsDatalst.AddRange(WelcomeRewards(day));
			stamp.lstCount = (byte)stamp.packsDatalst.Count;
			res.rewards.Add(stamp);
		}
		return new IMessage[] { res };
	}

	IMessage[] REQ_V170_NewbieStampBonus(REQ_V170_NewbieStampBonus req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		// Today's stamp, once a day, until the seventh.
		if (record.welcomeDay == Today() || record.welcomeStamps >= 7)
			return new IMessage[] { new RES_V170_NewbieStampBonus { isReward = false } };
		record.welcomeDay = Today();
		int day = ++record.welcomeStamps;
		List<IMessage> replies = WelcomeRewards(day).Select(r => Grant(user, r.rewardType, (int)r.rewardAmount)).ToList();
		replies.Add(new RES_V170_NewbieStampBonus { isReward = true, rewardDay = day - 1 });
		return replies.ToArray();
	}

	// ---- the login stamp: the server's week (Monday to Sunday), a stamp on each day's first login ----

	static readonly (CommonRewardType reward, int amount)[] loginStampRewards =
	{
		(CommonRewardType.CRT_FRIEND_COIN, 10), (CommonRewardType.CRT_HAMMER, 1), (CommonRewardType.CRT_FRIEND_COIN, 20), (CommonRewardType.CRT_REFRESH, 1),
		(CommonRewardType.CRT_FRIEND_COIN, 30), (CommonRewardType.CRT_MAGICSTICK, 1), (CommonRewardType.CRT_RUBY, 2),
	};
	// The week's bonus, given with the seventh day's stamp when each day of the week has one.
	const CommonRewardType LoginStampBonus = CommonRewardType.CRT_RUBY;
	const int LoginStampBonusAmount = 5;

	/// <summary>The login's stamp, for an account past the newbie's seven welcome stamps (a newbie has that card, the
	/// others this one): on the day's first login today's stamp is given and the week's card pushed (RES_LoginStampStatus,
	/// which the lobby shows among its start-up popups); a later login that day gets neither.</summary>
	List<IMessage> LoginStamp(User user)
	{
		List<IMessage> replies = new List<IMessage>();
		Record record = RecordOf(user.userNo);
		long today = Today(), monday = today - (today + 3) % 7;
		if (record.welcomeStamps < 7 || !record.loginStamps.Add(today))
			return replies;
		replies.Add(Grant(user, loginStampRewards[today - monday].reward, loginStampRewards[today - monday].amount));
		RES_LoginStampStatus status = new RES_LoginStampStatus { beginDate = DayStart(monday), endDate = DayStart(monday + 7) - 60000L };
		for (long day = monday; day < monday + 7; day++)
			status.stampRewords.Add(new StampReward { isReceived = record.loginStamps.Contains(day),
				reward = new Reward { rewardType = loginStampRewards[day - monday].reward, rewardAmount = (uint)loginStampRewards[day - monday].amount } });
		status.bonusReward = new StampReward { isReceived = status.stampRewords.All(s => s.isReceived), reward = new Reward { rewardType = LoginStampBonus, rewardAmount = LoginStampBonusAmount } };
		if (status.bonusReward.isReceived)
			replies.Add(Grant(user, LoginStampBonus, LoginStampBonusAmount));
		replies.Add(status);
		return replies;
	}

	// ---- sign-in ----

	// A cycle of SignDays days from the first sign-in; the n-th sign of a cycle gives the n-th day's reward, every 7th a
	// special one. A missed day of the cycle can be signed later for RepairCost rubies.
	public const int SignDays = 30;
	public const int RepairCost = 3;

	static SignReward SignRewardOf(int day)
	{
		SignReward reward = new SignReward();
		reward.setDay_seq((byte)day);
		reward.setSpecial_day(day % 7 == 0);
		if (day % 7 == 0)
		{
			reward.getRewardList().Add(new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = 3 });
			reward.getRewardList().Add(new Reward { rewardType = CommonRewardType.CRT_HAMMER, rewardAmount = 1 });
		}
		else
			reward.getRewardList().Add(new Reward { rewardType = CommonRewardType.CRT_FRIEND_COIN, rewardAmount = 10 });
		return reward;
	}

	/// <summary>The record's sign-in cycle as of today: a new one once the last has run out.</summary>
	static void SignCycle(Record record, out int signed, out int missed)
	{
		long today = Today();
		if (record.signStart < 0 || today >= record.signStart + SignDays)
		{
			record.signStart = today;
			record.signedDays.Clear();
		}
		signed = record.signedDays.Count;
		missed = (int)(today - record.signStart) - record.signedDays.Count(d => d < today);
	}

	// The rewards of the cycle's n-th sign, given to the account.
	static IEnumerable<IMessage> GrantSign(User user, int n)
	{
		return SignRewardOf(n).getRewardList().Select(r => Grant(user, r.rewardType, (int)r.rewardAmount)).ToList();
	}

	IMessage[] REQ_SignInfo(REQ_SignInfo req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		SignCycle(record, out int signed, out int missed);
		RES_SignInfo res = new RES_SignInfo { canSign = !record.signedDays.Contains(Today()), signDay = (byte)signed, repairDay = (byte)missed,
			repairCost = new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = RepairCost } };
		res.rewards = Enumerable.Range(1, SignDays).Select(SignRewardOf).ToList();
		return new IMessage[] { res };
	}

	IMessage[] REQ_Sign(REQ_Sign req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		SignCycle(record, out int signed, out _);
		if (!record.signedDays.Add(Today()))
			return new IMessage[] { new RES_Sign { nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_ALREADY_SIGN } };
		record.signs++;
		List<IMessage> replies = GrantSign(user, signed + 1).ToList();
		replies.Add(new RES_Sign { canSign = false, signDay = (byte)(signed + 1) });
		return replies.ToArray();
	}

	IMessage[] REQ_RepairSign(REQ_RepairSign req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		SignCycle(record, out int signed, out int missed);
		RES_RepairSign res = new RES_RepairSign { repairCost = new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = RepairCost } };
		if (missed <= 0)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_SIGN_NO_NEED_REPAIR;
		else if (user.rubies < RepairCost)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY;
		if (res.nErrCode != 0)
			return new IMessage[] { res };
		// The earliest missed day is signed, for the cost.
		long day = record.signStart;
		while (record.signedDays.Contains(day))
			day++;
		record.signedDays.Add(day);
		user.rubies -= RepairCost;
		record.rubiesSpent += RepairCost;
		List<IMessage> replies = new List<IMessage> { new RES_RefreshRuby { ruby = user.rubies } };
		replies.AddRange(GrantSign(user, signed + 1));
		res.signDay = (byte)(signed + 1);
		res.repairDay = (byte)(missed - 1);
		replies.Add(res);
		return replies.ToArray();
	}

	// ---- the turntable ----

	// Twelve prizes, the server's pick weighted; each day one spin is free and the next cost SpinPoints of the points the
	// turntable's tasks give, up to SpinsADay spins.
	public const int TurnTableId = 1;
	public const int SpinsADay = 3;
	public const int SpinPoints = 10;

	static readonly (CommonRewardType reward, int amount, double weight)[] prizes =
	{
		(CommonRewardType.CRT_RUBY, 1, 5), (CommonRewardType.CRT_FRIEND_COIN, 10, 20), (CommonRewardType.CRT_HAMMER, 1, 10), (CommonRewardType.CRT_FRIEND_COIN, 20, 10),
		(CommonRewardType.CRT_REFRESH, 1, 10), (CommonRewardType.CRT_RUBY, 3, 2), (CommonRewardType.CRT_MAGICSTICK, 1, 8), (CommonRewardType.CRT_FRIEND_COIN, 5, 20),
		(CommonRewardType.CRT_BOMB_TRIGGER, 1, 8), (CommonRewardType.CRT_MAGIC_HAND, 1, 8), (CommonRewardType.CRT_HEART, 1, 10), (CommonRewardType.CRT_RUBY, 10, 1),
	};

	// The turntable's tasks, each giving 10 points once its goal is reached: what the account did today. The first is the
	// share's (TurnTableConstants.SHARE_TURN_TABLE_TASK_ID).
	static readonly (string name, int goal, Func<Record, int> done)[] turnTasks =
	{
		("Share the turntable", 1, r => r.turnTableShareDay == Today() ? 1 : 0), ("Spin once", 1, r => r.spinsToday),
		("Spin three times", 3, r => r.spinsToday), ("Sign in", 1, r => r.signedDays.Contains(Today()) ? 1 : 0),
	};
	const int TaskPoints = 10;

	/// <summary>The prize the server picks for a spin, by weight.</summary>
	static int PickPrize()
	{
		double roll = Random.Shared.NextDouble() * prizes.Sum(p => p.weight);
		for (int i = 0; i < prizes.Length; i++)
			if ((roll -= prizes[i].weight) < 0)
				return i;
		return prizes.Length - 1;
	}

	static string PrizeName(int index)
	{
		return prizes[index].reward + " x" + prizes[index].amount;
	}

	static string Date(long day)
	{
		return DateTimeOffset.FromUnixTimeMilliseconds(day * 86400000L).ToString("yyyy-MM-dd");
	}

	TurnTableTask TurnTask(Record record, int index)
	{
		TurnTableTaskBean bean = new TurnTableTaskBean();
		bean.setId(index + 1);
		bean.setName(turnTasks[index].name);
		bean.setDesc(turnTasks[index].name);
		bean.setGoalDesc(turnTasks[index].goal.ToString());
		bean.setGoal(turnTasks[index].goal);
		bean.setRewardAmount(TaskPoints);
		TurnTableTask task = new TurnTableTask();
		task.setTurnTableTaskBean(bean);
		task.setProgress(Math.Min(turnTasks[index].done(record), turnTasks[index].goal));
		task.setCompleted(turnTasks[index].done(record) >= turnTasks[index].goal);
		task.setReceived(record.turnTasksClaimed.Contains(index + 1));
		return task;
	}

	IMessage[] REQ_CheckVersion(REQ_CheckVersion req, User user)
	{
		// The lobby checks the client's version before the turntable opens; the lowest is the one accepted (Replies.Account.cs).
		return new IMessage[] { new RES_CheckVersion { osType = req.osType, minVersion = lowestVersion, maxVersion = "1.0.0" } };
	}

	IMessage[] REQ_GetTurnTableInfo(REQ_GetTurnTableInfo req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_GetTurnTableInfo res = new RES_GetTurnTableInfo { nUserNo = user.userNo, id = TurnTableId, period = (int)Today(), consumeAmountOnce = SpinPoints,
			freeLotteryCount = record.spinsToday == 0 ? 1 : 0, lotteryCount = SpinsADay - record.spinsToday, remainAmount = record.points,
			startDate = Date(Today()), endDate = Date(Today()), nextStartDate = Date(Today() + 1) };
		for (int i = 0; i < prizes.Length; i++)
		{
			TurnTableItemBean bean = new TurnTableItemBean();
			bean.setTurnTableId(TurnTableId);
			bean.setPosition(i + 1);
			bean.setRewardId(i + 1);
			bean.setRewardName(PrizeName(i));
			bean.setType(2);
			bean.setRewardType((int)prizes[i].reward);
			bean.setRewardAmount(prizes[i].amount);
			bean.setWeight(prizes[i].weight);
			res.turnTableItemList.Add(new RES_TurnTableItem { turnTableItem = bean });
		}
		for (int i = 0; i < turnTasks.Length; i++)
			res.trunTableTaskList.Add(new RES_TurnTableTask { turnTableTask = TurnTask(record, i) });
		return new IMessage[] { res };
	}

	IMessage[] REQ_GetTurnTableNotice(REQ_GetTurnTableNotice req, User user)
	{
		// The rules, from the turntable's own settings.
		string content = "One free spin a day, then " + SpinPoints + " points a spin, at most " + SpinsADay + " spins a day. The tasks give points; points buy the prizes of the exchange.";
		return new IMessage[] { new RES_GetTurnTableNotice { nUserNo = req.nUserNo, turnTableId = TurnTableId, period = req.period, content = content } };
	}

	IMessage[] REQ_ExecuteTurnTable(REQ_ExecuteTurnTable req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_ExecuteTurnTable res = new RES_ExecuteTurnTable { nUserNo = user.userNo, turnTableId = TurnTableId, period = req.period, rewardName = string.Empty, consumeAmount = SpinPoints };
		bool free = record.spinsToday == 0;
		if (record.spinsToday >= SpinsADay)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_USE_ITEM_LIMIT;
		else if (!free && record.points < SpinPoints)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_COIN;
		List<IMessage> replies = new List<IMessage>();
		if (res.nErrCode == 0)
		{
			if (!free)
				record.points -= SpinPoints;
			record.spinsToday++;
			int index = PickPrize();
			res.position = index + 1;
			res.rewardId = index + 1;
			res.rewardName = PrizeName(index);
			res.rewardType = (int)prizes[index].reward;
			res.type = 2;
			res.rewardAmount = prizes[index].amount;
			record.wins.Add((res.rewardName, Date(Today())));
			replies.Add(Grant(user, prizes[index].reward, prizes[index].amount));
		}
		res.freeLotteryCount = record.spinsToday == 0 ? 1 : 0;
		res.lotteryCount = SpinsADay - record.spinsToday;
		res.remainAmount = record.points;
		replies.Add(res);
		return replies.ToArray();
	}

	IMessage[] REQ_AcceptTurnTableTaskReward(REQ_AcceptTurnTableTaskReward req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		int index = req.taskId - 1;
		RES_AcceptTurnTableTaskReward res = new RES_AcceptTurnTableTaskReward { nUserNo = user.userNo, turnTableId = TurnTableId, period = req.period };
		if (index < 0 || index >= turnTasks.Length || turnTasks[index].done(record) < turnTasks[index].goal)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_UNCOMPLETED;
		else if (!record.turnTasksClaimed.Add(req.taskId))
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_TASK_REWARD_RECEIVE;
		else
			record.points += TaskPoints;
		res.remainAmount = record.points;
		res.turnTableTask = TurnTask(record, Math.Clamp(index, 0, turnTasks.Length - 1));
		return new IMessage[] { res };
	}

	IMessage[] REQ_GetTurnTableMaterialRewardRecords(REQ_GetTurnTableMaterialRewardRecords req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		// Ten wins a page, the latest first.
		const int PageSize = 10;
		int pages = Math.Max(1, (record.wins.Count + PageSize - 1) / PageSize);
		int page = Math.Clamp((int)req.page, 1, pages);
		RES_GetTurnTableMaterialRewardRecords res = new RES_GetTurnTableMaterialRewardRecords { nUserNo = user.userNo, turnTableId = TurnTableId, period = req.period, maxPage = (short)pages, curPage = (short)page };
		foreach ((string prize, string date) in Enumerable.Reverse(record.wins).Skip((page - 1) * PageSize).Take(PageSize))
		{
			TurnTableMaterialRewardRecord win = new TurnTableMaterialRewardRecord();
			win.setUserName(user.name ?? string.Empty);
			win.setRewardWay(materials.Any(m => m.name == prize) ? TurnTableConstants.GET_MATERIAL_REWARD_WAY_EXCHANGE : TurnTableConstants.GET_MATERIAL_REWARD_WAY_LOTTERY);
			win.setRewardDesc(prize);
			win.setDate(date);
			res.turnTableRewardRecordList.Add(new RES_TurnTableMaterialRewardRecord { materialRewardRecord = win });
		}
		return new IMessage[] { res };
	}

	// The materials the turntable's points are exchanged for (sent by post, so only recorded here): the first is the
	// main prize. Each has a cost, a limit an account may take and a stock.
	static readonly (int id, string name, int type, int cost, int limit)[] materials =
	{
		(1, "Plush bear", 31, 50, 1), (2, "Mug", 32, 20, 2), (3, "Stickers", 33, 10, 3), (4, "Keyring", 34, 10, 3), (5, "Postcard", 35, 5, 5),
	};
	readonly Dictionary<int, int> materialStock = new Dictionary<int, int> { { 1, 10 }, { 2, 50 }, { 3, 100 }, { 4, 100 }, { 5, 200 } };

	RES_TurnTableMaterialReward Material(Record record, int index)
	{
		var m = materials[index];
		TurnTableMaterialRewardBean bean = new TurnTableMaterialRewardBean();
		bean.setAcceptRewardId(TurnTableId);
		bean.setId(m.id);
		bean.setType(m.type);
		bean.setName(m.name);
		bean.setAmount(1);
		bean.setConsumedAmount(m.cost);
		bean.setLimit(m.limit);
		TurnTableMaterialReward reward = new TurnTableMaterialReward();
		reward.setTurnTableMaterialRewardBean(bean);
		reward.setRemainAmount(materialStock[m.id]);
		record.exchanged.TryGetValue(m.id, out int taken);
		reward.setStatus((int)(taken >= m.limit ? AwardItem.STATUSBTN.HAVERECEIVE : record.points >= m.cost && materialStock[m.id] > 0 ? AwardItem.STATUSBTN.CAN : AwardItem.STATUSBTN.CANNOT));
		return new RES_TurnTableMaterialReward { turnTableMaterialReward = reward };
	}

	IMessage[] REQ_GetAcceptedMaterialRewards(REQ_GetAcceptedMaterialRewards req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_GetAcceptedMaterialRewards res = new RES_GetAcceptedMaterialRewards { nUserNo = user.userNo, turnTableId = TurnTableId, period = req.period, acceptRewardId = TurnTableId };
		for (int i = 0; i < materials.Length; i++)
			res.turnTableMaterialRewardList.Add(Material(record, i));
		return new IMessage[] { res };
	}

	IMessage[] REQ_AcceptMaterialReward(REQ_AcceptMaterialReward req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		int index = Array.FindIndex(materials, m => m.id == req.id);
		RES_AcceptMaterialReward res = new RES_AcceptMaterialReward { nUserNo = user.userNo, turnTableId = TurnTableId, period = req.period, acceptRewardId = TurnTableId, acceptTimeRange = string.Empty };
		if (index < 0)
		{
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_FAILED;
			return new IMessage[] { res };
		}
		var m = materials[index];
		record.exchanged.TryGetValue(m.id, out int taken);
		if (taken >= m.limit || materialStock[m.id] <= 0)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_IS_ALREADY_REWARDED;
		else if (record.points < m.cost)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_COIN;
		else
		{
			record.points -= m.cost;
			record.exchanged[m.id] = taken + 1;
			materialStock[m.id]--;
			record.wins.Add((m.name, Date(Today())));
		}
		res.remainAmount = record.points;
		res.turnTableMaterialReward = Material(record, index);
		return new IMessage[] { res };
	}

	// ---- rankings ----

	// What each ranking counts of an account: 1 the highest level cleared, 2 the levels with all three medals, 3 all its
	// medals, 4 the rubies it spent.
	int RankValue(User user, int rankType)
	{
		switch (rankType)
		{
			case 1: return user.CurrentLevel() - 1;
			case 2: return user.medals.Values.Count(m => m >= 3);
			case 3: return user.medals.Values.Sum(m => m);
			default: return RecordOf(user.userNo).rubiesSpent;
		}
	}

	const int RankPageSize = 20;

	/// <summary>The server's accounts ranked by the ranking's value, the highest first (ties by account number).</summary>
	List<RankData> Ranked(int rankType)
	{
		return usersByNo.Values.Select(u => (user: u, value: RankValue(u, rankType))).OrderByDescending(r => r.value).ThenBy(r => r.user.userNo)
			.Select((r, i) => new RankData { userNum = r.user.userNo, userId = r.user.uid, userName = r.user.name ?? string.Empty, headUrl = r.user.iconUrl ?? string.Empty, rank = i + 1, rankValue = r.value })
			.ToList();
	}

	IMessage[] REQ_GetInitRankList(REQ_GetInitRankList req, User user)
	{
		if (user == null)
			return null;
		List<RankData> ranked = Ranked(req.rankType);
		RES_GetInitRankList res = new RES_GetInitRankList { rankType = req.rankType, curPage = 1, maxPage = (short)Math.Max(1, (ranked.Count + RankPageSize - 1) / RankPageSize) };
		// The podium always has three places; an empty place has no account.
		for (int i = 0; i < 3; i++)
			res.firstList.Add(i < ranked.Count ? ranked[i] : new RankData { userName = string.Empty, headUrl = string.Empty });
		res.rankList.AddRange(ranked.Take(RankPageSize));
		RankData mine = ranked.First(r => r.userNum == user.userNo);
		res.myRank = mine.rank;
		res.myRankValue = mine.rankValue;
		return new IMessage[] { res };
	}

	IMessage[] REQ_GetRankList(REQ_GetRankList req, User user)
	{
		if (user == null)
			return null;
		List<RankData> ranked = Ranked(req.rankType);
		int page = Math.Max(1, (int)req.curPage);
		RES_GetRankList res = new RES_GetRankList { rankType = req.rankType, curPage = (short)page };
		res.rankList.AddRange(ranked.Skip((page - 1) * RankPageSize).Take(RankPageSize));
		return new IMessage[] { res };
	}

	// ---- achievements ----

	// Each achievement counts something of the account and has three star levels, each with its goal and reward.
	static readonly (int id, string name, Func<User, Record, int> count, int[] goals, CommonRewardType reward, int[] amounts)[] achievements =
	{
		(1, "Level climber", (u, r) => u.CurrentLevel() - 1, new[] { 1, 5, 10 }, CommonRewardType.CRT_RUBY, new[] { 1, 2, 3 }),
		(2, "Medal collector", (u, r) => u.medals.Values.Sum(m => m), new[] { 3, 15, 30 }, CommonRewardType.CRT_FRIEND_COIN, new[] { 10, 20, 30 }),
		(3, "Faithful", (u, r) => r.signs, new[] { 1, 7, 30 }, CommonRewardType.CRT_HAMMER, new[] { 1, 2, 3 }),
	};

	RES_AchievementListData Achievement(User user, Record record, int index)
	{
		var a = achievements[index];
		record.stars.TryGetValue(a.id, out int stars);
		int count = a.count(user, record);
		int next = Math.Min(stars, a.goals.Length - 1);   // the star level being worked on (the last, once all are claimed)
		RES_AchievementListData data = new RES_AchievementListData { id = a.id, name = a.name, imageName = "achievement_" + a.id, desc = a.name,
			finishStarLv = (byte)stars, starLvTotal = (byte)a.goals.Length, showCount = count, showTotalCount = a.goals[next], progressCount = count,
			progressTotalCount = a.goals[a.goals.Length - 1], isFinish = stars == a.goals.Length, isCanAchieve = stars < a.goals.Length && count >= a.goals[stars] };
		data.packsDatalst.Add(new Reward { rewardType = a.reward, rewardAmount = (uint)a.amounts[next] });
		data.lstCount = 1;
		return data;
	}

	IMessage[] REQ_AchievementList(REQ_AchievementList req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_AchievementList res = new RES_AchievementList();
		for (int i = 0; i < achievements.Length; i++)
			res.packsDatalst.Add(Achievement(user, record, i));
		res.listcount = (short)res.packsDatalst.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_GetAchievementReward(REQ_GetAchievementReward req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		int index = Array.FindIndex(achievements, a => a.id == req.id);
		RES_GetAchievementReward res = new RES_GetAchievementReward();
		if (index < 0)
		{
			res.nErrorCode = (int)DRAVARIA2_ERROR_CODE.ERR_FAILED;
			res.data = new RES_AchievementListData { name = string.Empty, imageName = string.Empty, desc = string.Empty };
			return new IMessage[] { res };
		}
		res.data = Achievement(user, record, index);
		// The next star's reward, once its goal is reached and only once.
		if (!res.data.isCanAchieve)
		{
			res.nErrorCode = (int)DRAVARIA2_ERROR_CODE.ERR_IS_ALREADY_REWARDED;
			return new IMessage[] { res };
		}
		Reward reward = res.data.packsDatalst[0];
		record.stars[req.id] = res.data.finishStarLv + 1;
		res.packsDatalst.Add(reward);
		res.lstCount = 1;
		res.data = Achievement(user, record, index);
		return new IMessage[] { Grant(user, reward.rewardType, (int)reward.rewardAmount), res };
	}

	// ---- inventory ----

	static RES_RefreshInven Inventory(User user)
	{
		RES_RefreshInven inven = new RES_RefreshInven();
		AddItems(inven.rewardDic, user);
		return inven;
	}

	IMessage[] REQ_UserInven(REQ_UserInven req, User user)
	{
		if (user == null)
			return null;
		return new IMessage[] { UserInventory(user) };
	}

	IMessage[] REQ_UseInven(REQ_UseInven req, User user)
	{
		if (user == null)
			return null;
		long now = Now();
		user.RecoverHearts(now);
		RES_UseInven res = new RES_UseInven { usedRewardId = (short)req.rewardID };
		// Any other item is spent from the inventory (Replies.Items.cs).
		if (req.rewardID != CommonRewardType.CRT_HEART)
		{
			res.nErrCode = Spend(user, req.rewardID, req.num);
			return new IMessage[] { Inventory(user, req.rewardID), res };
		}
		user.items.TryGetValue(req.rewardID, out int count);
		// A heart from the bag fills a heart, up to the most a player can hold.
		if (req.num <= 0 || count < req.num)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_ITEM;
		else if (user.hearts + req.num > MaxHearts)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_EXCEED_MAX_HEARTCOUNT;
		if (res.nErrCode != 0)
			return new IMessage[] { res };
		user.items[req.rewardID] = count - req.num;
		user.hearts += req.num;
		user.RecoverHearts(now);
		return new IMessage[] { Inventory(user), new RES_RefreshHeart { heart = (short)user.hearts, heartRemainSecs = user.HeartRemainSecs(now) }, res };
	}

	// ---- weekly missions ----

	// A mission a day of the week (Monday first): clear three of the map's levels (the CDN's StageInfo: Chapters of
	// LevelsPerChapter), the day's three in turn from the first, past the map's last from the first again; the week's reward
	// once every day is done.
	public const int WeeklyFirstLevel = 1;

	/// <summary>The levels of the day's (Monday 0) weekly mission.</summary>
	public static short[] WeeklyLevels(int day)
	{
		return Enumerable.Range(3 * day, 3).Select(i => (short)(WeeklyFirstLevel + i % (Chapters * LevelsPerChapter))).ToArray();
	}

	IMessage[] REQ_V200_WeeklyMissionStatus(REQ_V200_WeeklyMissionStatus req, User user)
	{
		if (user == null)
			return null;
		long today = Today();
		int weekday = (int)((today + 3) % 7);   // 1970-01-01 was a Thursday: Monday is 0
		RES_V200_WeeklyMissionStatus res = new RES_V200_WeeklyMissionStatus { endTimeMills = (ulong)DayStart(today - weekday + 7),
			rewardTypeId = CommonRewardType.CRT_RUBY, rewardAmount = 10 };
		for (int day = 0; day < 7; day++)
		{
			RENVIVIAMissionInstance mission = new RENVIVIAMissionInstance { missionType = (uint)RENVIVIAMissionType.SPECIFIC_LEVEL_CLEAR, goal = 3,
				targetLevelCondition = string.Empty, missionLevelRangeBegin = WeeklyFirstLevel, rewardTypeId = CommonRewardType.CRT_FRIEND_COIN, rewardAmount = 20 };
			foreach (short level in WeeklyLevels(day))
			{
				mission.targetLevels.Add((uint)level);
				if (user.medals.ContainsKey(level))
					mission.clearedLevels.Add((uint)level);
			}
			SetLevelClearMission(mission, day, today - weekday, user);
			mission.progress = (uint)mission.clearedLevels.Count;
			mission.isComplete = mission.progress >= mission.goal;
			res.missionList.Add(mission);
		}
		return new IMessage[] { res };
	}

	// A level's clear that completes its day's weekly mission this week puts the mission's reward in the mailbox, once, and
	// tells so with the level's result; the last of the week's seven says all are complete.
	IMessage WeeklyMissionReward(User user, short level)
	{
		long today = Today();
		long monday = today - (today + 3) % 7;
		Record record = RecordOf(user.userNo);
		int day = Enumerable.Range(0, 7).FirstOrDefault(d => WeeklyLevels(d).Contains(level) && WeeklyLevels(d).All(user.medals.ContainsKey)
			&& !record.weeklyRewarded.Contains(monday + d), -1);
		if (day < 0)
			return null;
		record.weeklyRewarded.Add(monday + day);
		SendMail(user, MailType.MT_WEEKLY_MISSION_REWARD, CommonRewardType.CRT_FRIEND_COIN, 20, "Weekly mission");
		bool all = Enumerable.Range(0, 7).All(d => record.weeklyRewarded.Contains(monday + d));
		return new RES_V200_WeeklyMissionRewardNotify { isAllComplete = all, rewardType = (uint)CommonRewardType.CRT_FRIEND_COIN, rewardAmount = 20,
			missionType = (int)RENVIVIAMissionType.SPECIFIC_LEVEL_CLEAR, targetLevelCondition = string.Empty, missionLevelRangeBegin = WeeklyFirstLevel, goal = 3 };
	}

	// ---- the store review: asked once, with the result of the first clear from ReviewLevel on; a review gives rubies ----

	public const int ReviewLevel = 3, ReviewRubies = 5;

	IMessage StoreReviewAsked(User user, short level)
	{
		Record record = RecordOf(user.userNo);
		if (level < ReviewLevel || level > 10000 || record.reviewAsked)
			return null;
		record.reviewAsked = true;
		return new RES_RequestStoreReview { reviewEventId = "review", rewardType = (int)CommonRewardType.CRT_RUBY, amount = ReviewRubies };
	}

	IMessage[] REQ_StoreReviewFinishReward(REQ_StoreReviewFinishReward req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		// Declined: nothing given, nothing to show.
		if (req.isReviewDecline && record.reviewAsked)
			return new IMessage[] { new RES_StoreReviewFinishReward() };
		if (!record.reviewAsked || record.reviewRewarded)
			return new IMessage[] { new RES_StoreReviewFinishReward { resultCode = (uint)DRAVARIA2_ERROR_CODE.ERR_IS_ALREADY_REWARDED } };
		record.reviewRewarded = true;
		return new IMessage[] { Grant(user, CommonRewardType.CRT_RUBY, ReviewRubies),
			new RES_StoreReviewFinishReward { rewardType = (uint)CommonRewardType.CRT_RUBY, amount = ReviewRubies } };
	}

	// ---- events (the lobby's activities) ----

	// The running events: a notice, and a reward for the levels cleared, taken once. They run this week.
	const int ActivityLevels = 5;
	public const int ActivityAlreadyTaken = 30314;   // the code the client reads as "already taken"

	RES_V236_ActivityInfo Activities(User user)
	{
		RES_V236_ActivityInfo res = new RES_V236_ActivityInfo();
		if (user == null)
			return res;
		Record record = RecordOf(user.userNo);
		long start = DayStart(Today() - (Today() + 3) % 7);
		ActivityInfo notice = new ActivityInfo();
		notice.setId(1);
		notice.setName("Welcome");
		notice.setStartTime(start);
		notice.setEndTime(start + 7 * 86400000L);
		notice.setType(0);
		notice.setContent("Welcome to the game");
		notice.setDetailContent("New levels every week");
		notice.setGotoTypeArgs(string.Empty);
		res.activityList.Add(notice);
		ActivityInfo levels = new ActivityInfo();
		levels.setId(2);
		levels.setName("Level up");
		levels.setStartTime(start);
		levels.setEndTime(start + 7 * 86400000L);
		levels.setType(1);
		levels.setTypeValue(ActivityLevels);
		levels.setContent("Clear " + ActivityLevels + " levels");
		levels.setDetailContent("Clear " + ActivityLevels + " levels this week for 5 rubies");
		// Its page's info leads to the account's next level on the map.
		levels.setGotoType(2);
		levels.setGotoTypeArgs(user.CurrentLevel().ToString());
		levels.getRewardList().Add(new ActivityInfo.RewardInfo { id = (short)CommonRewardType.CRT_RUBY, Amount = 5 });
		levels.setIsRewardCanReceive(true);
		levels.setAlreadyReceive(record.activitiesClaimed.Contains(2));
		levels.setProgress(Math.Min(user.CurrentLevel() - 1, ActivityLevels));
		res.activityList.Add(levels);
		return res;
	}

	IMessage[] REQ_ReceiveActivity(REQ_ReceiveActivity req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		ActivityInfo activity = Activities(user).activityList.FirstOrDefault(a => a.getId() == req.iActivityID);
		RES_ReceiveActivity res = new RES_ReceiveActivity();
		if (activity == null || !activity.getIsRewardCanReceive() || activity.getProgress() < activity.getTypeValue())
			res.iErrorCode = (int)DRAVARIA2_ERROR_CODE.ERR_FAILED;
		else if (!record.activitiesClaimed.Add(req.iActivityID))
			res.iErrorCode = ActivityAlreadyTaken;
		if (res.iErrorCode != 0)
			return new IMessage[] { res };
		List<IMessage> replies = activity.getRewardList().Select(r => Grant(user, (CommonRewardType)r.id, r.Amount)).ToList();
		replies.Add(res);
		return replies.ToArray();
	}

	// ---- feedback: bug reports and suggestions, kept with the account, a few a day ----

	public const int AdvicesADay = 3;

	IMessage[] REQ_Advice(REQ_Advice req, User user)
	{
		if (user == null)
			return null;
		Record record = RecordOf(user.userNo);
		RES_Advice res = new RES_Advice();
		if (record.advices.Count(a => a.day == Today()) >= AdvicesADay)
			res.error = (int)DRAVARIA2_ERROR_CODE.ERR_TODAY_ADVICE_MAX_NUM;
		else
		{
			record.advices.Add((Today(), req.type, req.data ?? string.Empty));
			Console.WriteLine("[GameServer] advice from " + user.userNo + (req.type == 0 ? " (bug): " : " (suggestion): ") + req.data);
		}
		return new IMessage[] { res };
	}

	// ---- the daily level: a level a day, played a few times, its best scores ranked ----

	public const int DailyLevelPlays = 3;

	IMessage[] REQ_V244_OpenDailyLevel(REQ_V244_OpenDailyLevel req, User user)
	{
		if (user == null)
			return null;
		RES_V244_OpenDailyLevel res = new RES_V244_OpenDailyLevel { lastTime = (int)((DayStart(Today() + 1) - Now()) / 1000), maxLevelTimes = DailyLevelPlays, myLevelTimes = (byte)DailyPlaysToday(user), isCollectGet = true,
			partakeReward = new Reward { rewardType = DailyPartakeReward, rewardAmount = DailyPartakeAmount } };
		foreach ((short min, short max, uint rubies) in dailyRankRewards)
		{
			DailyLevelRewardInfoBean tier = new DailyLevelRewardInfoBean { min = min, max = max, rewardList = new List<Reward> { new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = rubies } } };
			tier.rewardListCount = (byte)tier.rewardList.Count;
			res.rewardRankList.Add(tier);
		}
		res.rewardRankListCount = (byte)res.rewardRankList.Count;
		// Yesterday's reward, while it is not taken: the player's rank among yesterday's players decides it.
		if (DailyReward(user, out int rank, out Reward reward))
		{
			res.isHaveReceiveReward = true;
			res.rewardReceiveInfo = new DailyLevelRewardReceiveBean { levelRank = rank, isReceive = false };
			res.lastReward.Add(new RefreshReward { packItemType = (short)reward.rewardType, packItemAmount = (int)reward.rewardAmount });
			res.lastRewardCount = (byte)res.lastReward.Count;
		}
		TodaysDailyRank(user, res);   // today's best three and the account's place, from the day's results (below)
		DailyKingRank(user, res);     // the account among the past days' kings (Replies.DailyRanks.cs)
		List<IMessage> replies = CollectRewards(user, res);   // the week's collect rewards given (Replies.PhotosAndTips.cs)
		replies.Add(res);
		return replies.ToArray();
	}

	// The day's rewards by rank (the first, the second and third, the rest of the top ten), and for the others who played.
	static readonly (short min, short max, uint rubies)[] dailyRankRewards = { (1, 1, 10), (2, 3, 5), (4, 10, 2) };
	const CommonRewardType DailyPartakeReward = CommonRewardType.CRT_FRIEND_COIN;
	const uint DailyPartakeAmount = 10;

	/// <summary>Yesterday's daily-level reward of the account, if it played and has not taken it: its rank among
	/// yesterday's scores (-1 past the top ten, who get the partaking reward).</summary>
	bool DailyReward(User user, out int rank, out Reward reward)
	{
		Record record = RecordOf(user.userNo);
		long yesterday = Today() - 1;
		rank = -1;
		reward = null;
		if (!record.dailyScores.TryGetValue(yesterday, out int score) || record.dailyRewarded.Contains(yesterday))
			return false;
		int place = 1 + records.Values.Count(r => r.dailyScores.TryGetValue(yesterday, out int other) && other > score);
		foreach ((short min, short max, uint rubies) in dailyRankRewards)
			if (place >= min && place <= max)
			{
				rank = place;
				reward = new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = rubies };
			}
		reward = reward ?? new Reward { rewardType = DailyPartakeReward, rewardAmount = DailyPartakeAmount };
		return true;
	}

	IMessage[] REQ_DailyLevelRewardReceive(REQ_DailyLevelRewardReceive req, User user)
	{
		if (user == null)
			return null;
		if (!DailyReward(user, out _, out Reward reward))
			return new IMessage[] { new RES_DailyLevelRewardReceive { nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_IS_ALREADY_REWARDED } };
		RecordOf(user.userNo).dailyRewarded.Add(Today() - 1);
		// The popup adds the reward to the top bar itself, from the amounts it showed; the account's refresh is not sent.
		Grant(user, reward.rewardType, (int)reward.rewardAmount);
		return new IMessage[] { new RES_DailyLevelRewardReceive() };
	}

	// ---- the daily level's result: a finished play's score counts for today, each account's best ranked ----

	IMessage[] REQ_PlayDailyLevelLevelResult(XMSG.REQ_PlayDailyLevelLevelResult req, User user)
	{
		if (user == null)
			return null;
		XMSG.RES_PlayDailyLevelLevelResult res = new XMSG.RES_PlayDailyLevelLevelResult { levelId = req.levelId, isComplete = req.isComplete, score = req.score };
		if (req.levelId != FirstEveryDayLevel)
			res.resultCode = (int)DRAVARIA2_ERROR_CODE.ERR_DAILY_LEVEL_LEVEL_INVALID;
		else if (req.isComplete)
		{
			Dictionary<long, int> scores = RecordOf(user.userNo).dailyScores;
			scores.TryGetValue(Today(), out int best);
			scores[Today()] = Math.Max(best, req.score);
		}
		// Today's top ten among the server's players, and the account among its friends.
		Func<(User player, int score, int rank), FRIEND_LEVEL_SCORE_RANKINGINFO> info = r => new FRIEND_LEVEL_SCORE_RANKINGINFO { nRank = r.rank, nScore = (uint)r.score,
			strFriendMid = r.player.uid, iconUrl = r.player.iconUrl ?? string.Empty, userNo = r.player.userNo, name = r.player.name ?? r.player.uid };
		res.levelScoreRanking.AddRange(DailyRanking(player => true).Take(10).Select(info));
		res.lstFriendLevelScoreRanking.AddRange(DailyRanking(player => player == user || user.friends.Contains(player.userNo)).Select(info));
		res.levelScoreRankingCount = (byte)res.levelScoreRanking.Count;
		res.lstFriendLevelScoreRankingCount = (byte)res.lstFriendLevelScoreRanking.Count;
		return new IMessage[] { res };
	}

	/// <summary>The accounts that have a score today, best first, each with its rank among them (ties share one).</summary>
	List<(User player, int score, int rank)> DailyRanking(Func<User, bool> among)
	{
		List<(User player, int score)> today = usersByNo.Values.Where(among)
			.Select(u => (u, records.TryGetValue(u.userNo, out Record r) && r.dailyScores.TryGetValue(Today(), out int score) ? score : -1)).Where(s => s.Item2 >= 0)
			.OrderByDescending(s => s.Item2).ToList();
		return today.Select(s => (s.player, s.score, 1 + today.Count(o => o.score > s.score))).ToList();
	}

	/// <summary>The daily level's page of today: its best three, and the account's own place when it has played.</summary>
	void TodaysDailyRank(User user, RES_V244_OpenDailyLevel res)
	{
		List<(User player, int score, int rank)> today = DailyRanking(player => true);
		foreach ((User player, int score, int rank) in today.Take(3))
			res.firstList.Add(new DailyLevelRank { userNum = player.userNo, userMid = player.uid, name = player.name ?? player.uid, avatarUrl = player.iconUrl ?? string.Empty, score = score, rank = rank });
		res.firstListCount = (byte)res.firstList.Count;
		foreach ((User player, int score, int rank) in today.Where(r => r.player == user))
		{
			res.isInRank = true;
			res.myRank = rank;
			res.myLevelScroe = score;
		}
	}
}
