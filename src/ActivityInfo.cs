/*
 * Holds one activity's data in private fields, each reached through a get/set method pair, plus a
 * nested struct for the reward entries kept in a list. Every setter just stores its argument
 * without checks. The only logic is the byte narrowing in getType and the index comparison in
 * compareTo. Instances can be ordered by index through compareTo, which returns the difference of
 * the two indexes.
 */
using System.Collections.Generic;

public class ActivityInfo
{
    /// <summary>
    /// One reward entry, made of a short id and an int Amount. Because it is a struct it is copied
    /// by value, so changing an element fetched from the reward list leaves the stored element
    /// unchanged unless the changed copy is assigned back into the list.
    /// </summary>
    public struct RewardInfo
    {
        public short id;
        public int Amount;
    }
    /// <summary>
    /// Starts name, countryCode, content, detailContent and backgroundID as empty strings and the
    /// reward list as an empty list, so their getters return non-null values until a setter stores
    /// null. gotoTypeArgs is not set here and stays null, and the numeric and bool fields keep
    /// their defaults of 0 and false.
    /// </summary>
    public ActivityInfo()
    {
        this.name = "";
        this.countryCode = "";
        this.content = "";
        this.detailContent = "";
        this.rewardList = new List<RewardInfo>();
        this.backgroundID = "";
    }

    public int getId()
    {
        return this.id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public string getName()
    {
        return this.name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public long getStartTime()
    { 
        return this.startTime;
    }

    public void setStartTime(long startTime)
    {
        this.startTime = startTime;
    }

    public long getEndTime()
    {
        return this.endTime;
    }

    public void setEndTime(long endTime)
    {
        this.endTime = endTime;
    }

    public int getOpen()
    {
        return this.open;
    }

    public void setOpen(int open)
    {
        this.open = open;
    }

    /// <summary>
    /// The field is an int but is returned narrowed to a byte. In the default unchecked context
    /// only the low 8 bits survive, so a stored 300 comes back as 44 and a stored -1 comes back as
    /// 255.
    /// </summary>
    public byte getType()
    {
        return (byte)this.type;
    }

    public void setType(int type)
    {
        this.type = type;
    }

    public int getTypeValue()
    {
        return this.typeValue;
    }

    public void setTypeValue(int typeValue)
    {
        this.typeValue = typeValue;
    }

    public int getExportNum()
    {
        return this.exportNum;
    }

    public void setExportNum(int exportNum)
    {
        this.exportNum = exportNum;
    }

    public string getCountryCode()
    {
        return this.countryCode;
    }

    public void setCountryCode(string countryCode)
    {
        this.countryCode = countryCode;
    }

    public int getIndex()
    {
        return this.index;
    }

    public void setIndex(int index)
    {
        this.index = index;
    }

    public int getWinNum()
    {
        return this.winNum;
    }

    public void setWinNum(int winNum)
    {
        this.winNum = winNum;
    }

    public string getContent()
    {
        return this.content;
    }

    public void setContent(string content)
    {
        this.content = content;
    }

    public string getDetailContent()
    {
        return this.detailContent;
    }

    public void setDetailContent(string detailContent)
    {
        this.detailContent = detailContent;
    }

    public int getGotoType()
    {
        return this.gotoType;
    }

    public void setGotoType(int gotoType)
    {
        this.gotoType = gotoType;
    }

    public string getGotoTypeArgs()
    {
        return this.gotoTypeArgs;
    }

    public void setGotoTypeArgs(string gotoTypeArgs)
    {
        this.gotoTypeArgs = gotoTypeArgs;
    }

    public string getBackgroundID()
    {
        return this.backgroundID;
    }

    public void setBckgroundID(string backgroundID)
    {
        this.backgroundID = backgroundID;
    }

    public bool getIsRewardCanReceive()
    {
        return this.isRewardCanReceive;
    }

    public void setIsRewardCanReceive(bool rewardSendOver)
    {
        this.isRewardCanReceive = rewardSendOver;
    }

    public bool getAlreadyReceive()
    {
        return alreadyReceive;
    }

    public void setAlreadyReceive(bool alreadyReceive)
    {
        this.alreadyReceive = alreadyReceive;
    }

    public int getProgress()
    {
        return progress;
    }

    public void setProgress(int progress)
    {
        this.progress = progress;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so adding or removing entries through the result
    /// changes this object's rewards.
    /// </summary>
    public List<RewardInfo> getRewardList ()
    {
        return rewardList;
    }

    /// <summary>
    /// Keeps the caller's list by reference, so later changes the caller makes to that list show up
    /// here. Passing null replaces the empty list made by the constructor.
    /// </summary>
    public void setRewardList(List<RewardInfo> rewardList)
    {
        this.rewardList = rewardList;
    }

    /// <summary>
    /// Orders activities by the sign of the index difference: this index 3 compared with 5 gives
    /// -2, so this one sorts first, and equal indexes give 0.
    /// </summary>
    public int compareTo(ActivityInfo o)
    {
        return this.getIndex() - o.getIndex();
    }

    private int id ;
    private string name;

    private long startTime;

    private long endTime;

    private int open;

    /**
    *       0.普通容器
    *      1.充值榜容器
    *      2.消费榜容器
    *      3.累计登录容器
    *      4.累计消费容器
    *      5.累计充值容器
    *      6.幸运翻牌
    * 添加 7.代购开始日子 8.代购截止日子（2018年9月6日又恢复原降价活动）9.降价活动 10.积分代购。
    * 11. 特殊商城充值，显示特殊商店入口的充值活动
    */
private int type;
    //活动类型对应的数值
    private int typeValue;

    private int exportNum;

    /**
    *   裁切图片的国家
    */
private string countryCode;

    /**
    *   活动的排序
    */
private int index;
    /**
    *   活动的内容，简要说明
    */
private string content;

    /**
    *   活动的详细说明
    */
private string detailContent;

    private int winNum;

    /**
    *   活动的奖励列表
    */
private List<RewardInfo> rewardList;

    /**
    *   跳转类型
    */
private int gotoType;
    /**
    *   跳转类型参数
    */
private string gotoTypeArgs;

    /**
    *   活动页面的图片id标识
    */
private string backgroundID;

    /**
    *   奖励是否可以领取
    */
private bool isRewardCanReceive;

    /**
    * 活动已领取奖励，且领取次数已经满
    */
    private bool alreadyReceive ;

    /**
    *活动进度，累计活动/在线奖励活动/累计登陆活动
    */
private int progress;
}
