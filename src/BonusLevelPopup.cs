/*
 * Shows a bonus-level reward popup. InitPopup centers it, stores the continuation and prints the
 * reward as "x" plus the count. OnOkay closes it through the base popup.
 */
using System;
using UnityEngine;
using XLua;

public class BonusLevelPopup : LPCommonPopup
{
    public UILabel _reward;
    private Action _okay;

    [HotFix]
    public BonusLevelPopup()
    {
    }

    [HotFix]
    public void InitPopup(int reward, Action next)
    {
        // The popup is activated only while the lobby UI instance exists, but position, delegate
        // and label are set either way.
        if (LobbyUIControl.instance)
        {
            base.gameObject.SetActive(true);
        }
        base.gameObject.transform.localPosition = Vector3.zero;
        base.SetDelegate(next, false);
        this._reward.text = "x" + reward.ToString();
    }

    [HotFix]
    public void OnOkay()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        base.OnClosePopupButtonClicked();
    }
}
