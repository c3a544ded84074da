/// <summary>
/// 幸运转盘素材领取项
/// </summary>
public class TurnTableMaterialReward
{

    /// <summary>
    /// 每日素材领取项配置
    /// </summary>
    private TurnTableMaterialRewardBean turnTableMaterialRewardBean;

    /// <summary>
    /// 今日剩余数量
    /// </summary>
    private int remainAmount;

    /// <summary>
    /// 状态（0：不可领取，1：可领取）
    /// </summary>
    private int status;

    /// <summary>
    /// Returns null until setTurnTableMaterialRewardBean has been called, because no constructor
    /// fills this field.
    /// </summary>
    public TurnTableMaterialRewardBean getTurnTableMaterialRewardBean()
    {
        return turnTableMaterialRewardBean;
    }

    public int getRemainAmount()
    {
        return remainAmount;
    }

    /// <summary>
    /// Stored as given; it is not derived here from the bean's limit and consumedAmount.
    /// </summary>
    public void setRemainAmount(int remainAmount)
    {
        this.remainAmount = remainAmount;
    }

    /// <summary>
    /// Holds a reference to the bean, not a copy, so later changes to that bean show through this
    /// object.
    /// </summary>
    public void setTurnTableMaterialRewardBean(TurnTableMaterialRewardBean turnTableMaterialRewardBean)
    {
        this.turnTableMaterialRewardBean = turnTableMaterialRewardBean;
    }

    public int getStatus()
    {
        return status;
    }

    /// <summary>
    /// Status starts at 0, which the field comment defines as not claimable. Values other than 0
    /// and 1 are not rejected.
    /// </summary>
    public void setStatus(int status)
    {
        this.status = status;
    }
}

/// <summary>
/// 幸运转盘素材领取项（config_activity_turn_table_material_reward）
/// </summary>
public class TurnTableMaterialRewardBean
{

    /// <summary>
    /// 素材领取ID
    /// </summary>
    private int acceptRewardId;

    /// <summary>
    /// 领取消耗标识（1：幸运币；2：钻石；编号3：定义为时光币）
    /// </summary>
    private int type;

    /// <summary>
    /// 领取消耗数量
    /// </summary>
    private int amount;

    /// <summary>
    /// 领取消耗折扣（单位为%，如15表示15%，0表示免费）
    /// </summary>
    private int discount;

    /// <summary>
    /// 编号
    /// </summary>
    private int id;

    /// <summary>
    /// 名称
    /// </summary>
    private string name;

    /// <summary>
    /// 每日已领取次数
    /// </summary>
    private int consumedAmount;

    /// <summary>
    /// 每日领取上限
    /// </summary>
    private int limit;

    public int getAcceptRewardId()
    {
        return acceptRewardId;
    }

    public void setAcceptRewardId(int acceptRewardId)
    {
        this.acceptRewardId = acceptRewardId;
    }

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public int getType()
    {
        return type;
    }

    /// <summary>
    /// The cost type codes 1 to 3 come from the field comment; no check enforces them.
    /// </summary>
    public void setType(int type)
    {
        this.type = type;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public int getAmount()
    {
        return amount;
    }

    /// <summary>
    /// This is the base cost before any discount; this class does no arithmetic with discount.
    /// </summary>
    public void setAmount(int amount)
    {
        this.amount = amount;
    }

    public int getConsumedAmount()
    {
        return consumedAmount;
    }

    /// <summary>
    /// Not compared with limit here; both are plain stored ints.
    /// </summary>
    public void setConsumedAmount(int consumedAmount)
    {
        this.consumedAmount = consumedAmount;
    }

    public int getLimit()
    {
        return limit;
    }

    public void setLimit(int limit)
    {
        this.limit = limit;
    }

    public int getDiscount()
    {
        return discount;
    }

    /// <summary>
    /// Stored as an integer percent, for example 15 for 15%. This class never applies it to amount.
    /// </summary>
    public void setDiscount(int discount)
    {
        this.discount = discount;
    }
}
