/*
 * Shows one shared modal message dialog in one of several button layouts and passes the player's
 * choice to callbacks supplied by the caller. ShowOkay, ShowYesNo and ShowYesNoTip get the
 * instance lazily, switch which layout objects are active and set the labels. They then call
 * ShowDialog or ShowTipDialog, which report the popup to NewbieDotController, show it through
 * PopupManager and store the callbacks. OnOkay and OnDeny hide the popup and then run the stored
 * callback. All state lives on the one instance, so a new Show call replaces the callbacks of a
 * dialog that is still open.
 */
using System;
using UnityEngine;
using XLua;

public class LPCommonDialog : LPCommonPopup {
    private static LPCommonDialog _instance;
    public UILabel _message;

    public GameObject _okStyle;
    public GameObject _yesnoStyle;
    public GameObject _customButtonStyle;
    public GameObject _longYesNoStyle;
    public GameObject _yesnoTipStyle;
    public GameObject _closeBtn;

    public UILabel _tipMsgLabel;
    public UILabel _tipTipLabel;

    public UILabel _yesTipLabel;
    public UILabel _noTipLabel;

    public UILabel _yesLabel;
    public UILabel _noLabel;
    public UILabel _longyesLabel;
    public UILabel _longnoLabel;
    public UILabel _customButtonLabel;

    public UISprite _customButtonImage;
    public BoxCollider _customButtonCollider;

    public GameObject _bg;
    private Action _okay;
    private Action _deny;
    private bool _forceOkay;
    private string _msg;

    public LPCommonDialog() :
        base() {
    }

    /// <summary>
    /// Fetched from PopupManager on first access and cached, so every static Show method works on
    /// the same popup object.
    /// </summary>
    public static LPCommonDialog instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = PopupManager.instance.GetPopup<LPCommonDialog>();
             }
            return _instance;
        }  
    }

    public override void Awake() { 
        // Replaces any serialized reference with the object found at the scene path "Popup/bg",
        // and this happens before base.Awake. Every Show method calls SetActive on _bg, so they
        // depend on that object being found.
        _bg = GameObject.Find("Popup/bg");
        base.Awake(); 
    }

    void Start() {

    }

    /// <summary>
    /// _closeBtn is left in whatever state it had. ShowYesNo turns it off, so an okay dialog opened
    /// after a yes/no dialog has no close button, and OnDeny then ignores input.
    /// </summary>
    public static void ShowOkay(string msg, Action okay = null, Action deny = null, bool forceOkay = true) {
        instance._okStyle.SetActive(true);
        instance._yesnoStyle.SetActive(false);
        instance._longYesNoStyle.SetActive(false);
        instance._customButtonStyle.SetActive(false);
        instance._yesnoTipStyle.SetActive(false);
        instance._bg.SetActive(true);
        instance._message.gameObject.SetActive(true);
        instance.ShowDialog(msg, okay, deny, forceOkay);
    }

    public static void ShowYesNo(string msg, Action yes, Action no = null, String yesKey = "msg_btn_yes", String noKey = "msg_btn_no",int loginType=0) {
        instance._okStyle.SetActive(false);
        instance._yesnoStyle.SetActive(true);
        instance._longYesNoStyle.SetActive(false);
        instance._customButtonStyle.SetActive(false);
        instance._closeBtn.SetActive(false);
        instance._bg.SetActive(true);
        instance._message.gameObject.SetActive(true);
        instance._yesnoTipStyle.SetActive(false);
        SetYesNoLebal(yesKey, noKey);
        instance.ShowDialog(msg, yes, no, false);
    }

    public static void SetYesNoLebal(String yesKey = "msg_btn_yes", String noKey = "msg_btn_no") {
        instance._yesLabel.text = Localization.Get(yesKey);
        instance._noLabel.text = Localization.Get(noKey);
    }

    public static void ShowYesNoTip(string msg, string tip, Action yes, Action no = null, String yesKey = "lobby_ok", String noKey = "lobby_cancel", int loginType = 0) {
        instance._okStyle.SetActive(false);
        instance._yesnoStyle.SetActive(false);
        instance._longYesNoStyle.SetActive(false);
        instance._customButtonStyle.SetActive(false);
        instance._closeBtn.SetActive(false);
        instance._bg.SetActive(true);
        // The tip layout hides the main message label and uses its own message and tip labels,
        // which ShowTipDialog fills.
        instance._message.gameObject.SetActive(false);
        instance._yesnoTipStyle.SetActive(true);
        instance._yesTipLabel.text = Localization.Get(yesKey);
        instance._noTipLabel.text = Localization.Get(noKey);
        instance.ShowTipDialog(msg, tip, yes, no, false);
    }

    void ShowDialog(string msg, Action okay, Action deny, bool forceOkay) {
        NewbieDotController.Send("popup", "show", GetName(), msg);
        PopupManager.instance.ShowPopup(this);

        _msg = msg;
        _okay = okay;
        _deny = deny;
        _message.text = msg;
        _forceOkay = forceOkay;
        // ignoreEscape is set from forceOkay. ShowYesNo and ShowYesNoTip always pass false, so
        // only ShowOkay can set it to true.
        ignoreEscape = forceOkay;
    }

    void ShowTipDialog(string msg, string tip, Action okay, Action deny, bool forceOkay) {
        NewbieDotController.Send("popup", "show", GetName(), msg);
        PopupManager.instance.ShowPopup(this);

        _msg = msg;
        _okay = okay;
        _deny = deny;
        _tipMsgLabel.text = msg;
        _tipTipLabel.text = tip;
        _forceOkay = forceOkay;
        ignoreEscape = forceOkay;

    }

    public void OnDeny() {
        // In the single-button layout with no close button, deny input does nothing, so the dialog
        // can only be closed through OnOkay.
        if (_okStyle.activeSelf && !_closeBtn.activeSelf)
            return;

        NewbieDotController.Send( "popup", "touch", GetName(), "no" );
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        // Hiding comes before the callback. A callback that opens another dialog reuses this
        // instance and shows it again; hiding afterwards would close the new dialog.
        PopupManager.instance.HidePopup(this);
        if (_deny != null)
            _deny();
    }

    public void OnOkay() {
        NewbieDotController.Send( "popup", "touch", GetName(), "yes" );
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        PopupManager.instance.HidePopup(this);
        if (_okay != null)
            _okay();
    }
 }
