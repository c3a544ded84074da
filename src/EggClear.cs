/*
 * Tracks an egg-clearing goal as objectives keyed by Egg.EGG_CATEGORY, each with a remaining count
 * and a display count. Read builds them from configuration dictionaries and then calls SetUI.
 * UpdateCount takes one off each matching objective per call and redraws the block-style mission
 * panel. IsAchieved passes when every remaining count has reached zero, and Write emits the
 * current remaining counts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using XLua;

[Hotfix]
public class EggClear : Mission
{
    void Start()
    {

    }

    public override bool Achieve(int category, int count)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check EggClear mission setting.");
            return false;
        }

        for (int i = 0, imax = _objectives.Count; i < imax; ++i)
        {
            Mission.Objective objective = _objectives[i];
            if (objective.category == category)
                return true;
        }

        return false;
    }

    public override void UpdateCount(int category, int count)
    {
        for (int i = 0, imax = _objectives.Count; i < imax; ++i)
        {
            Mission.Objective objective = _objectives[i];
            if (objective.category == category)
            {
                // Lowers the count by exactly one, whatever count is passed, for every objective
                // sharing this category. The UI is refreshed only when the decrement was real: 2
                // remaining goes to 1 and redraws, while 0 goes to -1, is reset to 0 and does not
                // redraw.
                objective.count--;
                if (objective.count < 0)
                    objective.count = 0;
                else
                    UpdateUI();
            }
        }
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(MissionType.EggClear);
    }

    public override void ShowMissionInfo(System.Action next)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowMissionPopup(MissionType.EggClear, _objectives, next);
    }

    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowContinuePopup(MissionType.EggClear, _objectives, msg);
    }

    public override void UpdateUI()
    {
        _gameUI.SetMissionBlock(MissionType.EggClear, _objectives);
    }

    public override bool IsAchieved(StageControl control)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check EggClear mission setting.");
            // A missing list is treated as achieved, and an empty list also passes the loop.
            return true;
        }

        foreach (var objective in _objectives)
            if (objective.count > 0)
                return false;

        return true;
    }

    public override void Read(ICollection collection)
    {
        // Only a List<object> is accepted here. A non-dictionary element is not logged; it throws
        // at the cast below.
        var dictionaryList = collection as List<object>;
        if (dictionaryList == null)
        {
            Logger.LogError("Objective is null, please check CakeMove mission setting.");
            return;
        }

        if (_objectives != null)
        {
            _objectives.Clear();
            _objectives = null;
        }

        _objectives = new List<Objective>();

        foreach (var dictionaryObj in dictionaryList)
        {
            var dictionary = (Dictionary<string, object>)dictionaryObj;
            var objective = new Objective();

            // The threshold must be a boxed long because of the unbox-then-narrow cast. The
            // category is a string parsed as Egg.EGG_CATEGORY.
            objective.count = (int)(long)dictionary["threshold"];
            objective.countForDisplay = objective.count;
            objective.category = (int)EnumHelper.Parse(typeof(Egg.EGG_CATEGORY), (string)dictionary["category"]);
            _objectives.Add(objective);
        }

        SetUI();
    }

    public override object Write()
    {
        List<object> dictionaryList = new List<object>();

        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check CakeMove mission setting.");
            return null;
        }

        foreach (Objective objective in _objectives)
        {
            var dictionary = new Dictionary<string, object>();
            // Writes the remaining count as the threshold and the category as an enum value, not
            // the string that Read parses.
            dictionary["threshold"] = objective.count;
            dictionary["category"] = (Egg.EGG_CATEGORY)objective.category;
            dictionaryList.Add(dictionary);
        }

        return dictionaryList;
    }
}
