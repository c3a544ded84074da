/*
 * Plain get/set holder for one material reward record: a user name, an integer reward way, a
 * description and a date kept as a string. The fields are private and reachable only through the
 * paired methods. Nothing validates or converts the values, so the date stays in whatever text
 * form the caller passes.
 */
using UnityEngine;

public class TurnTableMaterialRewardRecord
{
    string userName;
    int rewardWay;
    string rewardDesc;
    string date;

    public string getUserName()
    {
        return userName;
    }

    public void setUserName(string userName)
    {
        this.userName = userName;
    }

    //==========================================================================================

    public int getRewardWay()
    {
        return rewardWay;
    }

    public void setRewardWay(int rewardWay)
    {
        this.rewardWay = rewardWay;
    }

    //==========================================================================================

    public string getRewardDesc()
    {
        return rewardDesc;
    }

    public void setRewardDesc(string rewardDesc)
    {
        this.rewardDesc = rewardDesc;
    }

    //==========================================================================================

    public string getDate()
    {
        return date;
    }

    public void setDate(string date)
    {
        this.date = date;
    }
}
