/*
 * Runs the in-game continue popup that sells a move, bomb or package item for another try at a
 * failed stage. InitPopup takes the server's goods list, sets itemType (which lays out the item
 * icons and title) and SetItemPrice (which stores _demandPrice), then enables the buttons. Paying
 * with rubies goes through OnBuy's Yes/No dialog to RequestBuyGameGoodsInGame, and the diamond
 * path goes through OnButtonClickedPurchaseMove to PurchaseManager. Stop and continue both close
 * the popup, and only stop hands MissionFail to SetDelegate. Every member first checks its static
 * XLua.DelegateBridge field, and when that field is set it runs the Lua delegate instead of the C#
 * body.
 */
using ProtoBuf;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 이어서하기 목숨 팝업
/// </summary>
public class ContinuePopup : LPCommonPopup
{
    #region member variables
    /// <summary>
    /// 이어하기 가격 (세일 중)
    /// </summary>
    [SerializeField]
    private GameObject _sale = null;

    /// <summary>
    /// 이어하기 가격 (세일 중이 아님)
    /// </summary>
    [SerializeField]
    private GameObject _normal = null;

    /// <summary>
    /// Transform for items
    /// </summary>
    [SerializeField]
    private Transform _transformItems = null;

    /// <summary>
    /// Transform for price
    /// </summary>
    [SerializeField]
    private Transform _transformPrice = null;

    /// <summary>
    /// 계속하기 버튼
    /// </summary>
    [SerializeField]
    private UIButton _buttonContinue;

    /// <summary>
    /// 스테이지 실패 버튼
    /// </summary>
    [SerializeField]
    private UIButton _buttonStop;

    /// <summary>
    /// 이어하기 버튼 이미지
    /// </summary>
    [SerializeField]
    private UISprite _spriteContinue;

    /// <summary>
    /// 물어보는 메시지
    /// </summary>
    [SerializeField]
    private UILabel _labelMessage;

    /// <summary>
    /// 유저 루비 개수
    /// </summary>
    [SerializeField]
    private UILabel _rubyCnt;

    /// <summary>
    /// 미션 아이템 리스트
    /// </summary>
    private List<MissionItem> _lstMission = new List<MissionItem>();

    /// <summary>
    /// 가격
    /// </summary>
    [SerializeField]
    private UILabel _itemPrice;

    /// <summary>
    /// Previous price
    /// </summary>
    [SerializeField]
    private UILabel _prevItemPrice;

    /// <summary>
    /// New price
    /// </summary>
    [SerializeField]
    private UILabel _newItemPrice;

    /// <summary>
    /// 구매 금액
    /// </summary>
    private int _demandPrice;

    /// <summary>
    /// 이어하기 카운트
    /// </summary>
	public int _continueCnt;

    /// <summary>
    /// 이어서하기에 달릴 상품 아이템 이미지
    /// </summary>
    [SerializeField]
    private UISprite _itemImage = null;

    /// <summary>
    /// Collection of items
    /// </summary>
    [SerializeField]
    private GameObject[] _items = null;

    /// <summary>
    /// Plus sign
    /// </summary>
    [SerializeField]
    private GameObject _plus = null;

    /// <summary>
    /// BubbleContainer
    /// </summary>
    [SerializeField]
    private GameObject _bubbleContainer = null;

    /// <summary>
    /// Single rainbow ball
    /// </summary>
    [SerializeField]
    private GameObject _rainbowSingle = null;

    /// <summary>
    /// Double rainbow ball
    /// </summary>
    [SerializeField]
    private GameObject _rainbowDouble = null;

    /// <summary>
    /// 이어서하기 팝업 타이틀
    /// </summary>
    [SerializeField]
    private UILabel _title = null;

    /// <summary>
    /// Reward item type
    /// </summary>
    private CommonRewardType _itemType = CommonRewardType.IT_FAILMOVE;

    /// <summary>
    /// The number of goods
    /// </summary>
    public int _goodsNo;

    /// <summary>
    /// Discount event id
    /// </summary>
    private string _discountEventId = string.Empty;

    /// <summary>
    /// Bonus event id
    /// </summary>
    private string _bonusEventId = string.Empty;
    #endregion

