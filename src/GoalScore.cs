/*
 * Runs a score-target mission. UpdateScore pushes the current score in, and SetUI sets the goal
 * from the scoreboard's first grade point. IsAchieved succeeds once the score reaches that goal.
 * Read and Write keep the goal under the key "score", and Read ends by calling SetUI.
 */
using System.Collections;
using System.Collections.Generic;
using Calvirix;
using UnityEngine;

public class GoalScore : Mission
{
    private SecInt _score;
    private SecInt _dest;

	public int score
	{
		get { return _score; }
		set { _score = value; }
	}

	public int dest
	{
		get { return _dest; }
		set { _dest = value; }
	}

    void Awake()
    {
        // These defaults, including the goal of 5000, hold only until SetUI runs and replaces the
        // goal with gradePointOne.
        _score = 0;
        _dest = 5000;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        _score = null;
        _dest = null;
    }

	void Start()
	{
	}

    public override bool Achieve(int category, int count)
    {
        return false;
    }

    public override void UpdateCount(int category, int count)
    {

    }
    
    public override bool IsAchieved(StageControl control)
    {
        // The comparison is inclusive: with a goal of 5000, a score of 4999 fails and 5000
        // succeeds.
        return score >= dest;
    }

    public override void SetUI()
    {
        // The goal is reassigned on each call, so a value just loaded by Read ends up replaced by
        // gradePointOne.
        dest = _scoreboard.gradePointOne;
        _gameUI.SetGrade(_scoreboard.gradePointOne, _scoreboard.gradePointTwo, _scoreboard.gradePointThree);
        _gameUI.SetMissionType(MissionType.GoalScore);
    }
    public override void ShowMissionInfo(System.Action next)
    {
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowMissionPopup(MissionType.GoalScore, null, next);
        }
    }
    public override void ShowContinuePopup(RES_V130_GetGameGoodsListByItemType msg)
    {
        if (GameUIControl.instance)
        {
            GameUIControl.instance.ShowContinuePopup(MissionType.GoalScore, null, msg);
        }
    }
    public override void UpdateScore(int curScore)
    {
        base.UpdateScore(curScore);
        score = curScore;
        UpdateUI();
    }
    public override void UpdateUI()
    {
        _gameUI.SetMissionScore(score, dest);
    }
    public override void Read(ICollection collection)
    {
        var dict = collection as Dictionary<string, object>;
        if (dict != null && dict.ContainsKey("score"))
        {
            // The boxed number is unboxed as long first, because unboxing must name the exact
            // stored type; only then is it narrowed to int.
            dest = (int)(long)dict["score"];
        }
        SetUI();
    }

    public override object Write()
    {
        return new Dictionary<string, object>
        {
            {"score", dest}
        };
    }
}
