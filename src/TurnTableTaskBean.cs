/*
 * Holds one turn-table task definition behind get/set pairs: ID, type, name, description, goal
 * description, numeric goal, reward type, reward amount and preTaskId. RES_TurnTableTask reads and
 * writes all of these except type and preTaskId.
 */
using UnityEngine;

public class TurnTableTaskBean
{
    /// <summary>
    /// This equals TurnTableConstants.TASK_REWARD_TYPE_SCORE (both 1), but the rewardType
    /// initializer below refers to the TurnTableConstants one.
    /// </summary>
    public const int TASK_REWARD_TYPE_SCORE = 1;

    int id;
    int type;

    string name;
    string desc;

    string goalDesc;
    int goal;

    /// <summary>
    /// Starts as the score reward type (1) rather than 0. A bean created with new, including the
    /// fallback bean RES_TurnTableTask writes when a task has none, reports that type until
    /// setRewardType changes it.
    /// </summary>
    int rewardType = TurnTableConstants.TASK_REWARD_TYPE_SCORE;
    int rewardAmount;

    int preTaskId;


    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    //==========================================================================================

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    //==========================================================================================

    public string getDesc()
    {
        return desc;
    }

    public void setDesc(string desc)
    {
        this.desc = desc;
    }

    //==========================================================================================

    public string getGoalDesc()
    {
        return goalDesc;
    }

    public void setGoalDesc(string goalDesc)
    {
        this.goalDesc = goalDesc;
    }

    //==========================================================================================

    public int getGoal()
    {
        return goal;
    }

    public void setGoal(int goal)
    {
        this.goal = goal;
    }

    //==========================================================================================

    public int getRewardType()
    {
        return rewardType;
    }

    public void setRewardType(int rewardType)
    {
        this.rewardType = rewardType;
    }

    //==========================================================================================

    public int getRewardAmount()
    {
        return rewardAmount;
    }

    public void setRewardAmount(int rewardAmount)
    {
        this.rewardAmount = rewardAmount;
    }

    //==========================================================================================

    public int getPreTaskId()
    {
        return preTaskId;
    }

    public void setPreTaskId(int preTaskId)
    {
        this.preTaskId = preTaskId;
    }
}
