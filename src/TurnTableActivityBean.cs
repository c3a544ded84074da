/// <summary>
/// 幸运转盘活动配置（系统配置表config_activity_turn_table）
/// </summary>
public class TurnTableActivityBean
{

    /// <summary>
    /// 活动期数
    /// </summary>
    private int period;

    /// <summary>
    /// 每天免费次数
    /// </summary>
    private int freeLotteryCount;

    /// <summary>
    /// 每天配置抽奖次数
    /// </summary>
    private int lotteryCount;

    /// <summary>
    /// 消耗类型（1:幸运币；2：礼券）
    /// </summary>
    private int consumeType;

    /// <summary>
    /// 单次消耗数量
    /// </summary>
    private int consumeAmountOnce;

    /// <summary>
    /// 素材每日领取上限
    /// </summary>
    private int dailyMaterialRewardLimit;

    /// <summary>
    /// 周期结束日期（yyyy-MM-dd）
    /// </summary>
    private string endDate;

    /// <summary>
    /// 活动开始日期（yyyy-MM-dd）
    /// </summary>
    private string startDate;

    /// <summary>
    /// 转盘ID
    /// </summary>
    private int turnTableId;

    /// <summary>
    /// 素材领取ID
    /// </summary>
    private int acceptRewardId;

    /// <summary>
    /// 素材领取开始时间
    /// </summary>
    private string acceptRewardStartTime;

    /// <summary>
    /// 素材领取结束时间
    /// </summary>
    private string acceptRewardEndTime;

    /// <summary>
    /// These defaults apply before any setter runs: consume type 1 and the shared daily material
    /// limit. The other int fields start at 0 and the date strings at null.
    /// </summary>
    public TurnTableActivityBean()
    {
        // The consumeType field comment defines type 1 as lucky coins, so a bean whose type is
        // never set reports lucky coins.
        consumeType = 1;
        // The int value is copied at construction, so existing beans keep it even if the source
        // value changes later.
        dailyMaterialRewardLimit = TurnTableConstants.DAILY_MATERIAL_REWARD_LIMIT;
    }

    public int getPeriod()
    {
        return period;
    }

    public void setPeriod(int period)
    {
        this.period = period;
    }

    public int getFreeLotteryCount()
    {
        return freeLotteryCount;
    }

    public void setFreeLotteryCount(int freeLotteryCount)
    {
        this.freeLotteryCount = freeLotteryCount;
    }

    public int getLotteryCount()
    {
        return lotteryCount;
    }

    /// <summary>
    /// No check ties this value to freeLotteryCount, and any int, including a negative one, is
    /// stored.
    /// </summary>
    public void setLotteryCount(int lotteryCount)
    {
        this.lotteryCount = lotteryCount;
    }

    public int getConsumeType()
    {
        return consumeType;
    }

    /// <summary>
    /// Accepts any int, not only the 1 and 2 listed in the field comment.
    /// </summary>
    public void setConsumeType(int consumeType)
    {
        this.consumeType = consumeType;
    }

    public int getConsumeAmountOnce()
    {
        return consumeAmountOnce;
    }

    public void setConsumeAmountOnce(int consumeAmountOnce)
    {
        this.consumeAmountOnce = consumeAmountOnce;
    }

    public int getDailyMaterialRewardLimit()
    {
        return dailyMaterialRewardLimit;
    }

    /// <summary>
    /// Overrides the default that the constructor takes from TurnTableConstants.
    /// </summary>
    public void setDailyMaterialRewardLimit(int dailyMaterialRewardLimit)
    {
        this.dailyMaterialRewardLimit = dailyMaterialRewardLimit;
    }

    public int getTurnTableId()
    {
        return turnTableId;
    }

    public void setTurnTableId(int turnTableId)
    {
        this.turnTableId = turnTableId;
    }

    public int getAcceptRewardId()
    {
        return acceptRewardId;
    }

    public void setAcceptRewardId(int acceptRewardId)
    {
        this.acceptRewardId = acceptRewardId;
    }


    public string getStartDate()
    {
        return startDate;
    }

    /// <summary>
    /// Stored as given: the yyyy-MM-dd format is not parsed or checked here, and null is accepted.
    /// </summary>
    public void setStartDate(string startDate)
    {
        this.startDate = startDate;
    }

    public string getEndDate()
    {
        return endDate;
    }

    /// <summary>
    /// As with setStartDate, nothing parses the text or checks that the end date falls after the
    /// start date.
    /// </summary>
    public void setEndDate(string endDate)
    {
        this.endDate = endDate;
    }

    public string getAcceptRewardStartTime()
    {
        return acceptRewardStartTime;
    }

    /// <summary>
    /// Kept as raw text; this class neither states nor checks its format.
    /// </summary>
    public void setAcceptRewardStartTime(string acceptRewardStartTime)
    {
        this.acceptRewardStartTime = acceptRewardStartTime;
    }

    public string getAcceptRewardEndTime()
    {
        return acceptRewardEndTime;
    }

    /// <summary>
    /// No comparison with acceptRewardStartTime is made when storing.
    /// </summary>
    public void setAcceptRewardEndTime(string acceptRewardEndTime)
    {
        this.acceptRewardEndTime = acceptRewardEndTime;
    }
}
