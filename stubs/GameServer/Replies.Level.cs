// Stand-in for the game's server: the replies at a level's end (its result, a give-up) and the continue the failure
// popup sells (moves or bombs for rubies), computed from the account's state.
using System;
using RENVIVIA;

public partial class Replies
{
	// The continue goods: one of the offered kind, its goods number the kind's own number, for this many rubies.
	public const uint ContinuePrice = 9;

	IMessage[] REQ_V200_PlayLevelResult(REQ_V200_PlayLevelResult req, User user)
	{
		if (user == null)
			return null;
		short level = (short)req.levelId;
		user.medals.TryGetValue(level, out byte medals);
		user.scores.TryGetValue(level, out uint best);
		RES_V200_PlayLevelResult res = new RES_V200_PlayLevelResult
		{
			levelId = req.levelId,
			isComplete = req.isComplete,
			score = req.score,
			medal = req.medal,
			lastScore = (int)best,
			isItemConsumeOnLevelStart = req.isItemConsumeOnLevelStart,
		};
		System.Collections.Generic.List<IMessage> replies = new System.Collections.Generic.List<IMessage> { res };
		if (req.isComplete && req.medal > 0)
		{
			// A clear keeps the best medals and score, opens the next level and gives back the heart the start took.
			user.medals[level] = Math.Max(medals, req.medal);
			user.scores[level] = Math.Max(best, req.score);
			user.hearts = Math.Min(MaxHearts, user.hearts + 1);
			RecordClear(user, level);   // for the day's level-clear mission (Replies.WeeklyMissions.cs)
			// A weekly mission completed by this clear, the store review asked for (Replies.Events.cs).
			replies.Add(WeeklyMissionReward(user, level));
			replies.Add(StoreReviewAsked(user, level));
		}
		replies.Add(AssetSync(user, Now()));
		return replies.FindAll(m => m != null).ToArray();
	}

	IMessage[] REQ_V200_GiveUp(REQ_V200_GiveUp req, User user)
	{
		// The heart taken at the start stays taken; nothing is recorded.
		return new IMessage[] { new RES_V200_GiveUp { resultCode = user == null ? -1 : 0 } };
	}

	// The continue goods are listed and sold with the items' (Replies.Items.cs).
}
