/*
 * Holds a byte, a string and a Reward behind get and set pairs; each setter stores its argument as
 * given, with no checks, and each getter returns what was last set.
 */
using System;
using RENVIVIA.Translator;

public class RepairSignCost
{
    private byte repair_times;
    private String cost_reward;
    private Reward reward;
    

    public byte getRepair_times()
    {
        return repair_times;
    }
    public void setRepair_times(byte repair_times)
    {
        this.repair_times = repair_times;
    }
    public String getCost_reward()
    {
        return cost_reward;
    }
    public void setCost_reward(String cost_reward)
    {
        this.cost_reward = cost_reward;
    }
    public Reward getReward()
    {
        return reward;
    }
    public void setReward(Reward reward)
    {
        this.reward = reward;
    }

    
}
