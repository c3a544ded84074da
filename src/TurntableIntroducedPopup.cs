/*
 * Asks the server for the turntable notice text and shows it in a scrolled label. InitData takes
 * the period and turntable id from the popup that GetPopup<TurntableActivityPopup>() returns.
 * UpdataIntroduced receives the RES_GetTurnTableNotice content.
 */
using UnityEngine;

public class TurntableIntroducedPopup: LPCommonPopup
{
    public UILabel _label;
    public UIScrollView _sv;

    void Start()
    {
        
    }

    public void InitData()
    {
        REQ_GetTurnTableNotice msg = new REQ_GetTurnTableNotice();
        msg.nUserNo = LPCommon.instance.user._number;
        TurntableActivityPopup popup = PopupManager.instance.GetPopup<TurntableActivityPopup>();
        msg.period = popup._period;
        msg.turnTableId = popup._turnTableId;
        NetworkController.instance.HttpAsyncCall(msg, true, false, -1, "rest/");
    }

    public void UpdataIntroduced(RES_GetTurnTableNotice msg)
    {
        // The text is cleared and the scroll view is reset before the new content is set.
        _label.text = string.Empty;
        _sv.ResetPosition();
        _label.text = msg.content;
    }
    /// <summary>
    /// Base teardown runs first, and then the references are dropped.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        _label = null;
        _sv = null;
    }
}
