/*
 * Popup that shows a weekly mission description and closes from its okay button.
 */
using UnityEngine;

public class WeeklyMissionInfoPopup : LPCommonPopup
{
    public UILabel _descLabel;

    public override void OnDestroy()
    {
        base.OnDestroy();

        _descLabel = null;
    }

    public void SetInfo(string text)
    {
        _descLabel.text = text;
    }



    #region call back
    public void OnOkay()
    {
        // The sound plays before the check, so a tap during a pending reply sounds but keeps the
        // popup open.
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);

        if (NetworkController.isWaitingForResponse)
            return;

        OnClosePopupButtonClicked();
    }
    #endregion
}
