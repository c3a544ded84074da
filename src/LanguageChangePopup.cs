/*
 * Confirmation popup for switching language. InitPopup shows the message and OK sprites in the
 * chosen language and stores both callbacks. Each button then plays its sound, runs its callback
 * and closes the popup.
 */
using UnityEngine;

public class LanguageChangePopup : LPCommonPopup
{
    public UISprite _message;
    public UISprite _okMessage;

    private System.Action _okay;
    private System.Action _deny;

    public void InitPopup(LPLanguage selectLang, System.Action okay, System.Action deny)
    {
        gameObject.transform.localPosition = Vector3.zero;

        // A language without a case here leaves both sprites as they were before.
        switch (selectLang)
        {
            case LPLanguage.Japanese:
                _message.spriteName = "text_changelanguage_jp";
                _okMessage.spriteName = "text_ok_jp";
                break;
            case LPLanguage.English:
                _message.spriteName = "text_changelanguage_en";
                _okMessage.spriteName = "text_ok_en";
                break;
            case LPLanguage.Chinese:
                _message.spriteName = "text_changelanguage_tw";
                _okMessage.spriteName = "text_ok_tw";
                break;
            case LPLanguage.Thai:
                _message.spriteName = "text_changelanguage_th";
                _okMessage.spriteName = "text_ok_th";
                break;
            case LPLanguage.Korean:
                _message.spriteName = "text_changelanguage_kr";
                _okMessage.spriteName = "text_ok_kr";
                break;
            default:
                break;
        }

        // Sizes each widget to the native size of its newly chosen sprite.
        _message.MakePixelPerfect();
        _okMessage.MakePixelPerfect();

        _okay = okay;
        _deny = deny;
    }

    public void OnOkay()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        // The callback runs before the popup closes, and a null callback is skipped.
        if (_okay != null) _okay();
        OnClosePopupButtonClicked();
    }

    public void OnClose()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        if (_deny != null) _deny();
        OnClosePopupButtonClicked();
    }
}
