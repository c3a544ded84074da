/*
 * Controls a help popup whose scrollable content sits in its own NGUI panel and which advances the
 * tutorial. The inner panel's depth is set one above the popup panel. When opening completes, the
 * panel is marked dirty and the scroll view is reset to its start. Both open completion and
 * closing call NextStep for the Outside_3 tutorial step. Each method runs its XLua hotfix delegate
 * instead when one is set.
 */
using XLua;
public class LevelHelpPopup:LPCommonPopup{
    public UIPanel uiPanel;
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_ChangeScrollDepth;
    private static DelegateBridge __Hotfix0_ClosePanel;
    private static DelegateBridge __Hotfix0_OnOpenComplete;
    public LevelHelpPopup()
    {
        DelegateBridge _c__Hotfix0_ctor_hotfix_ = LevelHelpPopup._c__Hotfix0_ctor;
        if (_c__Hotfix0_ctor_hotfix_ != null)
        {
            _c__Hotfix0_ctor_hotfix_.__Gen_Delegate_Imp7(this);
        }
    }

    public void ChangeScrollDepth()
    {
        DelegateBridge __Hotfix0_ChangeScrollDepth = LevelHelpPopup.__Hotfix0_ChangeScrollDepth;
        if (__Hotfix0_ChangeScrollDepth != null)
        {
            __Hotfix0_ChangeScrollDepth.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // NGUI draws higher depths on top, so e.g. a popup panel at depth 10 puts the scroll
            // panel at 11, above the popup's own widgets.
            this.uiPanel.depth = this.panel.depth + 1;
        }
    }

    public void ClosePanel()
    {
        DelegateBridge __Hotfix0_ClosePanel = LevelHelpPopup.__Hotfix0_ClosePanel;
        if (__Hotfix0_ClosePanel != null)
        {
            __Hotfix0_ClosePanel.__Gen_Delegate_Imp7(this);
        }
        else
        {
            // The popup is closed before the tutorial is advanced.
            this.OnClosePopupButtonClicked();
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_3, false);
        }
    }

    private void OnOpenComplete()
    {
        DelegateBridge __Hotfix0_OnOpenComplete = LevelHelpPopup.__Hotfix0_OnOpenComplete;
        if (__Hotfix0_OnOpenComplete != null)
        {
            __Hotfix0_OnOpenComplete.__Gen_Delegate_Imp7(this);
        }
        else
        {
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_3, false);
            this.uiPanel.SetDirty();
            this.uiPanel.GetComponent<UIScrollView>().ResetPosition();
        }
    }
}
