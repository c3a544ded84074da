/*
 * Collects a 12-character alphanumeric coupon code and sends it to the server. popupKeyBoard
 * starts a coroutine that opens the touch keyboard, filters and truncates what is typed, and
 * mirrors it into _couponNumber padded with "_ " placeholders. CouponOkButtonClicked accepts the
 * label only when it is exactly 12 characters long, locks the OK button and schedules CancelWait
 * to unlock it after 5 seconds. Closing restores the placeholder captured in Start.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 쿠폰 입력 팝업
/// </summary>
public class CouponInputPopup : LPCommonPopup
{
    #region member variables
    /// <summary>
    /// 해킹으로 감지되면 안되는 쿠폰번호
    /// </summary>
    public UILabel _couponNumber;

    /// <summary>
    /// 확인 버튼
    /// </summary>
    public UIButton _okButton;

    /// <summary>
    /// 처음 표시되는 쿠폰번호 텍스트
    /// </summary>
    private string _normalNunber;

    /// <summary>
    /// Keyboard for input
    /// </summary>
    private TouchScreenKeyboard keyboard;

    /// <summary>
    /// String from keyboard
    /// </summary>
    public string _keyboardText = string.Empty;
    #endregion

    #region mono functions
    private void Start()
    {
        if (null != __Hotfix0_Start)
        {
            __Hotfix0_Start.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // The label's starting text is kept so OnClosePopupButtonClicked can put it back.
            _normalNunber = _couponNumber.text;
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

        // Only the two serialized references are released; the keyboard field and strings are left
        // as they are.
        base.OnDestroy();
        _couponNumber = null;
        _okButton = null;
    }
    #endregion

    private IEnumerator _KeyPadUp()
    {
        if (null != __Hotfix0__KeyPadUp)
        {
            // The hook check is kept outside the iterator so it runs when StartCoroutine is called
            // rather than on the first MoveNext.
            return __Hotfix0__KeyPadUp.__Gen_Delegate_Imp11(this);
        }

        return _KeyPadUpRoutine();
    }

    private IEnumerator _KeyPadUpRoutine()
    {
        // The keyboard opens one frame after the tap and is prefilled with the last accepted text.
        yield return null;

        keyboard = TouchScreenKeyboard.Open(_keyboardText);

        yield return new WaitForSeconds(0.1f);
        _popupTrans.localPosition = new Vector3(0, 200, 0);
        while (TouchScreenKeyboard.visible)
        {
            yield return new WaitForSeconds(0.1f);
            // Input is cut to 12 characters before filtering, so removed characters can leave
            // fewer than 12.
            if (keyboard.text.Length > 12)
            {
                keyboard.text = keyboard.text.Remove(12);
            }

            _keyboardText = keyboard.text;
            Logger.Log("_keyboardText = " + _keyboardText);
            // The scan runs from the end so that Remove does not shift characters that are still
            // to be checked. For example, "ab-12" drops '-' at index 2 and becomes "ab12". Only
            // ASCII digits and letters pass.
            for (int i = _keyboardText.Length - 1; i >= 0; i--)
            {
                Logger.Log("_keyboardText[" + i.ToString() + "] = " + _keyboardText[i]);
                if ((_keyboardText[i] >= '0' && _keyboardText[i] <= '9') ||
                    (_keyboardText[i] >= 'a' && _keyboardText[i] <= 'z') ||
                    (_keyboardText[i] >= 'A' && _keyboardText[i] <= 'Z'))
                {
                    Logger.Log("pass");
                }
                else
                {
                    Logger.Log("not pass");
                    _keyboardText = _keyboardText.Remove(i, 1);
                    keyboard.text = _keyboardText;
                    Logger.Log("_keyboardText = " + _keyboardText);
                }
            }
            _couponNumber.text = string.Empty;
            // The label is rebuilt from 12 slots, each a typed character or "_ ". With "ab12", 4
            // characters plus 8 placeholders of 2 characters give length 20, which
            // CouponOkButtonClicked rejects.
            for (int i = 0; i < 12; i++)
            {
                if (_keyboardText.Length > i)
                {
                    _couponNumber.text += _keyboardText[i];
                }
                else
                {
                    _couponNumber.text += "_ ";
                }
            }
        }
        _popupTrans.localPosition = Vector3.zero;
    }

    public void popupKeyBoard()
    {
        if (null != __Hotfix0_popupKeyBoard)
        {
            __Hotfix0_popupKeyBoard.__Gen_Delegate_Imp7(this);
        }
        else
        {
            StartCoroutine(_KeyPadUp());
        }
    }

    /// <summary>
    /// 쿠폰 확인(서버 리퀘) 버튼 클릭
    /// </summary>
    public void CouponOkButtonClicked()
    {
        if (null != __Hotfix0_CouponOkButtonClicked)
        {
            __Hotfix0_CouponOkButtonClicked.__Gen_Delegate_Imp7(this);
            return;
        }

        NewbieDotController.Send("popup", "touch", GetName(), "ok");
        Logger.Log("CouponOkButtonClicked");

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);  // 확인 버튼 효과음 재생

        // Being offline shows a hint and returns before the button is locked or a request is sent.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        // The length check works because only 12 typed characters leave no placeholders, giving
        // exactly 12.
        if (_couponNumber.text.Length != 12)
        {
            Logger.Log("wrong coupon");
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_coupon_notfill"));
            return;
        }

        _okButton.isEnabled = false;
        
        // 서버 응답이 오지 않았을 때를 대비하여 몇초 후의 invoke를 해놓음.
        this.Invoke(CancelWait, 5f);

        // The request carries the label text, which at this point holds the filtered 12-character
        // code.
        REQ_UseCoupon req = new REQ_UseCoupon();
        req.nUserNo = LPCommon.instance.user._number;
        req.strCouponNumber = _couponNumber.text;

        NetworkController.instance.HttpAsyncCall(req, true, false, -1L, "rest/");
    }

    /// <summary>
    /// if nothing received from server, unlock ok-button.
    /// </summary> 
    public void CancelWait()
    {
        if (null != __Hotfix0_CancelWait)
        {
            __Hotfix0_CancelWait.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // Unlocks the OK button. If the 5-second timer is still pending, it is cancelled so
            // that an earlier call does not leave a second unlock queued.
            _okButton.isEnabled = true;

            if (this.IsInvoking(CancelWait))
            {
                this.CancelInvoke(CancelWait);
            }
        }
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
            // The close flag makes repeated close taps a no-op.
            if (close)
                return;

            base.OnClosePopupButtonClicked();

            // The placeholder and keyboard text are reset so the next keyboard opens empty.
            _couponNumber.text = _normalNunber;
            _keyboardText = string.Empty;
        }
    }

    #region Hotfix
    /// <summary>
    /// Each static bridge stays null unless Lua assigns it, in which case the member of the
    /// matching name runs the Lua delegate instead.
    /// </summary>
    static XLua.DelegateBridge _c__Hotfix0_ctor = null;
    static XLua.DelegateBridge __Hotfix0_Start = null;
    static XLua.DelegateBridge __Hotfix0_OnDestroy = null;
    static XLua.DelegateBridge __Hotfix0__KeyPadUp = null;
    static XLua.DelegateBridge __Hotfix0_popupKeyBoard = null;
    static XLua.DelegateBridge __Hotfix0_CouponOkButtonClicked = null;
    static XLua.DelegateBridge __Hotfix0_CancelWait = null;
    static XLua.DelegateBridge __Hotfix0_OnClosePopupButtonClicked = null;

    public CouponInputPopup()
    {
        if (null != _c__Hotfix0_ctor)
        {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
            return;
        }
    }
    #endregion
}
