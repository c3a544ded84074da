/// <summary>
/// 转盘项(config_turn_table_item_)
/// </summary>
public class TurnTableItemBean
{

    /// <summary>
    /// 转盘ID(对应extra表ID)
    /// </summary>
    private int turnTableId;

    /// <summary>
    /// 位置（对应顺时针转盘位置）
    /// </summary>
    private int position;

    /// <summary>
    /// 奖励项ID
    /// </summary>
    private int rewardId;

    /// <summary>
    /// 奖励道具名称
    /// </summary>
    private string rewardName;

    /// <summary>
    /// 奖励类型（1：出幸运币；2：出礼券；3：出素材）
    /// </summary>
    private int rewardType;

    /// <summary>
    /// 转盘项类型（1：幸运转盘抽奖；2：素材领取抽奖；3：任务抽奖）
    /// </summary>
    private int type;

    /// <summary>
    /// 奖励道具数量
    /// </summary>
    private int rewardAmount;

    /// <summary>
    /// 权重
    /// </summary>
    private double weight;

    /// <summary>
    /// Leaves every field at its default: 0 for the int fields, 0.0 for weight and null for
    /// rewardName.
    /// </summary>
    public TurnTableItemBean()
    {

    }

    public int getTurnTableId()
    {
        return turnTableId;
    }

    public void setTurnTableId(int turnTableId)
    {
        this.turnTableId = turnTableId;
    }

    public int getPosition()
    {
        return position;
    }

    /// <summary>
    /// No range or uniqueness check is made on the position.
    /// </summary>
    public void setPosition(int position)
    {
        this.position = position;
    }

    public int getRewardId()
    {
        return rewardId;
    }

    public void setRewardId(int rewardId)
    {
        this.rewardId = rewardId;
    }

    public string getRewardName()
    {
        return rewardName;
    }

    public void setRewardName(string rewardName)
    {
        this.rewardName = rewardName;
    }

    public int getType()
    {
        return type;
    }

    /// <summary>
    /// Accepts any int, not only the item types 1 to 3 listed in the field comment.
    /// </summary>
    public void setType(int type)
    {
        this.type = type;
    }

    public int getRewardType()
    {
        return rewardType;
    }

    /// <summary>
    /// Likewise not checked against the reward types 1 to 3 in the field comment.
    /// </summary>
    public void setRewardType(int rewardType)
    {
        this.rewardType = rewardType;
    }

    public int getRewardAmount()
    {
        return rewardAmount;
    }

    /// <summary>
    /// The amount is stored separately from rewardType, and this class does not relate the two.
    /// </summary>
    public void setRewardAmount(int rewardAmount)
    {
        this.rewardAmount = rewardAmount;
    }

    public double getWeight()
    {
        return weight;
    }

    /// <summary>
    /// Stored as a double; negative, zero and NaN values are accepted unchanged.
    /// </summary>
    public void setWeight(double weight)
    {
        this.weight = weight;
    }
}
