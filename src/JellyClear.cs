/*
 * Runs a jelly-clearing mission whose goal comes from the shared BaseHold.jellyCount rather than
 * from objectives, and IsAchieved succeeds once that count is zero or below. UpdateUI copies the
 * count into a local display counter. Each UpdateCountForDisplay call then steps that copy down by
 * one and redraws it. Read only logs and sets up the UI, and Write returns null.
 */
using System.Collections;
using System.Collections.Generic;

public class JellyClear : Mission
{
    /// <summary>
    /// This is a copy used only for display. It stops at zero and is synced again whenever UpdateUI
    /// runs.
    /// </summary>
    private int mCount = 0;

	void Start()
	{
	}

    public override bool Achieve(int category, int count)
    {
        // Every category is accepted, whatever is passed.
        return true;
    }

    public override void UpdateCount(int category, int count)
    {

    }

    public override void UpdateCountForDisplay(int category, int count)
    {
        if (mCount > 0)
	    {
            mCount--;
            _gameUI.SetMissionChoco(mCount);
	    }
    }
    
    public override bool IsAchieved(StageControl control)
    {
        if (BaseHold.jellyCount > 0) return false;

        return true;
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(MissionType.JellyClear);
    }
    public override void ShowMissionInfo(System.Action next)
    {
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowMissionPopup(MissionType.JellyClear, null, next);
        }
    }
    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowContinuePopup(MissionType.JellyClear, null, msg);
        }
    }
    public override void UpdateUI()
    {
        mCount = BaseHold.jellyCount;
        _gameUI.SetMissionChoco(BaseHold.jellyCount);
    }

    public override void Read(ICollection collection)
    {
        Logger.Log(@"Read = " + BaseHold.jellyCount);
        SetUI();
    }

    public override object Write()
    {
        return null;
    }
}
