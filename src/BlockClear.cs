/*
 * Tracks a block-clearing goal: each Objective pairs a category with a remaining count and a
 * separate display count. Read builds the objectives from parsed data of thresholds and category
 * names, and Write turns them back into dictionaries. UpdateCount lowers the real count and scores
 * points, and UpdateCountForDisplay lowers the shown count and refreshes the UI. The mission is
 * achieved once no objective has a count above zero.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BlockClear : Mission
{
    void Start()
    {
    }

    public override bool Achieve(int category, int count)
    {
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BlockClear mission setting.");
            return false;
        }

        for (int i = 0, count2 = _objectives.Count; i < count2; i++)
        {
            Objective objective = _objectives[i];

            if (objective.category == category)
            {
                return true;
            }
        }

        return false;
    }

    public override void UpdateCount(int category, int count)
    {
        for (int i = 0, count2 = _objectives.Count; i < count2; i++)
        {
            Objective objective = _objectives[i];

            if (objective.category == category)
            {
                objective.count--;

                if (objective.count < 0)
                {
                    objective.count = 0;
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
        for (int i = 0, count2 = _objectives.Count; i < count2; i++)
        {
            Objective objective = _objectives[i];

            if (objective.category == category)
            {
                objective.countForDisplay--;

                if (objective.countForDisplay < 0)
                {
                    objective.countForDisplay = 0;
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
        if (_objectives == null)
        {
            Logger.LogError("Objective is null, please check BlockClear mission setting.");
            return true;
        }

        foreach (Objective objective in _objectives)
        {
            if (objective.count > 0)
            {
                return false;
            }
        }

        return true;
    }

    public override void SetUI()
    {
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(global::MissionType.BlockClear);
    }

    public override void ShowMissionInfo(Action next)
    {
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowMissionPopup(global::MissionType.BlockClear, _objectives, next);
        }
    }

    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
        {   
            GameUIControl.instance.ShowContinuePopup(global::MissionType.BlockClear, _objectives, msg);
        }
    }    
    
    public override void UpdateUI()
    {
        _gameUI.SetMissionBlock(global::MissionType.BlockClear, _objectives);
    }

    public override void Read(ICollection collection)
    {
        List<object> objectives = collection as List<object>;
        
        if(objectives == null)
        {
            Logger.LogError("Objective is null, please check BlockClear mission setting.");
            return;
        }

        if(_objectives != null)
        {
            _objectives.Clear();
            _objectives = null;
        }

        _objectives = new List<Objective>();

        foreach (object lhs in objectives)
        {
            Dictionary<string, object> rhs = (Dictionary<string, object>)lhs;
        
            Objective objective = new Objective();

                // The display count starts equal to the real count, so both begin from the same
                // threshold.
                objective.count = (int)(long)(rhs["threshold"]);
                objective.countForDisplay  = objective.count;
                objective.category = (int)(Category)EnumHelper.Parse(typeof(Category), (string)rhs["category"]);
            _objectives.Add(objective);
        }

        SetUI();
    }

    public override object Write()
    {
        List<object> objectives = new List<object>();

        if(_objectives == null) { return null; }

        foreach (Objective lhs in _objectives)
        {
            Dictionary<string, object> rhs = new Dictionary<string, object>();

            rhs["threshold"] = lhs.count;
            rhs["category"] = (Category)lhs.category;

            objectives.Add(rhs);
        }

        return objectives;
    }
}
