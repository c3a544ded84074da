/*
 * Lets the player pay to unlock a stage with ruby or friend coin. SetInfo stores each price and
 * the stage index from the server response. Each button asks for confirmation, checks the balance,
 * then sends REQ_StageOpen.
 */
using RENVIVIA;

public class OpenStagePopup : LPCommonPopup
{
	public UILabel _friendCoin;

	public UILabel _ruby;

	private int priceRuby;

	private int priceFriendCoin;

	private int openGateIndex;

	public override void OnDestroy()
	{
		base.OnDestroy();
		_friendCoin = null;
		_ruby = null;
	}

	public void SetInfo(RES_StageOpenEnableInfo openInfo)
	{
		foreach (STAGE_OPEN_PRICEINFO lstStageOpenPriceInfo in openInfo.lstStageOpenPriceInfo)
		{
			// Money types other than ruby and friend coin are skipped. A type missing from the
			// list keeps its earlier price, which starts at 0.
			switch ((MoneyType)lstStageOpenPriceInfo.nMoneyType)
			{
			case MoneyType.MT_RUBY:
				priceRuby = lstStageOpenPriceInfo.nPrice;
				_ruby.text = priceRuby.ToString();
				break;
			case MoneyType.MT_FRIENDSCOIN:
				priceFriendCoin = lstStageOpenPriceInfo.nPrice;
				_friendCoin.text = priceFriendCoin.ToString();
				break;
			}
		}
		openGateIndex = openInfo.nUnlockStage;
	}

	public void OnRubyButtonClicked()
	{
		string message = string.Format(Localization.Get("lobby_open_stage_byruby"), priceRuby.ToString());
		LPCommonDialog.ShowYesNo(message, delegate
		{
			// The balance is checked inside the confirm callback, so the value compared is the one
			// current when the player confirms. A shortage offers the ruby shop.
			if (LPCommon.instance.ruby < priceRuby)
			{
				LPCommonDialog.ShowYesNo(Localization.Get("lobby_shortage_of_ruby"), delegate
				{
					LobbyUIControl.instance.OnRubyShopButtonClicked();
				});
			}
			else
			{
				RequestStageOpen(MoneyType.MT_RUBY, priceRuby);
			}
		});
	}

	public void OnFriendCoinButtonClicked()
	{
		string message = string.Format(Localization.Get("lobby_open_stage_bycoin"), priceFriendCoin.ToString());
		LPCommonDialog.ShowYesNo(message, delegate
		{
			if (LPCommon.instance.friendCoin < priceFriendCoin)
			{
				// A friend coin shortage only shows a hint. Unlike ruby, it offers no shop.
				LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin"));
			}
			else
			{
				RequestStageOpen(MoneyType.MT_FRIENDSCOIN, priceFriendCoin);
			}
		});
	}

	private void RequestStageOpen(MoneyType type, int price)
	{
		REQ_StageOpen rEQ_StageOpen = new REQ_StageOpen();
		rEQ_StageOpen.nUserNo = LPCommon.instance.user._number;
		rEQ_StageOpen.nOpenMoneyType = (byte)type;
		// The stage index is narrowed to ushort and the money type to byte to fit the request
		// fields.
		rEQ_StageOpen.nUnlockStage = (ushort)openGateIndex;
		NetworkController.instance.HttpAsyncCall(rEQ_StageOpen);
	}
}
