/*
 * Defines the match shapes a clear can produce, and a mission that counts those shapes down.
 * GetCategory collapses each cleared shape to a group, and every objective of that group loses one
 * from its count. UpdateCount drives the real count and awards score. UpdateCountForDisplay steps
 * a separate counter that only refreshes the UI. IsAchieved succeeds once no real count is left
 * above zero. Read builds the objectives from a list of dictionaries, and Write emits them under
 * the same keys.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Objective.category holds these values as ints, so inserting a member shifts the number of every
/// later one.
/// </summary>
public enum HyperCategory
{
    Normal = 0,

    Four,
    FourAsc,
    FourDsc,
    FourVrt,
    FourDia,

    L,
    T,
    X,
    I,
    
    CombFF,
    
    CombFL,
    CombFT,
    CombFX,
    CombFI,
    
    CombLL,
    CombLT,
    CombLX,
    CombLI,
    
    CombTT,
    CombTX,
    CombTI,
    
    CombXX,
    CombXI,
    
    CombII,

    Objective,
}

public class HyperClear : Mission
{
    void Start()
    {
    }

    /// <summary>
    /// Collapses shape variants into one group value. Every four-in-a-row kind becomes Four, and L,
    /// T and X all become T. CombFX becomes CombFT, CombTT becomes CombLX and CombXI becomes
    /// CombLI, while CombFF, CombFI and CombII map to themselves. Normal, Objective and any other
    /// value fall through to Normal.
    /// </summary>
    public static HyperCategory GetCategory(HyperCategory category)
    {
        HyperCategory returnCategory = HyperCategory.Normal;
        switch (category)
        {
            case HyperCategory.Four:
            case HyperCategory.FourAsc:
            case HyperCategory.FourDsc:
            case HyperCategory.FourVrt:
            case HyperCategory.FourDia:
                returnCategory = HyperCategory.Four;
                break;
            case HyperCategory.L:
            case HyperCategory.T:
            case HyperCategory.X:
                returnCategory = HyperCategory.T;
                break;
            case HyperCategory.I:
                returnCategory = HyperCategory.I;
                break;
            case HyperCategory.CombFF:
                returnCategory = HyperCategory.CombFF;
                break;
            case HyperCategory.CombFL:
            case HyperCategory.CombFT:
            case HyperCategory.CombFX:
                returnCategory = HyperCategory.CombFT;
                break;
            case HyperCategory.CombFI:
                returnCategory = HyperCategory.CombFI;
                break;
            case HyperCategory.CombLL:
            case HyperCategory.CombLT:
            case HyperCategory.CombLX:
                returnCategory = HyperCategory.CombLX;
                break;
            case HyperCategory.CombLI:
                returnCategory = HyperCategory.CombLI;
                break;
            case HyperCategory.CombTT:
            case HyperCategory.CombTX:
                returnCategory = HyperCategory.CombLX;
                break;
            case HyperCategory.CombTI:
                returnCategory = HyperCategory.CombLI;
                break;
            case HyperCategory.CombXX:
                returnCategory = HyperCategory.CombLX;
                break;
            case HyperCategory.CombXI:
                returnCategory = HyperCategory.CombLI;
                break;
            case HyperCategory.CombII:
                returnCategory = HyperCategory.CombII;
                break;
        }
        return returnCategory;
    }

    public override bool Achieve(int category, int count)
    {
        if (objectives == null)
        {
            Logger.LogError(@"Objective is null, please check HyperClear mission setting.");
            return false;
        }
        int count2 = objectives.Count;
        for (int i = 0; i < count2; i++)
        {
            Objective curObj = objectives[i];
            // Objective categories are compared with the grouped value, so an objective stored as
            // L or CombTT never matches, while one stored as T or CombLX does. The count argument
            // plays no part.
            if (curObj.category == (int)GetCategory((HyperCategory)category))
            {
                return true;
            }
        }
        return false;
    }

    public override void UpdateCount(int category, int count)
    {
        int count2 = objectives.Count;
        for (int i = 0; i < count2; i++)
        {
            Objective curObj = objectives[i];
            if (curObj.category == (int)GetCategory((HyperCategory)category))
            {
                // Every matching objective loses exactly one per call, whatever count is passed.
                // The scoreboard gets 100 points only when the count was still positive: 1 becomes
                // 0 and scores, while 0 drops to -1, is reset to 0 and scores nothing.
                curObj.count--;
                if (curObj.count < 0)
                {
                    curObj.count = 0;
                }
                else
                {
                    _scoreboard.Record(100);
                }
            }
        }
    }
    
    public override void UpdateCountForDisplay(int category, int count)
    {
        int count2 = objectives.Count;
        for (int i = 0; i < count2; i++)
        {
            Objective curObj = objectives[i];
            if (curObj.category == (int)GetCategory((HyperCategory)category))
            {
                // This repeats the countdown on a separate field, so the display can be stepped
                // apart from the real count. The UI is refreshed only on a real decrement.
                curObj.countForDisplay--;
                if (curObj.countForDisplay < 0)
                {
                    curObj.countForDisplay = 0;
                }
                else
                {
                    UpdateUI();
                }
            }
        }
    }

    public override bool IsAchieved(StageControl control)
    {
        if (objectives == null)
        {
            Logger.LogError(@"Objective is null, please check HyperClear mission setting.");
            return true;
        }

        foreach (var objective in objectives)
        {
            // An empty list passes, and so does a missing one after logging. A count at or below
            // zero counts as done.
            if (objective.count > 0)
                return false;
        }

        return true;
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(MissionType.HyperClear);
    }
    public override void ShowMissionInfo(System.Action next)
    {
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowMissionPopup(MissionType.HyperClear, objectives, next);
        }
    }
    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowContinuePopup(MissionType.HyperClear, objectives, msg);
        }
    }
    public override void UpdateUI()
    {
        _gameUI.SetMissionBlock(MissionType.HyperClear, objectives);
    }
    public override void Read(ICollection collection)
    {
        var objs = collection as List<object>;
        if (objs == null)
        {
            Logger.LogError(@"Objective is null, please check HyperClear mission setting.");
            return;
        }

        // Previous objectives are discarded, so repeated reads replace the list rather than append
        // to it.
        if (objectives != null)
        {
            objectives.Clear();
            _objectives = null;
        }

        _objectives = new List<Objective>();
        foreach (var obj in objs)
        {
            // Each entry must be a dictionary holding "threshold" as a boxed long and "category"
            // as a HyperCategory name. A non-dictionary entry throws on the cast, and a missing
            // key throws on lookup.
            var dict = (Dictionary<string, object>) obj;
            var objective = new Objective();
            objective.count = (int) (long) dict["threshold"];
            // The display counter starts equal to the real count, so both count down from the same
            // threshold.
            objective.countForDisplay = objective.count;
            objective.category = (int) (HyperCategory) EnumHelper.Parse(typeof (HyperCategory), (string) dict["category"]);
            objectives.Add(objective);
        }
        SetUI();
    }

    public override object Write()
    {
        var objs = new List<object>();
        if (objectives == null)
        {
            Logger.LogError(@"Objective is null, please check HyperClear mission setting.");
            return null;
        }

        foreach (var objective in objectives)
        {
            var dict = new Dictionary<string, object>();
            // This stores the remaining count, so writing after play has begun records what is
            // left rather than the loaded threshold.
            dict["threshold"] = objective.count;
            dict["category"] = (HyperCategory)objective.category;
            objs.Add(dict);
        }
        return objs;
    }
}