    #region properties
    /// <summary>
    /// set rubyCnt control
    /// </summary>
    public string rubyCnt
    {
        set
        {
            // When the Lua hook is set it replaces the label write entirely. The property has no
            // getter, and the itemType setter also writes this label directly from LPCommon's ruby
            // count.
            if (null != __Hotfix0_set_rubyCnt)
            {
                __Hotfix0_set_rubyCnt.__Gen_Delegate_Imp14(this, value);
            }
            else
            {
                _rubyCnt.text = value;
            }
        }
    }

    /// <summary>
    /// Set item's price
    /// </summary>
    public void SetItemPrice(uint price, uint discountedPrice = 0)
    {
        if (null != __Hotfix0_SetItemPrice)
        {
            __Hotfix0_SetItemPrice.__Gen_Delegate_Imp162(this, price, discountedPrice);
        }
        else
        {
            // A discountedPrice of 0 means no sale. For example, price 50 and discountedPrice 30
            // shows the sale object with "30" over "50" and charges 30, while price 50 and
            // discountedPrice 0 shows the normal object and charges 50.
            if (discountedPrice != 0)
            {
                _sale.SetActive(true);
                _normal.SetActive(false);

                _newItemPrice.text = discountedPrice.ToString();
                _prevItemPrice.text = price.ToString();
                // _demandPrice is the amount OnBuy shows in its dialog and
                // OnButtonClickedPurchaseMove charges, so it must be set before either runs.
                _demandPrice = (int)discountedPrice;
            }
            else
            {
                _sale.SetActive(false);
                _normal.SetActive(true);

                _itemPrice.text = price.ToString();
                _demandPrice = (int)price;
            }
        }
    }

    /// <summary>
    /// 게임 이어하기 상품 종류
    /// </summary>
    public CommonRewardType itemType
    {
        get
        {
            // Without a Lua hook this returns the backing field, which starts as IT_FAILMOVE until
            // InitPopup assigns the server's type.
            if (null != __Hotfix0_get_itemType)
            {
                return __Hotfix0_get_itemType.__Gen_Delegate_Imp22(this);
            }

            return this._itemType;
        }

        set
        {
            if (null != __Hotfix0_set_itemType)
            {
                __Hotfix0_set_itemType.__Gen_Delegate_Imp23(this, value);
                return;
            }

            Logger.Log("ItemType = " + value);
            _itemType = value;
            // Each group of four types picks an icon, a title and a ruby refresh. The
            // move-plus-bomb group reuses the bomb title. Types outside these cases keep the
            // previous icon and title but still go through the layout branches below.
            switch (_itemType)
            {
                case CommonRewardType.IT_FAILMOVE:
                case CommonRewardType.IT_FAILMOVE_PKG_01:
                case CommonRewardType.IT_FAILMOVE_PKG_04:
                case CommonRewardType.IT_FAILMOVE_PKG_07:
                    _itemImage.spriteName = "move5";
                    _title.text = Localization.Get("game_continue_move_title_2");

                    _rubyCnt.text = LPCommon.instance.ruby.ToString();
                    break;
                case CommonRewardType.IT_FAILBOMB:
                case CommonRewardType.IT_FAILMOVE_PKG_02:
                case CommonRewardType.IT_FAILMOVE_PKG_05:
                case CommonRewardType.IT_FAILMOVE_PKG_08:
                    _itemImage.spriteName = "bomb5";
                    _title.text = Localization.Get("game_continue_bomb_title_2");

                    _rubyCnt.text = LPCommon.instance.ruby.ToString();
                    break;
                case CommonRewardType.IT_FAILMOVE_BOMB:
                case CommonRewardType.IT_FAILMOVE_PKG_03:
                case CommonRewardType.IT_FAILMOVE_PKG_06:
                case CommonRewardType.IT_FAILMOVE_PKG_09:
                    _itemImage.spriteName = "movebomb5";
                    _title.text = Localization.Get("game_continue_bomb_title_2");

                    _rubyCnt.text = LPCommon.instance.ruby.ToString();
                    break;
            }
            // The layout branches are tested in order, so values above IT_PACKAGE_MOVES get three
            // icons, values from IT_PACKAGE_ALL up to IT_PACKAGE_MOVES get two, and everything
            // lower gets the single icon with no plus sign or bubble.
            if (_itemType > CommonRewardType.IT_PACKAGE_MOVES)
            {
                _plus.SetActive(true);
                _bubbleContainer.SetActive(true);
                _items[0].SetActive(true);
                _items[1].SetActive(true);
                _items[2].SetActive(true);

                // In the three-icon layout the two extra icons are shrunk to 40% and placed at x
                // 21 and x -24, around the main icon at x -55.
                _items[1].transform.localScale = new Vector3(0.4f, 0.4f, 1);
                _items[2].transform.localScale = new Vector3(0.4f, 0.4f, 1);

                _items[0].transform.localPosition = new Vector3(-55f, -6f, 0);
                _items[1].transform.localPosition = new Vector3(21f, 3f, 0);
                _items[2].transform.localPosition = new Vector3(-24f, 3f, 0);

                // Within the three-icon range, types above IT_PACKAGE_BOMB show the double rainbow
                // ball and the rest show the single one, and exactly one of the two is active.
                if (_itemType > CommonRewardType.IT_PACKAGE_BOMB)
                {
                    _rainbowSingle.SetActive(false);
                    _rainbowDouble.SetActive(true);
                }
                else
                {
                    _rainbowSingle.SetActive(true);
                    _rainbowDouble.SetActive(false);
                }
            }
            else if (_itemType >= CommonRewardType.IT_PACKAGE_ALL)
            {
                _plus.SetActive(true);
                _bubbleContainer.SetActive(true);
                _items[0].SetActive(true);
                _items[1].SetActive(true);
                _items[2].SetActive(false);

                _items[0].transform.localPosition = new Vector3(-55f, -6f, 0);

                // The two-icon layout centres the second icon at 60% scale. The third icon is
                // hidden, and its scale is not reset here.
                _items[1].transform.localScale = new Vector3(0.6f, 0.6f, 1);
                _items[1].transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                _plus.SetActive(false);
                _bubbleContainer.SetActive(false);
                _items[0].SetActive(true);
                _items[1].SetActive(false);
                _items[2].SetActive(false);
                // The single icon sits at (15, -5), right of where the package layouts put it.
                _items[0].transform.localPosition = new Vector3(15f, -5f, 0);
            }
        }
    }
    #endregion

