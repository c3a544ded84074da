// Stand-in for the game's server: the lobby's function icons (the functions the lobby's reply lists, with the levels
// where each shows and opens), the turntable's state and the sign-in's flag that the lobby's reply carries with them,
// and the lobby's James (gift box) and Brown (heart subscription) offers.
using System.Collections.Generic;
using RENVIVIA;

public partial class Replies
{
	// The welcome stamps open one level after they show, past the tutorial's first level: a new account, on level 1,
	// finds them locked.
	public const int WelcomeStampOpenLevel = 2;

	static IEnumerable<FunctionBean> IconFunctions()
	{
		yield return new FunctionBean { id = (int)FunctionType.FIRST_CHARGE_REWARD, showLevel = 1, openLevel = 1, isShowOpenNotice = false };
		yield return new FunctionBean { id = (int)FunctionType.MONTH_CARD, showLevel = 1, openLevel = 1, isShowOpenNotice = false };
		yield return new FunctionBean { id = (int)FunctionType.WELCOME_STAMP, showLevel = 1, openLevel = WelcomeStampOpenLevel, isShowOpenNotice = false };
		yield return new FunctionBean { id = (int)FunctionType.SIGN, showLevel = 1, openLevel = 1, isShowOpenNotice = false };
		yield return new FunctionBean { id = (int)FunctionType.TURNTABLE, showLevel = 1, openLevel = 1, isShowOpenNotice = false };
	}

	// The turntable's event runs every day (Replies.Events.cs), so its button is on.
	static RES_CheckTurnTable TurntableState()
	{
		return new RES_CheckTurnTable { nErrCode = 0, enable = true };
	}

	// The account can sign while today is not signed (Replies.Events.cs).
	bool CanSign(User user)
	{
		return !RecordOf(user.userNo).signedDays.Contains(Today());
	}

	// James's gift box and Brown's heart subscription: this week's offers (the game's Monday to Sunday), in rubies.
	public const uint GiftBoxPrice = 100, GiftBoxSalePrice = 60, HeartSubscriptionPrice = 50, HeartSubscriptionSalePrice = 30;

	static (long start, long end) ThisWeek()
	{
		long end = Now() + SecondsToWeekEnd() * 1000L;
		return (end - 7 * 86400000L, end);
	}

	IMessage[] REQ_V180_GiftBoxInfo(REQ_V180_GiftBoxInfo req, User user)
	{
		if (user == null)
			return null;
		var (start, end) = ThisWeek();
		// The box holds the items the shop sells (Replies.Shop.cs).
		RES_V180_GiftBoxInfo res = new RES_V180_GiftBoxInfo { resultCode = 0, orgPrice = GiftBoxPrice, salePrice = GiftBoxSalePrice, startDateTime = start, endDateTime = end };
		res.itemIdList.Add((ushort)CommonRewardType.CRT_HAMMER);
		res.itemIdList.Add((ushort)CommonRewardType.CRT_BOMB_TRIGGER);
		res.itemIdList.Add((ushort)CommonRewardType.CRT_REFRESH);
		return new IMessage[] { res };
	}

	IMessage[] REQ_V180_HeartSubscriptionSaleInfo(REQ_V180_HeartSubscriptionSaleInfo req, User user)
	{
		if (user == null)
			return null;
		var (start, end) = ThisWeek();
		return new IMessage[] { new RES_V180_HeartSubscriptionSaleInfo { resultCode = 0, orgPrice = HeartSubscriptionPrice, salePrice = HeartSubscriptionSalePrice, startDateTime = start, endDateTime = end } };
	}
}
