// Stand-in for the game's server: the replies of invitations (the friends an account invited, their chests, thanking
// one's inviter) and of sharing (its reward, once a day), computed from the accounts.
using System;
using System.Collections.Generic;
using RENVIVIA;
using SelneRo.Logic;

public partial class Replies
{
	public const int MaxInvites = 5;
	// The invitation's rewards: the first (value -1) is the thanks an invited player gets for naming the inviter, the
	// others the inviter's chests, each opened once an invited friend has cleared that many levels.
	static readonly (int value, CommonRewardType type, uint amount, string desc)[] InviteRewards =
	{
		(-1, CommonRewardType.CRT_RUBY, 10, "thanks"), (1, CommonRewardType.CRT_FRIEND_COIN, 50, "1"), (3, CommonRewardType.CRT_HAMMER, 1, "3"),
		(5, CommonRewardType.CRT_RUBY, 10, "5"), (10, CommonRewardType.CRT_RUBY, 30, "10"),
	};
	// The errors the client tells apart (its lb_invete_msg_1..4).
	const int ErrNoSuchInvitee = 30330, ErrChestNotReached = 30331, ErrAlreadyReceived = 30332, ErrWrongInviter = 30333;
	// The share's reward, given for the first share of a day.
	public const int ShareRubies = 5;

	IMessage[] REQ_FriendInvitationOpen(REQ_FriendInvitationOpen req, User user)
	{
		if (user == null)
			return null;
		RES_FriendInvitationOpen res = new RES_FriendInvitationOpen { maxInviteNum = MaxInvites, bShowGanEn = user.inviter == 0 };
		res.startDate = Now() - 7L * 24 * 3600 * 1000;
		res.endDate = Now() + 30L * 24 * 3600 * 1000;
		foreach (var reward in InviteRewards)
		{
			FriendInviteRewardBean bean = new FriendInviteRewardBean { inviteValue = reward.value, desc = reward.desc };
			bean.rewardList.Add(new Reward { rewardType = reward.type, rewardAmount = reward.amount });
			res.friendInviteRewardBeanList.Add(bean);
		}
		// The friends who named this account as their inviter, with the levels each has cleared.
		foreach (User invitee in usersByNo.Values)
		{
			if (invitee.inviter != user.userNo || res.friendInviteRewardReceiveBeanList.Count == MaxInvites)
				continue;
			FriendInviteRewardReceiveBean bean = new FriendInviteRewardReceiveBean { friend_no = invitee.userNo, friend_value = invitee.CurrentLevel() - 1, avataUrl = string.Empty };
			if (user.inviteChests.TryGetValue(invitee.userNo, out List<int> received))
				bean.receivedValueList.AddRange(received);
			res.friendInviteRewardReceiveBeanList.Add(bean);
		}
		return new IMessage[] { res };
	}

	IMessage[] REQ_FriendInvitationReceive(REQ_FriendInvitationReceive req, User user)
	{
		if (user == null)
			return null;
		RES_FriendInvitationReceive res = new RES_FriendInvitationReceive();
		User invitee = GetUserUnlocked(req.friend_no);
		int index = Array.FindIndex(InviteRewards, r => r.value == req.friend_value && r.value > 0);
		if (invitee == null || invitee.inviter != user.userNo || index < 0)
			res.nErrCode = ErrNoSuchInvitee;
		else if (invitee.CurrentLevel() - 1 < req.friend_value)
			res.nErrCode = ErrChestNotReached;
		else if (user.inviteChests.TryGetValue(invitee.userNo, out List<int> received) && received.Contains(req.friend_value))
			res.nErrCode = ErrAlreadyReceived;
		if (res.nErrCode != 0)
			return new IMessage[] { res };
		// Each chest of each invited friend opens once.
		if (!user.inviteChests.ContainsKey(invitee.userNo))
			user.inviteChests[invitee.userNo] = new List<int>();
		user.inviteChests[invitee.userNo].Add(req.friend_value);
		return new IMessage[] { Grant(user, InviteRewards[index].type, (int)InviteRewards[index].amount), res };
	}

	IMessage[] REQ_ThankFriendInvitation(REQ_ThankFriendInvitation req, User user)
	{
		if (user == null)
			return null;
		RES_ThankFriendInvitation res = new RES_ThankFriendInvitation();
		User inviter = GetUserUnlocked(req.id);
		if (user.inviter != 0)
			res.nErrCode = ErrAlreadyReceived;
		else if (inviter == null || inviter == user)
			res.nErrCode = ErrWrongInviter;
		if (res.nErrCode != 0)
			return new IMessage[] { res };
		// The inviter is named once; the thanks (the reward of value -1) land on this account.
		user.inviter = inviter.userNo;
		return new IMessage[] { Grant(user, InviteRewards[0].type, (int)InviteRewards[0].amount), res };
	}

	IMessage[] REQ_Share(REQ_Share req, User user)
	{
		if (user == null)
			return null;
		RES_Share res = new RES_Share();
		if (user.shareDay == TodaysDate())
			return new IMessage[] { res };   // shared again the same day: no reward
		user.shareDay = TodaysDate();
		res.packsDatalst.Add(new Reward { rewardType = CommonRewardType.CRT_RUBY, rewardAmount = ShareRubies });
		res.lstCount = (byte)res.packsDatalst.Count;
		return new IMessage[] { Grant(user, CommonRewardType.CRT_RUBY, ShareRubies), res };
	}
}
