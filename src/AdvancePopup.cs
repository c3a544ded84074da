/*
 * Shows the advance-level popup from a RES_AdvanceLevelList message and hides the horizontal stage
 * view while it is open, restoring that view on close. The static isChecked and instance fields,
 * together with the LPCommon advance flags, let other code see whether the popup is open.
 */
using UnityEngine;

public class AdvancePopup : LPCommonPopup
{
    public static bool isChecked = false;
    public static AdvancePopup instance = null;

    public AdvanceLevelControl _advanceLevelCtr;

    public override void Awake()
    {
        base.Awake();
        instance = this;
    }

    
    public void ShowPopup(RES_AdvanceLevelList msg)
    {
        PopupManager.instance.AddEnablePopup(this);

        HorizontalStageController.instance.gameObject.SetActive(false);
        isChecked = true;
        LPCommon._advanceProcessState = true;
        LPCommon._advancePanelIsShow = true;
        if (_advanceLevelCtr)
        {
            _advanceLevelCtr.SetLevelInfo(msg);
        }
        ShowPopup();
    }

    
    public override void ShowPopup(System.Action completed = null, float completedDelay = 0f, bool needDayRefresh=false, bool ignoreAnim = false)
    {
        LPCommon._advanceProcessState = true;
        LPCommon._advancePanelIsShow = true;
        base.ShowPopup(completed, completedDelay,needDayRefresh, ignoreAnim);
        
    }
    
    /// <summary>
    /// This button clears _advanceProcessState before the shared close path runs, so closing by
    /// another route leaves that flag true.
    /// </summary>
    public void OnCloseAdvancePopuButtonClicked()
    {
        LPCommon._advanceProcessState = false;
        OnClosePopupButtonClicked();
    }

    public override void OnClosePopupButtonClicked()
    {        
        PopupManager.instance.RemoveEnablePopup(this);
        HorizontalStageController.instance.gameObject.SetActive(true);
        base.OnClosePopupButtonClicked();
        isChecked = false;
    }
}
