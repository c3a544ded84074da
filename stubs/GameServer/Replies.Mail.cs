// Stand-in for the game's server: the mailbox's message tab and the day's limit of hearts taken from friends' mail. A new
// account finds the server's welcome letter there, a text mail (MT_SMALL_MESSAGE, no reward) whose coupon number the mail
// dialog copies; the tab's take-all takes each of its mails once; the hearts taken from friends' mail are counted a day,
// up to the limit the message list sends.
using System;
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	// The welcome letter: the coupon's number (Replies.Shop.cs) stands between the copy marks the mail dialog copies.
	public const string WelcomeLetter = "Welcome to the game! Your gift coupon: [copy]WELCOME2U000[copy]";
	// The hearts taken from friends' mail: user number -> the day and how many that day.
	public readonly Dictionary<long, (DateTime day, int hearts)> mailHearts = new Dictionary<long, (DateTime, int)>();

	/// <summary>Posts the welcome letter to a new account.</summary>
	void SendWelcomeLetter(User user)
	{
		SendMail(user, MailType.MT_SMALL_MESSAGE, CommonRewardType.CRT_MESSAGE, 0, WelcomeLetter);
	}

	/// <summary>The mailbox's tab of a mail, as the client numbers them: 0 the friends' (hearts and requests for them), 1 the
	/// messages (text mails), 2 the gifts.</summary>
	static int Tab(MAILINFO_V220 mail)
	{
		if (mail.nMailType == (int)MailType.MT_HEART || mail.nMailType == (int)MailType.MT_HEART_REQ)
			return 0;
		return mail.nRewardType == CommonRewardType.CRT_MESSAGE ? 1 : 2;
	}

	/// <summary>The hearts the account took from friends' mail today.</summary>
	int MailHeartsToday(User user)
	{
		return user != null && mailHearts.TryGetValue(user.userNo, out var taken) && taken.day == TodaysDate() ? taken.hearts : 0;
	}

	/// <summary>Counts a friend's heart mail taken today; false, and nothing counted, past the day's limit.</summary>
	bool TakeMailHeart(User user, MAILINFO_V220 mail)
	{
		int hearts = MailHeartsToday(user) + (int)mail.nRewardAmount;
		if (hearts > MaxHearts)
			return false;
		mailHearts[user.userNo] = (TodaysDate(), hearts);
		return true;
	}

	IMessage[] REQ_V1_ReceivePresentInMailAllHeartBox(REQ_V1_ReceivePresentInMailAllHeartBox req, User user)
	{
		if (user == null)
			return null;
		// The message tab's take-all: each of its text mails is taken once (read and gone; they hold nothing to grant).
		RES_V1_ReceivePresentInMailAllHeartBox res = new RES_V1_ReceivePresentInMailAllHeartBox();
		foreach (MAILINFO_V220 mail in user.mail.FindAll(m => Tab(m) == 1))
		{
			user.mail.Remove(mail);
			res.listMailRewardData.Add(new MailRewardData { nRewardType = mail.nRewardType, nRewardAmount = (int)mail.nRewardAmount, strFriendMid = mail.strFriendMid, nMailType = mail.nMailType });
		}
		return new IMessage[] { res };
	}
}
