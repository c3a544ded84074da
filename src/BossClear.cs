/*
 * Tracks a boss-category goal as a list of objectives, each holding a category, a starting
 * threshold and a remaining count. Read builds the list from configuration dictionaries and then
 * calls SetUI. UpdateCount lowers the remaining count as reports arrive and redraws progress
 * through UpdateUI. IsAchieved passes once every remaining count is zero, and Write turns the
 * current state back into dictionaries.
 */
using XLua;
using System.Collections.Generic;
using System.Collections;

[Hotfix]
public class BossClear : Mission
{
    /// <summary>
    /// Reports whether this mission tracks the category by looking for any objective with a
    /// matching category; the count argument is not consulted.
    /// </summary>
    public override bool Achieve(int category, int count)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BossClear mission setting.");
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
                // A positive count removes that many, and zero or a negative count still removes
                // one. For example, 5 remaining with count 3 leaves 2, and 1 remaining with count
                // 4 gives -3, which is clamped to 0 below.
                objective.count -= (count > 0 ? count : 1);

                if (objective.count < 0)
                    objective.count = 0;

                UpdateUI();
            }
        }
    }

    public override float GetAchivedRatio(int category)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BossClear mission setting.");
            return 0.0f;
        }

        foreach (var objective in _objectives)
        {
            if (objective.category == category)
            {
                // Gives the fraction still remaining, not the fraction done: 3 left of an initial
                // 10 yields 0.3. Only the first matching objective is used.
                return (float)objective.count / (float)objective.initCount;
            }
        }

        return 0.0f;
    }

    public override bool IsAchieved(StageControl control)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BossClear mission setting.");
            // A missing list counts as achieved. An empty list also counts as achieved, because
            // the loop below then finds no remaining count.
            return true;
        }

        foreach (var objective in _objectives)
            if (objective.count > 0)
                return false;

        return true;
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(MissionType.BossClear);
    }

    public override void ShowMissionInfo(System.Action next)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowMissionPopup(MissionType.BossClear, _objectives, next);
    }

    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
            GameUIControl.instance.ShowContinuePopup(MissionType.BossClear, _objectives, msg);
    }

    public override void UpdateUI()
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BossClear mission setting.");
            return;
        }

        foreach (var objective in _objectives)
        {
            // Only the first objective with a nonzero starting threshold is shown. The progress
            // passed is the amount done, so threshold 3 with 1 remaining shows 2 of 3.
            if (objective.initCount != 0)
            {
                _gameUI.SetMissionBoss((BossCategory)objective.category, objective.initCount - objective.count, objective.initCount);
                return;
            }
        }
    }

    public override void Read(ICollection collection)
    {
        // Expects a List<object> whose items are Dictionary<string, object>. Any other collection
        // type is logged and leaves the current objectives untouched.
        var dictionaryList = collection as List<object>;
        if (dictionaryList == null)
        {
            Logger.LogError("Objective is null, please check BossClear mission setting.");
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

            // The threshold must be a boxed long, since the cast unboxes to long before narrowing
            // to int; a boxed int here throws InvalidCastException.
            objective.initCount = (int)(long)dictionary["threshold"];
            objective.count = objective.initCount;
            objective.countForDisplay = objective.initCount;
            objective.category = (int)EnumHelper.Parse(typeof(BossCategory), (string)dictionary["category"]);

            _objectives.Add(objective);
        }

        SetUI();
    }

    public override object Write()
    {
        List<object> dictionaryList = new List<object>();

        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BossClear mission setting.");
            return null;
        }

        foreach (Objective objective in _objectives)
        {
            var dictionary = new Dictionary<string, object>();
            // Writes the remaining count as the threshold and the category as a BossCategory
            // value, not the string that Read parses.
            dictionary["threshold"] = objective.count;
            dictionary["category"] = (BossCategory)objective.category;
            dictionaryList.Add(dictionary);
        }

        return dictionaryList;
    }
}
