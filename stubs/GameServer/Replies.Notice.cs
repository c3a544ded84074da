// Stand-in for the game's server: the lobby's notices and daily popups that the start-up popups ask for after the game
// data sync. The notices are the ones posted on this server (its console's `notice` line, or a test's own call), each an
// image with an optional link; the server posts no daily popup types.
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	readonly List<LOBBY_NOTICEINFO> notices = new List<LOBBY_NOTICEINFO>();

	/// <summary>Posts a notice: its image's address, and its link (the popup's detail button) or none. One not always shown
	/// is shown once on a device; one always shown comes at each start, until the player hides it for the day.</summary>
	public void PostNotice(string imageUrl, string link, bool always)
	{
		lock (gate)
			notices.Add(new LOBBY_NOTICEINFO { llNoticeSeq = notices.Count + 1, nOrders = notices.Count + 1, isAlways = always, strTitle = string.Empty, strContent = link ?? string.Empty, strUrl = imageUrl });
	}

	IMessage[] REQ_NoticeList(REQ_NoticeList req, User user)
	{
		if (user == null)
			return null;
		return new IMessage[] { new RES_NoticeList { noticeList = new LinkedList<LOBBY_NOTICEINFO>(notices) } };
	}

	IMessage[] REQ_DailyPopType(REQ_DailyPopType req, User user)
	{
		if (user == null)
			return null;
		return new IMessage[] { new RES_DailyPopType() };
	}
}
