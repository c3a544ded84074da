/*
 * Hosts a TurntableRecodePanel. InitData initializes the panel with this popup's UIPanel,
 * registers Clear as the delegate, and requests the first page. SetRecodeInfo passes each response
 * on to the panel.
 */
using UnityEngine;

public class TurntableRecodePopup : LPCommonPopup
{
    public UILabel _label;
    public TurntableRecodePanel pecodePanel;


    public void InitData()
    {
        pecodePanel.Init(panel);
        SetDelegate(Clear);
        pecodePanel.ReqData();
    }

    public void SetRecodeInfo(RES_GetTurnTableMaterialRewardRecords msg)
    {
        Logger.Log("msg " + msg.turnTableId);

        // The label's current text is the format string, so the period fills its placeholder, and
        // the formatted text becomes the format for any later call.
        _label.text = string.Format(_label.text, msg.period);
        pecodePanel.SetPanelData(msg);
    }

    public void Clear()
    {
        pecodePanel.Clear();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // The panel's paging state and records are cleared before the references are dropped.
        pecodePanel.ClearCurrentStage();
        pecodePanel = null;
        _label = null;
    }
}
