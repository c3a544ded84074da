// Stand-in for the game's server: the client's version against the lowest one the server accepts (its console's
// `lowest` line, or a test's own call), the logout a client sends after a long pause, and the recommended friends
// (the server's other accounts not yet friends), to whom "add all" sends the friend requests the search's add sends.
using System;
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	/// <summary>The lowest client version accepted, as RES_CheckVersion reports it; an older client is sent to updateUrl.</summary>
	public volatile string lowestVersion = "1.0.0";
	public volatile string updateUrl = string.Empty;

	/// <summary>Sets the lowest client version accepted, and the address of the update an older client is sent to.</summary>
	public void SetLowestVersion(string version, string link)
	{
		lowestVersion = version;
		updateUrl = link ?? string.Empty;
	}

	bool TooOld(string version)
	{
		return !Version.TryParse(version, out Version client) || client < Version.Parse(lowestVersion);
	}

	IMessage[] REQ_UserLogout(REQ_UserLogout req, User user)
	{
		// strMid is "uid|token", as the verify sent it.
		usersByUid.TryGetValue(string.IsNullOrEmpty(req.strMid) ? string.Empty : req.strMid.Split('|')[0], out User account);
		if (account == null)
			return new IMessage[] { new RES_UserLogout { nErrCode = -1, strMid = string.Empty } };
		Console.WriteLine("[GameServer] logout of " + account.userNo);
		return new IMessage[] { new RES_UserLogout { nUserNo = account.userNo, strMid = req.strMid } };
	}

	/// <summary>The accounts recommended to this one: every other account not yet its friend.</summary>
	List<User> Recommended(User user)
	{
		return new List<User>(usersByNo.Values).FindAll(player => player != user && !user.friends.Contains(player.userNo));
	}

	IMessage[] REQ_RecommendFriends(REQ_RecommendFriends req, User user)
	{
		if (user == null)
			return null;
		RES_RecommendFriends res = new RES_RecommendFriends();
		foreach (User player in Recommended(user))
			res.lst.Add(new RES_RecommonedFriendData { number = player.userNo, mid = player.uid, name = player.name ?? player.uid, iconUrl = player.iconUrl ?? string.Empty, maxLevel = (short)(player.CurrentLevel() - 1), isSendAddReq = player.friendRequests.Contains(user.userNo) });
		res.lstCount = (byte)res.lst.Count;
		return new IMessage[] { res };
	}

	IMessage[] REQ_SendAddAllFriend(REQ_SendAddAllFriend req, User user)
	{
		if (user == null)
			return null;
		RES_SendAddAllFriend res = new RES_SendAddAllFriend { fids = string.Empty };
		List<User> players = Recommended(user).FindAll(player => !player.friendRequests.Contains(user.userNo));
		if (user.medals.Count == 0)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_PASS_LEVEL_1;
		else if (players.Count == 0)
			res.nErrCode = (int)DRAVARIA2_ERROR_CODE.ERR_ALREADY_SEND_ADD_FRIEND;
		else
		{
			// Each recommended account not asked yet gets the request, as REQ_SendAddFriend records one.
			foreach (User player in players)
				player.friendRequests.Add(user.userNo);
			res.fids = string.Join(",", players.ConvertAll(player => player.userNo));
		}
		return new IMessage[] { res };
	}
}
