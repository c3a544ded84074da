/*
 * Drives an item-purchase popup that offers one item as a single and a bundle deal paid in rubies,
 * or switches into a friend-coin layout. SetInfo takes a goods-list response and splits each entry
 * into the single or bundle slot. It stores the effective price, count and goods number for each
 * slot, shows old-versus-new values when an event applies, and works out a bundle discount badge.
 * The two click handlers hand those stored values to the purchase manager. The event ids captured
 * by SetInfo are sent along by the buy request, and the buttons are disabled while a request is in
 * flight or the popup is closing.
 */
using UnityEngine;

public class PurchaseItemPopup : LPCommonPopup
{
	public UIButton _buttonSingle;

	public UIButton _buttonBundle;

	public GameObject _rubyItem;

	public GameObject _friendCoinItem;

	public GameObject _prevSinglePriceAnchor;

	public GameObject _newSinglePriceAnchor;

	public GameObject _prevBundlePriceAnchor;

	public GameObject _newBundlePriceAnchor;

	public GameObject _prevSingleCountAnchor;

	public GameObject _newSingleCountAnchor;

	public GameObject _prevBundleCountAnchor;

	public GameObject _newBundleCountAnchor;

	public UILabel _itmeName;

	public UILabel _itmeDesc;

	public UILabel _rubyCnt;

	public UISprite _itemSingleIcon;

	public UILabel _itemSingleCount;

	public UILabel _itemPrevSingleCount;

	public UILabel _itemNewSingleCount;

	public UILabel _itemSinglePrice;

	public UILabel _itemPrevSinglePrice;

	public UILabel _itemNewSinglePrice;

	public UISprite _itemBundleIcon;

	public UILabel _itemBundleCount;

	public UILabel _itemPrevBundleCount;

	public UILabel _itemNewBundleCount;

	public UILabel _itemBundlePrice;

	public UILabel _itemPrevBundlePrice;

	public UILabel _itemNewBundlePrice;

	public GameObject _itemBundleSale;

	public UILabel _itemBundleDiscountRatio;

	/// <summary>
	/// Both event ids start empty from the constructor and are overwritten only by SetInfo, so a
	/// buy request sent before SetInfo carries empty ids.
	/// </summary>
	private string _discountEventId;

	private string _bonusEventId;

	private uint _itemSingleGoodsNo;

	private uint _itemBundleGoodsNo;

	/// <summary>
	/// Effective price and count per slot, meaning the discounted price or the count with bonus
	/// added, written by the Set* methods and read by the click handlers.
	/// </summary>
	private uint _singlePrice;

	private uint _bundlePrice;

	private uint _singleCount;

	private uint _bundleCount;

	private ushort _type;

	private CommonRewardType _itemType;

	public PurchaseItemPopup()
	{
		_discountEventId = string.Empty;
		_bonusEventId = string.Empty;
	}