    #region member functions
    /// <summary>
    /// Initialize popup
    /// </summary>
    public void InitPopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (null != __Hotfix0_InitPopup)
        {
            __Hotfix0_InitPopup.__Gen_Delegate_Imp14(this, msg);
        }
        else
        {
            // An empty goods list logs an error and returns before anything is set, so the
            // highlight, price, buttons and item type stay as they were.
            if (msg.goods.Count == 0)
            {
                Logger.LogError("ContinuePopup.InitPopup : goods.count is 0!!!");
                return;
            }

            // This highlight is switched off again in OnClosePopupButtonClicked.
            LobbyUIControl.instance._topUI.SetHighLight(true);

            // Only the first goods entry is used; any further entries are ignored.
            GAMEGOODS_V120 goodsInfo = msg.goods[0];

            // The setter runs before SMSBillingUtil reads itemType on the next line, so that line
            // sees the new value and the layout is refreshed first.
            itemType = msg.itemType;

            SMSBillingUtil.zhiLiaoBao_Itemtype = itemType;
            _goodsNo = (int)goodsInfo.no;
            _discountEventId = msg.discountEventId;
            _bonusEventId = msg.bonusEventId;

            // SetItemPrice must run before the buttons are enabled so that _demandPrice is valid
            // when a purchase is tapped.
            SetItemPrice(goodsInfo.price, goodsInfo.discountedPrice);
            SetButtonEnable(true);
            // A null delegate here means closing the popup triggers nothing until
            // OnButtonClickedStop hands MissionFail to SetDelegate.
            SetDelegate(null, false);
        }
    }

    /// <summary>
    /// override
    /// </summary>
    public override void OnDestroy()
    {
        if (null != __Hotfix0_OnDestroy)
        {
            __Hotfix0_OnDestroy.__Gen_Delegate_Imp7(this);
            return;
        }

        // RemoveMissionItem has to run before _lstMission is set to null below, because it returns
        // early on a null list and would then destroy nothing.
        base.OnDestroy();
        RemoveMissionItem();

        // The serialized references are released one by one, and the array slots are cleared
        // before the array itself.
        if (_items != null)
        {
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i] = null;
            }
            _items = null;
        }

        _itemImage = null;
        _rainbowSingle = null;
        _rainbowDouble = null;
        _transformItems = null;
        _transformPrice = null;
        _sale = null;
        _normal = null;
        _rubyCnt = null;
        _itemPrice = null;
        _buttonContinue = null;
        _buttonStop = null;
        _spriteContinue = null;
        _labelMessage = null;
        _prevItemPrice = null;
        _newItemPrice = null;

        _lstMission.Clear();
        _lstMission = null;
    }

    /// <summary>
    /// 패배 미션 이미지/갯수 제거
    /// </summary>
    public void RemoveMissionItem()
    {
        if (null != __Hotfix0_RemoveMissionItem)
        {
            __Hotfix0_RemoveMissionItem.__Gen_Delegate_Imp7(this);
            return;
        }

        // This guard lets the method run after OnDestroy has nulled the list.
        if (_lstMission == null)
            return;

        foreach (MissionItem item in _lstMission)
        {
            // Null entries, including objects Unity has already destroyed, are skipped, and the
            // list is emptied afterwards so no destroyed item is kept.
            if (item != null)
                Destroy(item.gameObject);
        }

        _lstMission.Clear();
    }

    /// <summary>
    /// 패배 미션 이미지/갯수 생성
    /// </summary>
    public void SetMissionItem(MissionType type, List<Mission.Objective> list)
    {
        if (null != __Hotfix0_SetMissionItem)
        {
            __Hotfix0_SetMissionItem.__Gen_Delegate_Imp143(this, type, list);
            return;
        }
    }

    /// <summary>
    /// 루비로 무브구매 버튼 클릭
    /// </summary>
    public void OnButtonClickedPurchaseMove()
    {
        if (null != __Hotfix0_OnButtonClickedPurchaseMove)
        {
            __Hotfix0_OnButtonClickedPurchaseMove.__Gen_Delegate_Imp7(this);
            return;
        }

        // This logs the tap and plays the OK sound, then starts a diamond payment of _demandPrice
        // labelled with ItemName.
        NewbieDotController.Send("popup", "touch", GetName(), "buy");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        PurchaseInfo.Reset(PurchaseType.ClearanceFailure, PayType.Diamond, _demandPrice, string.Empty, null, ItemName, this);
        // Purchase is handed PurchaseInfo.Current right after Reset has filled it in with this
        // popup as the last argument.
        PurchaseManager.Instance.Purchase(PurchaseInfo.Current);
    }

    string ItemName
    {
        get
        {
            if (null != __Hotfix0_get_ItemName)
            {
                return __Hotfix0_get_ItemName.__Gen_Delegate_Imp16(this);
            }

            // Uses the same four-way grouping as the itemType setter but reads the field directly,
            // so a Lua get_itemType hook does not affect it. Types outside the groups give an
            // empty name.
            switch (_itemType)
            {
                case CommonRewardType.IT_FAILMOVE:
                case CommonRewardType.IT_FAILMOVE_PKG_01:
                case CommonRewardType.IT_FAILMOVE_PKG_04:
                case CommonRewardType.IT_FAILMOVE_PKG_07:
                    return Localization.Get("lb_shibaijiawu");
                case CommonRewardType.IT_FAILBOMB:
                case CommonRewardType.IT_FAILMOVE_PKG_02:
                case CommonRewardType.IT_FAILMOVE_PKG_05:
                case CommonRewardType.IT_FAILMOVE_PKG_08:
                    return Localization.Get("lb_shibaizhadan");
                case CommonRewardType.IT_FAILMOVE_BOMB:
                case CommonRewardType.IT_FAILMOVE_PKG_03:
                case CommonRewardType.IT_FAILMOVE_PKG_06:
                case CommonRewardType.IT_FAILMOVE_PKG_09:
                    return Localization.Get("lb_shibaizhadanjiawu");
                default:
                    break;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// 이어하기 결제
    /// </summary>
    public void OnBuy()
    {
        if (null != __Hotfix0_OnBuy)
        {
            __Hotfix0_OnBuy.__Gen_Delegate_Imp7(this);
            return;
        }

        // The dialog text is filled with _demandPrice. Yes calls RequestBuyGameGoodsInGame and No
        // has no handler, so the popup stays open.
        LPCommonDialog.ShowYesNo(
            string.Format(Localization.Get("game_result_addmove"), _demandPrice.ToString()),
            RequestBuyGameGoodsInGame, null);
    }

    /// <summary>
    /// 버튼 활성/비활성 상태 설정
    /// </summary>
    public void SetButtonEnable(bool enable)
    {
        if (null != __Hotfix0_SetButtonEnable)
        {
            __Hotfix0_SetButtonEnable.__Gen_Delegate_Imp18(this, enable);
        }
        else
        {
            // If either button reference is missing, for example after OnDestroy nulled them,
            // neither button is changed, so the two always switch together.
            if (null == _buttonContinue || null == _buttonStop)
                return;

            _buttonContinue.isEnabled = enable;
            _buttonStop.isEnabled = enable;
        }
    }

    /// <summary>
    /// 일정 시간 후 버튼 활성/비활성 상태 설정
    /// </summary>
    private IEnumerator _setButtonEnable(bool enable, float delay)
    {
        if (null != __Hotfix0__setButtonEnable)
        {
            // The hook check sits in this plain method because an iterator body does not run until
            // its first MoveNext. Putting it here lets the check happen when StartCoroutine is
            // called.
            return __Hotfix0__setButtonEnable.__Gen_Delegate_Imp144(this, enable, delay);
        }

        return _setButtonEnableRoutine(enable, delay);
    }

    private IEnumerator _setButtonEnableRoutine(bool enable, float delay)
    {
        // WaitForSeconds uses scaled time, so a time scale of zero postpones the re-enable.
        yield return new WaitForSeconds(delay);
        SetButtonEnable(enable);
    }

    /// <summary>
    /// 그만하기 버튼 클릭
    /// </summary>
    public void OnButtonClickedStop()
    {
        if (null != __Hotfix0_OnButtonClickedStop)
        {
            __Hotfix0_OnButtonClickedStop.__Gen_Delegate_Imp7(this);
            return;
        }

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);

        // Stopping resets the continue counter to 0, while OnContinue adds 1 to it, so it counts
        // continues since the last stop.
        _continueCnt = 0;
        // The stage's MissionFail is handed to SetDelegate before closing, so giving up leads to
        // the stage failure.
        SetDelegate(StageControl.instance._stage.MissionFail, false);

        OnClosePopupButtonClicked();
    }

    /// <summary>
    /// 이어하기 버튼 클릭
    /// </summary>
    public void OnContinue()
    {
        if (null != __Hotfix0_OnContinue)
        {
            __Hotfix0_OnContinue.__Gen_Delegate_Imp7(this);
            return;
        }

        // Continuing closes the popup and keeps the null delegate set by InitPopup, so MissionFail
        // is not handed over on this path.
        _continueCnt++;
        OnClosePopupButtonClicked();
    }

    /// <summary>
    /// override
    /// </summary> 
    public override void OnClosePopupButtonClicked()
    {
        if (null != __Hotfix0_OnClosePopupButtonClicked)
        {
            __Hotfix0_OnClosePopupButtonClicked.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // The close flag makes repeated taps a no-op after the first close, so the highlight
            // and button changes happen once.
            if (close)
                return;

            base.OnClosePopupButtonClicked();
            LobbyUIControl.instance._topUI.SetHighLight(false);
            // The buttons are disabled after closing so that no tap reaches them while the popup
            // animates away.
            SetButtonEnable(false);
        }
    }

    /// <summary>
    /// 게임 중 상품 구매 요청
    /// </summary>
    private void RequestBuyGameGoodsInGame()
    {
        if (null != __Hotfix0_RequestBuyGameGoodsInGame)
        {
            __Hotfix0_RequestBuyGameGoodsInGame.__Gen_Delegate_Imp7(this);
            return;
        }

        // The buttons stay disabled from here; this method does not turn them back on.
        SetButtonEnable(false);

        REQ_V130_BuyGameItemGoods req = new REQ_V130_BuyGameItemGoods();
        req.userNo = LPCommon.instance.user._number;
        req.goodsNo = (uint)_goodsNo;
        req.discountEventId = _discountEventId;
        req.bonusEventId = _bonusEventId;

        // The request is sent asynchronously, and the local item count below is raised right away
        // without waiting for the reply.
        NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");

        USER_ITEM item = null;
        // Instant items are keyed by the item type cast to ushort. An existing entry with
        // nRemainCount 2 becomes 3, and a missing one is created with 1.
        if (LPCommon.instance.dicInstantItems.TryGetValue((ushort)itemType, out item))
        {
            item.nRemainCount++;
        }
        else
        {
            item = new USER_ITEM();
            item.nItemType = itemType;
            item.nRemainCount = 1;
        }
        // Writing back under the same key stores the newly created entry. For an existing entry it
        // reassigns the same object.
        LPCommon.instance.dicInstantItems[(ushort)itemType] = item;
    }

    /// <summary>
    /// 루비상점 버튼 클릭
    /// </summary>
    public void OnRubyShopButtonClicked()
    {
        if (null != __Hotfix0_OnRubyShopButtonClicked)
        {
            __Hotfix0_OnRubyShopButtonClicked.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // The buttons are locked while the ruby shop opens and unlocked by the coroutine 2
            // seconds later.
            SetButtonEnable(false);
            StartCoroutine(_setButtonEnable(true, 2.0f));

            LobbyUIControl.instance.OnRubyShopButtonClicked();
        }
    }
    #endregion

    #region Hotfix
    private enum ItemType : int
    {
        IT_LEVEL_SKIP = 11,
        IT_FAILMOVE_PKG_01 = 20,
        IT_FAILMOVE_PKG_02 = 21,
        IT_FAILMOVE_PKG_03 = 22,
        IT_FAILMOVE_PKG_04 = 23,
        IT_FAILMOVE_PKG_05 = 24,
        IT_FAILMOVE_PKG_06 = 25,
        IT_FAILMOVE_PKG_07 = 26,
        IT_FAILMOVE_PKG_08 = 27,
        IT_FAILMOVE_PKG_09 = 28,
    }

    #region HOTFIX_INJECTION
    /// <summary>
    /// Each static bridge below stays null unless Lua assigns it. When it is set, the member of the
    /// matching name runs the Lua delegate instead of its C# body.
    /// </summary>
    static XLua.DelegateBridge _c__Hotfix0_ctor = null;
    static XLua.DelegateBridge __Hotfix0_set_rubyCnt = null;
    static XLua.DelegateBridge __Hotfix0_SetItemPrice = null;
    static XLua.DelegateBridge __Hotfix0_get_itemType = null;
    static XLua.DelegateBridge __Hotfix0_set_itemType = null;
    static XLua.DelegateBridge __Hotfix0_InitPopup = null;
    static XLua.DelegateBridge __Hotfix0_OnDestroy = null;
    static XLua.DelegateBridge __Hotfix0_RemoveMissionItem = null;
    static XLua.DelegateBridge __Hotfix0_SetMissionItem = null;
    static XLua.DelegateBridge __Hotfix0_OnButtonClickedPurchaseMove = null;
    static XLua.DelegateBridge __Hotfix0_get_ItemName = null;
    static XLua.DelegateBridge __Hotfix0_OnBuy = null;
    static XLua.DelegateBridge __Hotfix0_SetButtonEnable = null;
    static XLua.DelegateBridge __Hotfix0__setButtonEnable = null;
    static XLua.DelegateBridge __Hotfix0_OnButtonClickedStop = null;
    static XLua.DelegateBridge __Hotfix0_OnContinue = null;
    static XLua.DelegateBridge __Hotfix0_OnClosePopupButtonClicked = null;
    static XLua.DelegateBridge __Hotfix0_RequestBuyGameGoodsInGame = null;
    static XLua.DelegateBridge __Hotfix0_OnRubyShopButtonClicked = null;
    #endregion

    public ContinuePopup()
    {
        // When the constructor hook is set, the Lua delegate also runs at construction.
        if (null != _c__Hotfix0_ctor)
        {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
            return;
        }
    }
    #endregion
}
