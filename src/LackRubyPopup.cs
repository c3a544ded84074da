/*
 * Shows the popup raised when the player lacks rubies and routes them to the shop. The confirm
 * button plays a sound and stops if an offline hint is shown. Otherwise it closes this popup
 * through OnCloseBtnClicked and opens shop tab 3. When the item category is 9 or 10 outside the
 * Stage scene, it first hides any ShopItemBuyPopup and opens the shop with false instead of true.
 * Each method runs its static XLua hotfix delegate instead of its body when one is registered;
 * without one, InitPopup and DestroyItem do nothing.
 */
using System;
using XLua;
public class LackRubyPopup:LPCommonPopup{
    static System.Action OnCloseFunc;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_OnDestroy;
    private static DelegateBridge __Hotfix0_InitPopup;
    private static DelegateBridge __Hotfix0_DestroyItem;
    private static DelegateBridge __Hotfix0_OnLackRubyBtnClicked;
    private static DelegateBridge __Hotfix0_OnCloseBtnClicked;
    public LackRubyPopup()
    {
        DelegateBridge _c__Hotfix0_ctor_hotfix_ = LackRubyPopup._c__Hotfix0_ctor;
        if (_c__Hotfix0_ctor_hotfix_ != null)
        {
            _c__Hotfix0_ctor_hotfix_.__Gen_Delegate_Imp7(this);
        }
    }

    /// <summary>
    /// Without a hotfix this only defers to the base popup cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        DelegateBridge __Hotfix0_OnDestroy = LackRubyPopup.__Hotfix0_OnDestroy;
        if (__Hotfix0_OnDestroy != null)
        {
            __Hotfix0_OnDestroy.__Gen_Delegate_Imp7(this);
        }
        else
        {
            base.OnDestroy();
        }
    }

    public void InitPopup()
    {
        DelegateBridge __Hotfix0_InitPopup = LackRubyPopup.__Hotfix0_InitPopup;
        if (__Hotfix0_InitPopup != null)
        {
            __Hotfix0_InitPopup.__Gen_Delegate_Imp7(this);
        }
    }

    public void DestroyItem()
    {
        DelegateBridge __Hotfix0_DestroyItem = LackRubyPopup.__Hotfix0_DestroyItem;
        if (__Hotfix0_DestroyItem != null)
        {
            __Hotfix0_DestroyItem.__Gen_Delegate_Imp7(this);
        }
    }

    public void OnLackRubyBtnClicked()
    {
        DelegateBridge __Hotfix0_OnLackRubyBtnClicked = LackRubyPopup.__Hotfix0_OnLackRubyBtnClicked;
        if (__Hotfix0_OnLackRubyBtnClicked != null)
        {
            __Hotfix0_OnLackRubyBtnClicked.__Gen_Delegate_Imp7(this);
        }
        else
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            // Returns before closing anything, so the popup stays open while offline.
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
            {
                return;
            }
            // The same category and scene test is repeated when choosing the shop's second
            // argument, so both steps agree.
            if (LPCommon.instance.itemCategory == 9 || LPCommon.instance.itemCategory == 10)
            {
                if (LPCommon._curScene != "Stage")
                {
                    PopupManager.instance.HidePopup<ShopItemBuyPopup>(true, true);
                }
            }

            // This popup is closed before the shop opens on every path that passes the network
            // check.
            OnCloseBtnClicked();
            if ((LPCommon.instance.itemCategory == 9 || LPCommon.instance.itemCategory == 10) && LPCommon._curScene != "Stage")
            {
                ShopPopup.Show(3, false);
            }
            else
            {
                ShopPopup.Show(3, true);
            }
        }
    }

    public void OnCloseBtnClicked()
    {
        DelegateBridge __Hotfix0_OnCloseBtnClicked = LackRubyPopup.__Hotfix0_OnCloseBtnClicked;
        if (__Hotfix0_OnCloseBtnClicked != null)
        {
            __Hotfix0_OnCloseBtnClicked.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // An empty action is passed to SetDelegate before the base close handler runs.
            base.SetDelegate(() =>
            {
            }, false);
            base.OnClosePopupButtonClicked();
        }
    }
}
