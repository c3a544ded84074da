/*
 * Tracks a collection goal whose objective counts rise rather than fall. Read seeds each
 * objective's count and display count from the configured threshold, then calls SetUI. UpdateCount
 * adds the reported amount to the first matching objective, while UpdateCountForDisplay raises
 * that objective's display count by one and refreshes the UI. Completion ignores the objectives
 * entirely and depends only on the stage's turn counter reaching zero.
 */
using XLua;
using System.Collections.Generic;
using System.Collections;

[Hotfix]
public class Collect : Mission
{
    Dictionary<CollectCategory, Calvirix.SecInt> mCountDic = new Dictionary<CollectCategory, Calvirix.SecInt>();

    /// <summary>
    /// True when any objective has the given category; the count argument is ignored.
    /// </summary>
    public override bool Achieve(int category, int count)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BlockClear mission setting.");
            return false;
        }

        for (int i = 0, imax = _objectives.Count; i < imax; ++i)
        {
            Objective objective = _objectives[i];
            if (objective.category == category)
                return true;
        }

        return false;
    }

    public override void UpdateCount(int category, int count)
    {
        for (int i = 0, imax = _objectives.Count; i < imax; ++i)
        {
            Objective objective = _objectives[i];
            if (objective.category == category)
            {
                // Adds rather than subtracts. The break means only the first objective with this
                // category changes, even if the list repeats a category.
                objective.count += count;
                break;
            }
        }
    }

    public int GetCount(int category)
    {
        for (int i = 0, imax = _objectives.Count; i < imax; ++i)
        {
            Objective objective = _objectives[i];
            if (objective.category == category)
            {
                return objective.count;
            }
        }

        // An unknown category yields 0, which callers cannot tell apart from a tracked category
        // whose count is zero.
        return 0;
    }
    public override void UpdateCountForDisplay(int category, int add)
    {
        for (int i = 0, imax = _objectives.Count; i < imax; ++i)
        {
            Objective objective = _objectives[i];
            if (objective.category == category)
            {
                // The add argument is not used, so each call raises the display count by exactly
                // one.
                objective.countForDisplay++;
                UpdateUI();
                break;
            }
        }
    }

    public override bool IsAchieved(StageControl control)
    {
        // Reads the turn count from StageControl.instance, not from the control argument. The goal
        // therefore ends when the turns reach zero, regardless of the collected amounts.
        return StageControl.instance.turn == 0;
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(MissionType.Collect);
    }

    public override void ShowMissionInfo(System.Action next)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowMissionPopup(MissionType.Collect, objectives, next);
    }

    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowContinuePopup(MissionType.Collect, objectives, msg);
    }

    public override void UpdateUI()
    {
        _gameUI.SetMissionCollect(_objectives);
    }

    public override void Read(ICollection collection)
    {
        var dictionaryList = collection as List<object>;
        if (dictionaryList == null)
        {
            Logger.LogError("Objective is null, please check Collect mission setting.");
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

            // The count starts at the configured threshold, and UpdateCount adds to it from there.
            // The threshold must arrive as a boxed long for this cast.
            objective.count = (int)(long)dictionary["threshold"];
            objective.countForDisplay = objective.count;
            objective.category = (int)EnumHelper.Parse(typeof(CollectCategory), (string)dictionary["category"]);

            _objectives.Add(objective);
        }

        SetUI();
    }

    public override object Write()
    {
        List<object> dictionaryList = new List<object>();

        // With no objectives read, returns null without logging an error.
        if (_objectives == null)
            return null;

        foreach (Objective objective in _objectives)
        {
            var dictionary = new Dictionary<string, object>();
            dictionary["threshold"] = objective.count;
            dictionary["category"] = (CollectCategory)objective.category;
            dictionaryList.Add(dictionary);
        }

        return dictionaryList;
    }
}
