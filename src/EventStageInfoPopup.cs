/*
 * Shows and hides an event-stage info popup without animation, registering it with PopupManager on
 * show and removing it on close. The info button closes the popup first and then opens a board
 * through LineSDKController.
 */
using UnityEngine;

public class EventStageInfoPopup : LPCommonPopup {

    void Start()
    {
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void ShowPopupNoAnim()
    {
        if (gameObject.activeSelf)
            return;

        close = false;

        PopupManager.instance.AddEnablePopup(this);

        // Depth rises by 3 for each enabled popup, so later popups draw above earlier ones; e.g. a
        // count of 2 gives 10 + 6 = 16.
        panel.depth = 10 + PopupManager.instance.enabledPopupsCount * 3;
        Logger.Log("ShowPopupNoAnim depth = " + panel.depth);
        _popupTrans.localPosition = Vector3.zero;
        _popup.transform.localScale = Vector3.one;

        gameObject.SetActive(true);        
    }

    public override void OnClosePopupButtonClicked()
    {
        Logger.Log("OnClosePopupButtonClicked");
        if (!gameObject.activeSelf)
            return;

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);

        PopupManager.instance.RemoveEnablePopup(this);

        close = false;

        gameObject.SetActive(false);

        // After deactivation, the popup transform is put back under PopupManager's popup root and
        // this object is moved to y 1200.
        _popupTrans.parent = PopupManager.instance.popupTrs;
        gameObject.transform.localPosition = new Vector3(0, 1200, 0);
    }

    public void OnInfoButtonClicked()
    {
        OnClosePopupButtonClicked();
        LineSDKController.instance.ShowBoardWithTermId("LGLP2_event", "EVENT");
    }
}
