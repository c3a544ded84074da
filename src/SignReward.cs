/*
 * One day of the RES_SignInfo reward list; RES_SignInfo.Load fills day_seq, the rewards and
 * special_day in that order, and GetLength and Save read them back.
 */
using System;
using System.Collections.Generic;
using RENVIVIA.Translator;

public class SignReward
{
    private byte day_seq;
    private String sign_reward;
    private bool special_day;
    private List<Reward> rewardList = new List<Reward>();

    public byte getDay_seq()
    {
        return day_seq;
    }
    public void setDay_seq(byte day_seq)
    {
        this.day_seq = day_seq;
    }
    public String getSign_reward()
    {
        return sign_reward;
    }
    public void setSign_reward(String sign_reward)
    {
        this.sign_reward = sign_reward;
    }

    /// <summary>
    /// Returns the live list, so RES_SignInfo.Load adds to it directly.
    /// </summary>
    public List<Reward> getRewardList()
    {
        return rewardList;
    }
    
    public bool getSpecial_day()
    {
        return special_day;
    }
    public void setSpecial_day(bool special_day)
    {
        this.special_day = special_day;
    }

}
