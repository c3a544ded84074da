/*
 * Collects a bug report or suggestion from a text input and sends it to the server as a REQ_Advice
 * request. OnClickSubmitBtn checks and sends the text, then locks the input. OnReceiveBug later
 * takes the RES_Advice reply, clears and unlocks the input, and shows a dialog or hint for the
 * result.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class BugPopup : LPCommonPopup
{
    public UIInput bugInput;
    public UIToggle bugToggle;
    public UIToggle adviceToggle;
    private byte type;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetInfo()
    {
        bugInput.value = string.Empty;
    }

    public void OnClickSubmitBtn()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if(NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        // Text shorter than 10 UTF-16 code units, counted before surrogates are stripped, is
        // rejected locally with a hint and no request is sent.
        if (bugInput.value.Length < 10)
        {
            Logger.Log("short in length");
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_bug_shortlength"));
            return;
        }

        REQ_Advice msg = new REQ_Advice();
        msg.userNo = LPCommon.instance.user._number;
        // The type follows the bug toggle alone: 0 when it is on and 1 otherwise.
        if(bugToggle.value)
        {
            msg.type = 0;
        }else
        {
            msg.type = 1;
        }
        // \p{Cs} matches UTF-16 surrogate halves, so characters outside the Basic Multilingual
        // Plane, such as most emoji, are removed whole.
        msg.data = Regex.Replace(bugInput.value, @"\p{Cs}", string.Empty);
        NetworkController.instance.HttpAsyncCall(msg, true);
        // The input stays disabled and unfocused until OnReceiveBug re-enables it.
        bugInput.enabled = false;
        bugInput.isSelected = false;
        Logger.Log("req advice : type" +msg.type+ "data :"+msg.data);
    }

    public void OnChangeInputClick()
    {
        bool value = !bugInput.enabled;
        bugInput.enabled = value;
        bugInput.isSelected = value;
    }

    public void OnReceiveBug(RES_Advice msg)
    {
        bugInput.value = string.Empty;
        bugInput.enabled = true;
        // Error codes other than the three listed show nothing, even though the input has already
        // been cleared above.
        if (msg.error != 0)
        {
            switch ((LINEPOP2_ERROR_CODE)msg.error)
            {
                case LINEPOP2_ERROR_CODE.ERR_TODAY_ADVICE_MAX_NUM:
                    LPCommonDialog.ShowOkay(Localization.Get("lb_bug_reachlimit"),null);
                    break;
                case LINEPOP2_ERROR_CODE.ERR_ADVICE_FREQUENT:
                    LPCommonDialog.ShowOkay(Localization.Get("lb_bug_frequent"), null);
                    break;
                case LINEPOP2_ERROR_CODE.ERR_ADVICE_CLOSE:
                    LPCommonShowItems.instance.SetInfo(Localization.Get("lb_bug_close"));
                    break;
            }
        }else
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_bug_submit_complete"),null);
        }
    }

    public void SubmitInputBugVaule()
    {
    }

    public void OnChange()
    {
        // Strips surrogates on each change so the field matches what submission would send.
        bugInput.value = Regex.Replace(bugInput.value, @"\p{Cs}", string.Empty);
    }

    public void OnClickClosePopup()
    {
        OnClosePopupButtonClicked();
    }

    public void ChangeBugType()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        type = 0;
        Logger.Log("ChangeBugType :"+bugToggle.value);
    }

    public void ChangAdviceType()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        type = 1;
        Logger.Log("ChangAdviceType :"+adviceToggle.value);
    }
}
