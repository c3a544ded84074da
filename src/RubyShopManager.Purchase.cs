/*
 * Holds one shared pending purchase in PurchaseInfo.Current and carries it out through
 * PurchaseManager.Purchase. Callers fill Current with a Reset overload and pass it to Purchase.
 * Purchase first checks network state, then checks the coin or ruby balance for every type except
 * Diamond, and may show a dialog instead of buying. If those checks pass, it dispatches by
 * PurchaseType to a private Purchase_* method that reads positional Params_ slots. Most dispatches
 * clear the shared record afterwards, but Diamond and Package leave it in place.
 */
using System;
using UnityEngine;

public class PurchaseInfo
{
	public PurchaseType type { get; set; }
	public PayType payType { get; set; }
	public int DiamondCost { get; set; }
	public int CoinCost { get; set; }
	public bool CheckCoin { get; set; }
	public string Desc { get; set; }
	/// <summary>
	/// Positional arguments whose layout depends on type. For example, Item expects six slots:
	/// reward type, uint price, name, uint goods number, popup and uint count. Only Reset and Clear
	/// can set it.
	/// </summary>
	public object[] Params_ { get; private set; }
	public Action CoinNotEnoughHandler { get; set; }
	public Action SmsPayHandler { get; set; }

	/// <summary>
	/// Overwrites fields of the single shared Current and returns that same object. CoinCost,
	/// CheckCoin and CoinNotEnoughHandler keep whatever an earlier purchase left, unless Clear ran
	/// in between.
	/// </summary>
	public static PurchaseInfo Reset(PurchaseType type_, PayType payType_, int diamondCost_, string desc_, Action smsPayHandler_, params object[] params_)
	{
		Current.type = type_;
		Current.payType = payType_;
		Current.DiamondCost = diamondCost_;
		Current.Desc = desc_;
		Current.SmsPayHandler = smsPayHandler_;
		Current.Params_ = params_;

		return Current;
	}

	public static PurchaseInfo Reset(PurchaseType type_, PayType payType_, int diamondCost_, int coinCost_, bool checkCoin_, string desc_, Action smsPayHandler_, Action coinNotEnoughHandler_, params object[] params_)
	{
		Current.type = type_;
		Current.payType = payType_;
		Current.DiamondCost = diamondCost_;
		Current.CoinCost = coinCost_;
		Current.CheckCoin = checkCoin_;
		Current.Desc = desc_;
		Current.SmsPayHandler = smsPayHandler_;
		Current.CoinNotEnoughHandler = coinNotEnoughHandler_;

		Current.Params_ = params_;

		return Current;
	}

	/// <summary>
	/// Resets Current to its neutral state. The empty Desc makes Purchase fall back to generated
	/// dialog text next time.
	/// </summary>
	public static void Clear()
	{
		Current.type = PurchaseType.None;
		Current.payType = PayType.None;
		Current.DiamondCost = 0;
		Current.CoinCost = 0;
		Current.CheckCoin = false;
		Current.Desc = string.Empty;
		Current.SmsPayHandler = null;
		Current.Params_ = null;
		Current.CoinNotEnoughHandler = null;
	}

	public static PurchaseInfo Current = new PurchaseInfo();
}
public class PurchaseManager : Singleton<PurchaseManager>
{
	/// <summary>
	/// Copied from info.SmsPayHandler on each Purchase call that gets past the offline check, so it
	/// outlives Clear nulling the shared record's copy.
	/// </summary>
	public Action confirmHandler { get; private set; }

	/// <summary>
	/// Confirm callback for the shortfall, RMB and package dialogs; it starts an SMS billing order
	/// request.
	/// </summary>
	private void DialogHandler()
	{
		SMSBillingUtil.ClientToServerGetOrderID(1);
	}

	/// <summary>
	/// Runs as the yes-callback of the coin-shortage dialog, so Current stays intact until the user
	/// confirms. It is cleared after the caller's callback.
	/// </summary>
	private void CoinNotEnoughHandler()
	{
		if (PurchaseInfo.Current.CoinNotEnoughHandler != null)
			PurchaseInfo.Current.CoinNotEnoughHandler();

		PurchaseInfo.Clear();
	}

