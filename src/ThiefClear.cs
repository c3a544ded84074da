/*
 * Tracks a thief-clearing mission. Read builds a list of objectives from parsed setting data, each
 * with a category and a remaining count, and Write turns the current counts back into that shape.
 * During play, UpdateCount lowers the counts of objectives that match a category and refreshes the
 * game UI. Achieve reports whether a category belongs to the mission, and IsAchieved is true once
 * no count is above zero. Each method first checks its static XLua bridge field and, if one is
 * set, hands the call to it instead of running the C# body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThiefClear : Mission
{
    /// <summary>
    /// While a bridge field is null, its method runs the C# code that follows the check.
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_Achieve;
    private static XLua.DelegateBridge __Hotfix0_UpdateCount;
    private static XLua.DelegateBridge __Hotfix0_IsAchieved;
    private static XLua.DelegateBridge __Hotfix0_SetUI;
    private static XLua.DelegateBridge __Hotfix0_ShowMissionInfo;
    private static XLua.DelegateBridge __Hotfix0_ShowContinuePopup;
    private static XLua.DelegateBridge __Hotfix0_UpdateUI;
    private static XLua.DelegateBridge __Hotfix0_Read;
    private static XLua.DelegateBridge __Hotfix0_Write;

    public ThiefClear()
    {
        { XLua.DelegateBridge f = _c__Hotfix0_ctor; if (f != null) f.__Gen_Delegate_Imp7(this); }
    }

    /// <summary>
    /// Returns true if any objective has this category, whatever its remaining count; the count
    /// argument is not read.
    /// </summary>
    public override bool Achieve(int category, int count)
    {

        int cnt, i;
        Objective objective;

        { XLua.DelegateBridge f = __Hotfix0_Achieve; if (f != null) { return f.__Gen_Delegate_Imp607(this, category, count) ; } }
        
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check ThiefClear mission setting.");
            return false;
        }

        cnt = _objectives.Count;

        for (i = 0; i < cnt; i++)
        {
            objective = _objectives[i];
            if (objective.category == category)
            {
                return true;
            }
        }

        return false;   
    }

    public override void UpdateCount(int category, int count)
    {
        int cnt, i;
        Objective objective;

        { XLua.DelegateBridge f = __Hotfix0_UpdateCount; if (f != null) { f.__Gen_Delegate_Imp30(this, category, count) ; return; } }

        cnt = _objectives.Count;

        for(i = 0; i < cnt; i++)
        {
            objective = _objectives[i];

            if (objective.category == category)
            {
                // A zero or negative count still takes off 1. For example, a count of 5 hit with 3
                // leaves 2, and hit with 0 leaves 4.
                objective.count -= count > 0 ? count : 1;
                // Clamps at zero, so a count of 2 hit with 3 ends at 0, not -1.
                if (objective.count < 0)
                {
                    objective.count = 0;
                }
                // Runs once for each matching objective, so two objectives of the same category
                // refresh the UI twice.
                UpdateUI();
            }
        }
    }

    public override bool IsAchieved(StageControl control)
    {
        

        { XLua.DelegateBridge f = __Hotfix0_IsAchieved; if (f != null) return f.__Gen_Delegate_Imp104(this, control);}
        
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check ThiefClear mission setting.");
            // A missing list counts as achieved. An empty list also reaches the final true.
            return true;
        }

        // One objective with a count above zero is enough to keep the mission unfinished.
        foreach(var i in _objectives)
        {
            if(i.count > 0)
            {
                return false;
            }
        }

        return true;
    }

    public override void SetUI()
    {
        { XLua.DelegateBridge f = __Hotfix0_SetUI; if (f != null) {f.__Gen_Delegate_Imp7(this); return;}}
        
        _gameUI.SetGrade(
            _scoreboard.gradePointOne,
            _scoreboard.gradePointTwo,
            _scoreboard.gradePointThree);

        _gameUI.SetMissionType(MissionType.ThiefClear);

    }

    public override void ShowMissionInfo(System.Action next)
    {
        { XLua.DelegateBridge f = __Hotfix0_ShowMissionInfo; if (f != null){f.__Gen_Delegate_Imp14(this, next); return;}}

        if (GameUIControl.instance)
        {
            // Passes next on to the popup, so the caller's continuation depends on
            // GameUIControl.instance being present.
            GameUIControl.instance.ShowMissionPopup(MissionType.ThiefClear, _objectives, next);
        }
    }

    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        { XLua.DelegateBridge f = __Hotfix0_ShowContinuePopup; if (f != null){f.__Gen_Delegate_Imp14(this, msg); return;}}
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowContinuePopup(MissionType.ThiefClear, _objectives, msg);
        }
    }

    public override void UpdateUI()
    {
        { XLua.DelegateBridge f = __Hotfix0_UpdateUI; if (f != null) {f.__Gen_Delegate_Imp7(this); return;}}
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check ThiefClear mission setting.");
            return;
        }

        // Sends the whole list, so the UI shows every objective's current count.
        _gameUI.SetMissionThief(_objectives);
    }

    public override void Read(ICollection collection)
    {
        List<object> list;
        Dictionary<string, object> obj;

        Objective objective;

        { XLua.DelegateBridge f = __Hotfix0_Read; if (f != null){f.__Gen_Delegate_Imp14(this, collection); return;}}

        // Input that is not a List<object> is logged, and the previous objectives stay in place.
        list = collection as List<object>;

        if(list == null)
        {
            Logger.LogError("Objective is null, please check ThiefClear mission setting.");
            return;
        }

        // Existing objectives are discarded, so each Read replaces the mission's goals rather than
        // adding to them.
        if (_objectives != null)
        {
            _objectives.Clear();
            _objectives = null;
        }

        _objectives = new List<Objective>();

        foreach (var objects in list)
        {
            // Each entry must be a Dictionary<string, object>; any other element type makes this
            // cast throw.
            obj = (Dictionary<string, object>)objects;

            objective = new Objective();

            // The threshold must be boxed as a long. It seeds initCount, the live count and the
            // display count alike.
            objective.initCount = (int)(long)obj["threshold"];
            objective.count = objective.initCount;
            objective.countForDisplay = objective.count;
            // The category string is parsed as a ThiefCategory name and stored as its int value.
            objective.category = (int)(ThiefCategory)EnumHelper.Parse(typeof(ThiefCategory), (string)obj["category"]);

            _objectives.Add(objective);
        }

        // The grade display is set only after a successful read.
        SetUI();
    }

    public override object Write()
    {
        List<object> list;
        Dictionary<string, object> obj;

        { XLua.DelegateBridge f = __Hotfix0_Write; if (f != null) return f.__Gen_Delegate_Imp396(this);}

        list = new List<object>();

        if(_objectives == null)
        {
            Logger.LogError("Objective is null, please check ThiefClear mission setting.");
            return null;
        }

        foreach (var objects in _objectives)
        {
            obj = new Dictionary<string, object>();

            // Stores the remaining count, not initCount, under threshold.
            obj["threshold"] = objects.count;
            obj["category"] = (ThiefCategory)objects.category;

            list.Add(obj);
        }

        return list;
    }


}