	/// <summary>
	/// Clears the inspector references after the base teardown. The null check in SetButtonEnable
	/// lets later calls return quietly instead of touching released buttons.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		_buttonSingle = null;
		_buttonBundle = null;
		_rubyItem = null;
		_friendCoinItem = null;
		_itmeName = null;
		_itmeDesc = null;
		_rubyCnt = null;
		_prevSinglePriceAnchor = null;
		_newSinglePriceAnchor = null;
		_prevBundlePriceAnchor = null;
		_newBundlePriceAnchor = null;
		_prevSingleCountAnchor = null;
		_newSingleCountAnchor = null;
		_prevBundleCountAnchor = null;
		_newBundleCountAnchor = null;
		_itemSingleIcon = null;
		_itemSingleCount = null;
		_itemPrevSingleCount = null;
		_itemNewSingleCount = null;
		_itemSinglePrice = null;
		_itemPrevSinglePrice = null;
		_itemNewSinglePrice = null;
		_itemBundleIcon = null;
		_itemBundleCount = null;
		_itemPrevBundleCount = null;
		_itemNewBundleCount = null;
		_itemBundlePrice = null;
		_itemPrevBundlePrice = null;
		_itemNewBundlePrice = null;
		_itemBundleSale = null;
		_itemBundleDiscountRatio = null;
	}

	/// <summary>
	/// A discount is shown only when newPrice is nonzero and below prevPrice. For example, 100/80
	/// shows both labels and returns 80, while 100/0 or 80/100 shows 100 alone and returns it. The
	/// value returned is also stored as the price the single button charges.
	/// </summary>
	public uint SetSinglePrice(uint prevPrice, uint newPrice)
	{
		Logger.Log("Single prevPrice = " + prevPrice + " newPrice = " + newPrice);
		if (newPrice > 0 && prevPrice > newPrice)
		{
			_prevSinglePriceAnchor.SetActive(false);
			_newSinglePriceAnchor.SetActive(true);
			_itemPrevSinglePrice.text = prevPrice.ToString();
			_itemNewSinglePrice.text = newPrice.ToString();
			_singlePrice = newPrice;
			return newPrice;
		}
		_prevSinglePriceAnchor.SetActive(true);
		_newSinglePriceAnchor.SetActive(false);
		_itemSinglePrice.text = prevPrice.ToString();
		_singlePrice = prevPrice;
		return prevPrice;
	}

	/// <summary>
	/// With a bonus, the old count and the total are shown side by side. For example, count 3 and
	/// bonus 2 shows 3 and 5 and stores 5. A zero bonus shows the plain count.
	/// </summary>
	public uint SetSingleCount(uint count, uint bonus)
	{
		Logger.Log("Single count = " + count + " bonus = " + bonus);
		if (bonus == 0)
		{
			_prevSingleCountAnchor.SetActive(true);
			_newSingleCountAnchor.SetActive(false);
			_itemSingleCount.text = count.ToString();
			_singleCount = count;
			return count;
		}
		uint total = count + bonus;
		_prevSingleCountAnchor.SetActive(false);
		_newSingleCountAnchor.SetActive(true);
		_itemPrevSingleCount.text = count.ToString();
		_itemNewSingleCount.text = total.ToString();
		_singleCount = total;
		return total;
	}

	/// <summary>
	/// Same rule as SetSinglePrice, applied to the bundle labels and _bundlePrice.
	/// </summary>
	public uint SetBundlePrice(uint prevPrice, uint newPrice)
	{
		Logger.Log("Bundle prevPrice = " + prevPrice + " newPrice = " + newPrice);
		if (newPrice > 0 && prevPrice > newPrice)
		{
			_prevBundlePriceAnchor.SetActive(false);
			_newBundlePriceAnchor.SetActive(true);
			_itemPrevBundlePrice.text = prevPrice.ToString();
			_itemNewBundlePrice.text = newPrice.ToString();
			_bundlePrice = newPrice;
			return newPrice;
		}
		_prevBundlePriceAnchor.SetActive(true);
		_newBundlePriceAnchor.SetActive(false);
		_itemBundlePrice.text = prevPrice.ToString();
		_bundlePrice = prevPrice;
		return prevPrice;
	}

	/// <summary>
	/// Same rule as SetSingleCount, applied to the bundle labels and _bundleCount.
	/// </summary>
	public uint SetBundleCount(uint count, uint bonus)
	{
		Logger.Log("Bundle  count = " + count + " bonus = " + bonus);
		if (bonus == 0)
		{
			_prevBundleCountAnchor.SetActive(true);
			_newBundleCountAnchor.SetActive(false);
			_itemBundleCount.text = count.ToString();
			_bundleCount = count;
			return count;
		}
		uint total = count + bonus;
		_prevBundleCountAnchor.SetActive(false);
		_newBundleCountAnchor.SetActive(true);
		_itemPrevBundleCount.text = count.ToString();
		_itemNewBundleCount.text = total.ToString();
		_bundleCount = total;
		return total;
	}

	/// <summary>
	/// Buttons are re-enabled only by SetInfo. They are disabled when a buy request is sent and
	/// when the popup closes, to block repeat presses.
	/// </summary>
	public void SetButtonEnable(bool enable)
	{
		if (_buttonSingle == null || _buttonBundle == null)
		{
			return;
		}
		_buttonSingle.isEnabled = enable;
		_buttonBundle.isEnabled = enable;
	}

	/// <summary>
	/// Types without a case leave the icons, name and description from the previous call unchanged.
	/// </summary>
	private void SetItemInfo(CommonRewardType type)
	{
		Logger.Log("type = " + type);
		switch (type)
		{
		case CommonRewardType.CRT_RAINBOW_BALL:
			_itemSingleIcon.spriteName = "ingame item_rainbow_popup_001";
			_itemBundleIcon.spriteName = "ingame item_rainbow_popup_001";
			_itmeName.text = Localization.Get("lobby_item_rainbow_ball");
			_itmeDesc.text = Localization.Get("lobby_desc_rainbow_ball");
			break;
		case CommonRewardType.CRT_MIX_BALL:
			_itemSingleIcon.spriteName = "ingame item_mixball_popup_001";
			_itemBundleIcon.spriteName = "ingame item_mixball_popup_001";
			_itmeName.text = Localization.Get("lobby_item_mix_ball");
			_itmeDesc.text = Localization.Get("lobby_desc_mix_ball");
			break;
		case CommonRewardType.CRT_HAMMER:
			_itemSingleIcon.spriteName = "ingame_item_hammer_game";
			_itemBundleIcon.spriteName = "ingame_item_hammer_game";
			_itmeName.text = Localization.Get("lobby_item_hammer_string");
			_itmeDesc.text = Localization.Get("lobby_item_hammer_desc");
			break;
		case CommonRewardType.CRT_ADDMOVE_FIVE:
			_itemSingleIcon.spriteName = "ingame_item_move5_game";
			_itemBundleIcon.spriteName = "ingame_item_move5_game";
			_itmeName.text = Localization.Get("lobby_item_add5_string");
			_itmeDesc.text = Localization.Get("lobby_item_add5_desc");
			break;
		case CommonRewardType.CRT_MAGICSTICK:
			_itemSingleIcon.spriteName = "ingame_item_magic_stick_game";
			_itemBundleIcon.spriteName = "ingame_item_magic_stick_game";
			_itmeName.text = Localization.Get("lobby_item_magicwand_string");
			_itmeDesc.text = Localization.Get("lobby_item_magicwand_desc");
			break;
		case CommonRewardType.CRT_REFRESH:
			_itemSingleIcon.spriteName = "ingame_item_refresh_game";
			_itemBundleIcon.spriteName = "ingame_item_refresh_game";
			_itmeName.text = Localization.Get("lobby_item_refresh_string");
			_itmeDesc.text = Localization.Get("lobby_item_refresh_desc");
			break;
		case CommonRewardType.CRT_MAGIC_HAND:
			_itemSingleIcon.spriteName = "ingame-item_magicglove_game";
			_itemBundleIcon.spriteName = "ingame-item_magicglove_game";
			_itmeName.text = Localization.Get("lobby_item_magicglove_string");
			_itmeDesc.text = Localization.Get("lobby_item_magicglove_desc");
			break;
		case CommonRewardType.CRT_BOMB_TRIGGER:
			_itemSingleIcon.spriteName = "ingame-item_bombswitch_game";
			_itemBundleIcon.spriteName = "ingame-item_bombswitch_game";
			_itmeName.text = Localization.Get("lobby_item_bombtrigger_string");
			_itmeDesc.text = Localization.Get("lobby_item_bombtrigger_desc");
			break;
		}
	}

	/// <summary>
	/// Resets the popup to the ruby layout, since SetFriendCoinOven may have switched it, and fills
	/// both slots from the response.
	/// </summary>
	public void SetInfo(RES_V130_GetGameGoodsListByItemType msg)
	{
		_rubyCnt.text = LPCommon.instance.ruby.ToString();
		_rubyItem.SetActive(true);
		_friendCoinItem.SetActive(false);
		_itmeDesc.transform.localPosition = new Vector3(0f, 8f, 0f);
		SetButtonEnable(true);
		_itemType = msg.itemType;
		SetItemInfo(_itemType);
		_discountEventId = msg.discountEventId;
		_bonusEventId = msg.bonusEventId;
		float discountRatio = 0f;
		float bundleCountPerPrice = 0f;
		float singleCountPerPrice = 0f;
		// Set when any goods entry carries a bonus or a real discount. It hides the computed
		// bundle badge so it doesn't compete with the event display.
		bool hasEvent = false;
		foreach (GAMEGOODS_V120 goods in msg.goods)
		{
			if (goods.bonus > 0 || (goods.discountedPrice > 0 && goods.price > goods.discountedPrice))
			{
				hasEvent = true;
			}
			// Entries with count above 1 fill the bundle slot, and every other entry fills the
			// single slot. If several entries land in the same slot, the last one wins.
			if (goods.count > 1)
			{
				_itemBundleGoodsNo = goods.no;
				float bundleCount = SetBundleCount(goods.count, goods.bonus);
				float bundlePrice = SetBundlePrice(goods.price, goods.discountedPrice);
				// Items per ruby for the slot, taken from the effective count and price the
				// setters returned.
				bundleCountPerPrice = bundleCount / bundlePrice;
				Logger.Log("_itemBundleGoodsNo = " + _itemBundleGoodsNo);
			}
			else
			{
				_itemSingleGoodsNo = goods.no;
				float singleCount = SetSingleCount(goods.count, goods.bonus);
				float singlePrice = SetSinglePrice(goods.price, goods.discountedPrice);
				singleCountPerPrice = singleCount / singlePrice;
				Logger.Log("_itemSingleGoodsNo = " + _itemSingleGoodsNo);
			}
		}
		// The badge percent compares value per ruby. For example, single 1 for 10 gives 0.1 and
		// bundle 5 for 40 gives 0.125, so (1 - 0.1/0.125) * 100 = 20. Adding 0.5 before truncating
		// rounds it to the nearest whole number.
		discountRatio = (1f - singleCountPerPrice / bundleCountPerPrice) * 100f;
		// No badge appears when the bundle is no better than the single, or when an event is
		// active.
		if (discountRatio > 0f && !hasEvent)
		{
			_itemBundleSale.SetActive(true);
			_itemBundleDiscountRatio.text = ((int)(discountRatio + 0.5f)).ToString();
		}
		else
		{
			_itemBundleSale.SetActive(false);
		}
	}

	/// <summary>
	/// Swaps the currency display to friend coins. It also lifts the description to y=50, while
	/// SetInfo places it at y=8.
	/// </summary>
	public void SetFriendCoinOven()
	{
		_rubyItem.SetActive(false);
		_friendCoinItem.SetActive(true);
		_itmeName.text = Localization.Get("lobby_item_add_move");
		_itmeDesc.text = Localization.Get("lobby_desc_add_move");
		_itmeDesc.transform.localPosition = new Vector3(0f, 50f, 0f);
	}

	public void OnPurchaseItemClicked()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// The payload is a positional object array, so reordering its entries changes what each
		// slot carries. The price is the effective single price stored by SetSinglePrice.
		Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Reset(PurchaseType.Item, PayType.Diamond, (int)_singlePrice, string.Empty, null, new object[] { _itemType, _singleCount, _itmeName.text, _itemSingleGoodsNo, this, _singleCount, _itemType, 1 }));
	}

	public void OnPurchaseItemBundleClicked()
	{
		Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
		// Same payload as the single purchase, built from the bundle slot's price, count and goods
		// number. The last element is 5 here instead of 1.
		Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Reset(PurchaseType.Item, PayType.Diamond, (int)_bundlePrice, string.Empty, null, new object[] { _itemType, _bundleCount, _itmeName.text, _itemBundleGoodsNo, this, _singleCount, _itemType, 5 }));
	}

	public void OnOpenFriendPointPopupClicked()
	{
		// Outside the tutorial, this click does nothing.
		if (TutorialManager.instance.isOnGoing)
		{
			LobbyUIControl.instance.OnFriendPointButtonClicked();
		}
	}

	/// <summary>
	/// Buttons are disabled before the request is sent. The discount and bonus event ids from the
	/// last SetInfo go with the goods number.
	/// </summary>
	public void RequestBuyGameGoodsInGame(uint goodsNo)
	{
		Logger.Log("**********goodsNo = " + goodsNo);
		SetButtonEnable(false);
		REQ_V130_BuyGameItemGoods request = new REQ_V130_BuyGameItemGoods();
		request.userNo = LPCommon.instance.user._number;
		request.goodsNo = goodsNo;
		request.discountEventId = _discountEventId;
		request.bonusEventId = _bonusEventId;
		NetworkController.instance.HttpAsyncCall(request, true, false, -1L, "rest/");
	}

	public void OnRubyShopButtonClicked()
	{
		LobbyUIControl.instance.OnRubyShopButtonClicked();
	}

	public override void OnClosePopupButtonClicked()
	{
		// The close flag guards against running the close logic twice.
		if (!close)
		{
			base.OnClosePopupButtonClicked();
			SetButtonEnable(false);
			// A persistent close counter is kept in PlayerPrefs. For example, a stored 69 becomes
			// 70, which is divisible by 70, so a promotion popup request is sent and the counter
			// is reset to 0. Otherwise the incremented value is saved.
			int closeCount = PlayerPrefs.GetInt("itemShopClose", 0);
			closeCount++;
			if (closeCount % 70 == 0)
			{
				REQ_RubyPromotionPopup request = new REQ_RubyPromotionPopup();
				request.userNo = LPCommon.instance.user._number;
				request.promotionPopupType = 2u;
				request.messageSequence = 0L;
				NetworkController.instance.HttpAsyncCall(request, true, false, -1L, "rest/");
				closeCount = 0;
			}
			PlayerPrefs.SetInt("itemShopClose", closeCount);
			// During the tutorial, closing the popup advances the tutorial to the Outside_6 step.
			if (TutorialManager.instance.isOnGoing)
			{
				TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6, false);
			}
		}
	}
}