	/// <summary>
	/// When the login is offline, shows a notice and returns false.
	/// </summary>
	public bool CheckCanProcessIapFlow()
	{
		if (LPCommon.IsOfflineLogin)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lb_offline_buy_tip"), null);
			return false;
		}

		return true;
	}

	public bool Purchase(PurchaseInfo info)
	{
		// Returns before confirmHandler is touched, so an offline attempt leaves the previous
		// handler in place.
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_for_ruby"))
			return false;

		this.confirmHandler = info.SmsPayHandler;
		// Diamond purchases skip every balance check and go straight to dispatch.
		if (info.type != PurchaseType.Diamond)
		{
			if (info.payType == PayType.Coin)
			{
				// With enough coins this branch does nothing and the purchase falls through to
				// dispatch.
				if (LPCommon.instance.friendCoin < info.CoinCost)
				{
					// Example: CoinCost 500, friendCoin 300, CheckCoin true, ruby 60, DiamondCost
					// 50 gives the coin dialog. It returns true even though nothing is bought yet.
					if (info.CheckCoin && LPCommon.instance.ruby >= info.DiamondCost)
					{
						LPCommonDialog.ShowYesNo(string.IsNullOrEmpty(info.Desc) ? this.GetCoinDesc(info.type, info.payType, info.DiamondCost, true, info.Params_) : info.Desc,
												 this.CoinNotEnoughHandler); //  金币不足，宝石足够
						return true;
					}
					else
					{
						// Rubies are not checked here to be short; this also runs when CheckCoin
						// is false, whatever the ruby balance.
						LPCommonDialog.ShowYesNo(string.IsNullOrEmpty(info.Desc) ? this.GetCommonDesc(info.type, info.DiamondCost, info.Params_) : info.Desc, this.DialogHandler); // 金币不足,宝石不足
						return false;
					}
				}
			}
			else
			{
				// Reached for every payType other than Coin, RMB included.
				if (LPCommon.instance.ruby < info.DiamondCost) // 宝石不足
				{
					// Non-package types offer to open ShopPopup; packages show a single-button
					// dialog whose confirm starts billing.
					if (info.type != PurchaseType.Package)
					{
						LPCommonDialog.ShowYesNo(Localization.Get("lb_gotorubyshop_tips"), () => { ShopPopup.Show(3, false); }, null, Localization.Get("lobby_ok"), Localization.Get("lobby_cancel"));
					}
					else
					{
						LPCommonDialog.ShowOkay(string.IsNullOrEmpty(info.Desc) ? GetCommonDesc(info.type, info.DiamondCost, info.Params_) : info.Desc, DialogHandler);
					}

					return false;
				}
				else if (info.payType == PayType.RMB)
				{
					// RMB with enough rubies still stops here. The price comes from Diamond2RMB,
					// and Params_[0] must be a boxed int.
					int rmb = Diamond2RMB(info.DiamondCost);
					LPCommonDialog.ShowYesNo(string.IsNullOrEmpty(info.Desc) ? string.Format(Localization.Get("lb_goumaiaixin_Pay"), rmb, ((int)info.Params_[0])) : info.Desc, this.DialogHandler, null, Localization.Get("lobby_ok"), Localization.Get("lobby_cancel"));
					return false;
				}
			}
		}

		// Controls whether Current is cleared after dispatch.
		bool flag = true;
		switch (info.type)
		{
			case PurchaseType.Heart:
				this.Purchase_heart(info.Params_);
				break;
			case PurchaseType.Item:
				this.Purchase_item(info.Params_);
				break;
			case PurchaseType.Chapter:
				this.Purchase_chapter(info.payType, info.Params_);
				break;
			case PurchaseType.Coin:
				this.Purchase_chapter(info.payType, info.Params_);
				break;
			case PurchaseType.ClearanceFailure:
				this.Purchase_ClearanceFailure(info.Params_);
				break;
			case PurchaseType.Diamond:
				Logger.Log((object)" PurchaseType.Diamond");
				Purchase_Diamond(info);
				// Diamond and Package leave Current untouched.
				flag = false;
				break;
			case PurchaseType.Package:
				flag = false;
				Purchase_Package(info);
				Logger.Log((object)" PurchaseType.Package");
				break;
			case PurchaseType.EveryDayTimes:
				this.Purchase_EveryDayTimes(info.payType, info.Params_);
				break;
			// An unknown type returns false without clearing Current.
			default:
				Debug.LogError((object)"没有相应的购买函数！");
				return false;
		}

		if (flag)
		{
			PurchaseInfo.Clear();
		}

		return true;
	}

	/// <summary>
	/// Produces text only for Chapter with Coin and isEnough. Every other combination returns an
	/// empty string, which the caller passes to the dialog as-is.
	/// </summary>
	private string GetCoinDesc(PurchaseType type, PayType payType, int cost, bool isEnough, params object[] params_)
	{
		string str = String.Empty;
		switch (type)
		{
			case PurchaseType.Chapter:
				{
					if (payType == PayType.Coin && isEnough)
					{
						return str = string.Format(Localization.Get("lb_jinbibuzubaoshikaiqizhangjie"), cost);
					}
					break;
				}
		}
		return str;
	}

	public void GoRubyShopyHandler()
	{
		Logger.Log((object)"open the rubby shop");
		LobbyUIControl.instance.OnRubyShopButtonClicked();
	}

	/// <summary>
	/// Builds the default dialog text from the price in RMB and the type's Params_ slots. Package
	/// items not matched below, and types with no case, give an empty string.
	/// </summary>
	private string GetCommonDesc(PurchaseType type, int cost, params object[] params_)
	{
		{
			string str = String.Empty;
			int rmb = this.Diamond2RMB(cost);
			switch (type)
			{
				case PurchaseType.Heart:
					str = string.Format(Localization.Get("lb_goumaiaixin"), rmb, ((int)params_[0]));
					break;
				case PurchaseType.Item:
					str = string.Format(Localization.Get("lb_goumaiwupin"), rmb, ((string)params_[2]), ((uint)params_[1]));
					break;
				case PurchaseType.Chapter:
					str = Localization.Get("lb_gotorubyshop_tips");
					break;
				case PurchaseType.ClearanceFailure:
					str = Localization.Get("lb_gotorubyshop_tips");
					break;
				case PurchaseType.Diamond:
					{
						// The slot must hold a boxed uint; unboxing a boxed int here throws
						// InvalidCastException.
						rmb = this.Diamond2RMB((int)(uint)params_[0]);
						str = string.Format(Localization.Get("lb_goumaibaoshi"), rmb, cost);
					}
					break;
				case PurchaseType.Package:
					{
						SMSBillingUtil.Enum_SMS_B_Item diamondType = (SMSBillingUtil.Enum_SMS_B_Item)params_[0];
						if (diamondType == SMSBillingUtil.Enum_SMS_B_Item.Chaozhilibao)
							str = string.Format(Localization.Get("lb_goumailibao"), rmb, Localization.Get("lb_chaozhidalibao"));
						else if (diamondType == SMSBillingUtil.Enum_SMS_B_Item.YiYuanLiBao)
							str = string.Format(Localization.Get("lb_goumailibao"), rmb, Localization.Get("lb_yiyuanlibao"));
						else if (diamondType == SMSBillingUtil.Enum_SMS_B_Item.Shouchonglibao)
							str = string.Format(Localization.Get("lb_goumailibao"), rmb, Localization.Get("lb_shouchongdalibao"));
					}
					break;
				case PurchaseType.Coin:
					{
						str = Localization.Get("lobby_shortage_of_coin");
					}
					break;
			}
			return str;

		}
	}

	/// <summary>
	/// Integer division truncates: 25 gives 2 and 9 gives 0.
	/// </summary>
	public int Diamond2RMB(int cost)
	{
		return cost / 10;
	}

	/// <summary>
	/// Slot 0 is the goods id shown in the prompt; slots 1 to 3 are copied into the request.
	/// </summary>
	private void Purchase_heart(params object[] params_)
	{
		// The request is only sent if the user confirms the dialog.
		Action okAcion = delegate
		{
			REQ_V130_BuyHeartGoods msg = new REQ_V130_BuyHeartGoods();
			msg.userNo = LPCommon.instance.user._number;
			msg.nHeartGoodsId = ((int)params_[1]);
			msg.heartSaleEventId = (string)params_[2];
			msg.timebaseHeartEventId = (string)params_[3];
			NetworkController.instance.HttpAsyncCall(msg);
		};
		int nHeartGoodsId = (int)params_[0];
		string content = string.Format(Localization.Get("lobby_buy_heart"), nHeartGoodsId);

		// Id 1 shows the tip variant when time-based hearts are on or heartCount is at least 5; id
		// 5 does so when any heart is held. Other ids always get the plain dialog.
		if (nHeartGoodsId == 1)
		{
			if (LPCommon.instance.isTimeBaseHeartEnabled || LPCommon.instance.heartCount >= 5)
			{
				LPCommonDialog.ShowYesNoTip(content, Localization.Get("lobby_buy_heart_bag"), okAcion, null, "lobby_ok", "lobby_cancel");
				return;
			}
		}
		else if (nHeartGoodsId == 5)
		{
			if (LPCommon.instance.isTimeBaseHeartEnabled || LPCommon.instance.heartCount > 0)
			{
				LPCommonDialog.ShowYesNoTip(content, Localization.Get("lobby_buy_heart_bag"), okAcion, null, "lobby_ok", "lobby_cancel");
				return;
			}
		}
		LPCommonDialog.ShowYesNo(content, okAcion, null, Localization.Get("lobby_ok"), Localization.Get("lobby_cancel"));
	}

	private void Purchase_item(params object[] params_)
	{
		CommonRewardType itemType = (CommonRewardType)params_[0];
		uint price = (uint)params_[1];
		string itemName = (string)params_[2];
		uint goodsNo = (uint)params_[3];
		PurchaseItemPopup popup = (PurchaseItemPopup)params_[4];
		uint count = (uint)params_[5];

		// Caps inventory at 999. Example: 995 remaining plus a count of 5 is 1000, so the purchase
		// is blocked. Item types not yet in the inventory skip the check.
		if (LPCommon.instance._dicInventory.ContainsKey(itemType)
			&& LPCommon.instance._dicInventory[itemType].nRemainCount + count > 999)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_exceed_max_item"));
			return;
		}

		string content = string.Format(Localization.Get("lobby_purchase_item"), itemName, price);

		LPCommonDialog.ShowYesNo(content, () => { popup.RequestBuyGameGoodsInGame(goodsNo); }, null, "msg_btn_yes", "msg_btn_no");
	}

	private void Purchase_chapter(PayType type, params object[] params_)
	{
		ChapterPopup popup = (ChapterPopup)params_[0];

		// Only Coin unlocks with coins; every other payType unlocks with rubies.
		if (type == PayType.Coin)
		{
			popup.RequestUnlockChapterByCoin();
		}
		else
		{
			popup.RequestUnlockChapterByRuby();
		}
	}

	private void Purchase_ClearanceFailure(params object[] params_)
	{
		// Only slot 1 is read.
		ContinuePopup popup = (ContinuePopup)params_[1];
		popup.OnBuy();
	}
	private void Purchase_Diamond(PurchaseInfo info)
	{
		Logger.Log((object)"shop buy dimaond ");
		DialogHandler();
	}

	private void Purchase_Package(PurchaseInfo info)
	{
		Logger.Log((object)"shop buy package ");
		LPCommonDialog.ShowYesNo(string.IsNullOrEmpty(info.Desc) ? this.GetCommonDesc(info.type, info.DiamondCost, info.Params_) : info.Desc, this.DialogHandler);
	}


	private void Purchase_EveryDayTimes(PayType type, params object[] params_)
	{
		// Slot 0 must hold the LevelStartPopup that sends the message.
		LevelStartPopup Levelpopup = (LevelStartPopup)params_[0];
		Levelpopup.SendEveryDayPlayMsg();
	}
}
