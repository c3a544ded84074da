/*
 * Shows an activity's detail text and, depending on its goto type, a button that either moves the
 * stage view to a stage or opens a URL. SetInfo stores the activity that onGotoButtonClicked later
 * reads, so SetInfo has to run before the button can be clicked.
 */
using UnityEngine;

public class ActivityInfoPopup : LPCommonPopup
{
    public UILabel _ActivityInfoLabel;
    public UIButton _GotoButton;

    private ActivityInfo _data;

    private void OnDestory()
    {
    }

    public void SetInfo(ActivityInfo msg)
    {
        _data = msg;
        _ActivityInfoLabel.text = _data.getDetailContent();
        // Goto types 1 and 2 show the button; type 0 and any other value hide it.
        if (_data.getGotoType() == 0)
        {
            _GotoButton.gameObject.SetActive(false);
        }
        else if (_data.getGotoType() == 2)
        {
            _GotoButton.gameObject.SetActive(true);
        }
        else if (_data.getGotoType() == 1)
        {
            _GotoButton.gameObject.SetActive(true);
        }
        else
        {
            _GotoButton.gameObject.SetActive(false);
        }
    }

    public void SetOneByOneInfo(RES_V236_ActivityInfo msg)
    {
        
    }

    public void onGotoButtonClicked()
    {
        if (_data.getGotoType() == 2)
        {
            // For type 2 the args string is parsed as an integer, and int.Parse throws on text
            // that is not a number. The same number goes to both GetStageIndex and GoToPosition.
            int gotoTypeArgs = int.Parse(_data.getGotoTypeArgs());
            int stageIndex = HorizontalStageController.instance.GetStageIndex(gotoTypeArgs);
            HorizontalStageData stageData = HorizontalStageController.instance.GetStageData(stageIndex);
            // If the player's level is below the stage's startLevel, a locked message is shown and
            // both popups stay open.
            if (LPCommon.instance.curLevel < stageData.startLevel)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_stage_locked"));
                return;
            }
            HorizontalStageController.instance.GoToPosition(stageIndex, gotoTypeArgs, 2147483647f, null);
            // Both this popup and the ActivityPopup are closed only after the stage move has
            // started.
            PopupManager.instance.HidePopup(this);
            PopupManager.instance.HidePopup<ActivityPopup>();
        }
        else if (_data.getGotoType() == 1)
        {
            // For type 1 the args string is used as a URL, and the popup stays open.
            Application.OpenURL(_data.getGotoTypeArgs());
        }
    }
}
