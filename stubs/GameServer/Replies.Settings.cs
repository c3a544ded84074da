// Stand-in for the game's server: the settings popup's replies, from the account: its ruby and heart balance (purchase
// info), its head icon and its name, whose first change is free and each later one costs RenameRubies.
using RENVIVIA;

public partial class Replies
{
	public const int RenameRubies = 50;

	IMessage[] REQ_GetCoinBalance(REQ_GetCoinBalance req, User user)
	{
		if (user == null)
			return null;
		user.RecoverHearts(Now());
		// Nothing is paid here (the billing stand-in answers unpaid), so the account's rubies and hearts are all free ones.
		return new IMessage[] { new RES_GetCoinBalance { nPaidRuby = 0, nFreeRuby = (uint)user.rubies, nPaidHeart = 0, nFreeHeart = (ushort)user.hearts } };
	}

	IMessage[] REQ_ModifyUserImage(REQ_ModifyUserImage req, User user)
	{
		if (user == null)
			return null;
		// A built-in head icon's number, which the login gives back as the account's icon.
		user.iconUrl = req.userSpriteUrl;
		return new IMessage[] { new RES_ModifyUserImage { userSpriteUrl = user.iconUrl } };
	}

	static int RenameCost(User user)
	{
		return user.nameChanges == 0 ? 0 : RenameRubies;
	}

	IMessage[] REQ_GetModifyNickInfo(REQ_GetModifyNickInfo req, User user)
	{
		user = GetUserUnlocked(req.nUserNo);   // the account the settings ask about
		if (user == null)
			return null;
		return new IMessage[] { new RES_GetModifyNickInfo { modifyTimes = user.nameChanges, modifyCost = RenameCost(user) } };
	}

	IMessage[] REQ_ModifyUserName(REQ_ModifyUserName req, User user)
	{
		if (user == null)
			return null;
		int cost = RenameCost(user);
		if (user.rubies < cost)
			return new IMessage[] { new RES_ModifyUserName { error = (int)DRAVARIA2_ERROR_CODE.ERR_NOT_ENOUGH_RUBY, name = user.name } };
		user.name = req.name;
		user.nameChanges++;
		return new IMessage[] { Grant(user, CommonRewardType.CRT_RUBY, -cost), new RES_ModifyUserName { name = user.name } };
	}
}
