/*
 * Tracks cupcake-category objectives, each with a remaining count and a separate display count.
 * Read builds the objectives from configuration dictionaries, copies each cupcake count into
 * static fields on Jewel, and then calls SetUI. UpdateCount and UpdateCountForDisplay each step
 * their own counter down by one. Each records 3000 points whenever a unit is actually taken off,
 * and only the display path refreshes the UI. IsAchieved passes once every remaining count is
 * zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using XLua;

[Hotfix]
public class CakeMove : Mission
{
    void Start()
    {

    }

    public override bool Achieve(int category, int count)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check CakeMove mission setting.");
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
                // Steps down by exactly one per call, whatever count is passed, and applies to
                // every objective with this category. Points are recorded only when a unit is
                // really removed: 1 remaining goes to 0 and scores, while 0 goes to -1, is reset
                // to 0 and scores nothing.
                objective.count--;
                if (objective.count < 0)
                    objective.count = 0;
                else
                    _scoreboard.Record(3000);
            }
        }
    }

    public override void UpdateCountForDisplay(int category, int count)
    {
        for (int i = 0, imax = _objectives.Count; i < imax; ++i)
        {
            Mission.Objective objective = _objectives[i];
            if (objective.category == category)
            {
                // Mirrors UpdateCount on the display counter. Each of the two paths adds its own
                // 3000 points to the scoreboard, independently of the other.
                objective.countForDisplay--;
                if (objective.countForDisplay < 0)
                    objective.countForDisplay = 0;
                else
                {
                    _scoreboard.Record(3000);
                    UpdateUI();
                }
            }
        }
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(MissionType.CakeMove);
    }

    public override void ShowMissionInfo(System.Action next)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowMissionPopup(MissionType.CakeMove, _objectives, next);
    }

    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowContinuePopup(MissionType.CakeMove, _objectives, msg);
    }

    public override void UpdateUI()
    {
        // Hands the whole objective list to the game UI rather than a single objective.
        _gameUI.SetMissionBlock(MissionType.CakeMove, _objectives);
    }

    public override bool IsAchieved(StageControl control)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check CakeMove mission setting.");
            // A missing list counts as achieved. An empty list also passes, because the loop finds
            // no remaining count.
            return true;
        }

        foreach (var objective in _objectives)
            if (objective.count > 0)
                return false;

        return true;
    }

    public override void Read(ICollection collection)
    {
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

            objective.count = (int)(long)dictionary["threshold"];
            objective.countForDisplay = objective.count;
            // The category string is parsed as an Equipment value and then compared numerically
            // with the Jewel cupcake colours below. The two enums must share those integer values
            // for the static counts to be set.
            objective.category = (int)EnumHelper.Parse(typeof(Equipment), (string)dictionary["category"]);
            _objectives.Add(objective);

            if ((int)objective.category == (int)Jewel.JEWEL_COLOR.CUPCAKE_A)
            {
                // These are static fields, so they outlive this mission instance. A cupcake
                // category absent from a new list keeps whatever value an earlier Read left there.
                Jewel.cupCakeMissionCountA = objective.count;
            }
            else if ((int)objective.category == (int)Jewel.JEWEL_COLOR.CUPCAKE_B)
            {
                Jewel.cupCakeMissionCountB = objective.count;
            }
            else if ((int)objective.category == (int)Jewel.JEWEL_COLOR.CUPCAKE_C)
            {
                Jewel.cupCakeMissionCountC = objective.count;
            }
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
            // Writes the remaining count and the Equipment value, rather than the original
            // threshold and string.
            dictionary["threshold"] = objective.count;
            dictionary["category"] = (Equipment)objective.category;
            dictionaryList.Add(dictionary);
        }

        return dictionaryList;
    }
}
