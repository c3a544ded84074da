/// <summary>
/// Numeric codes for turn-table costs, reward types, reward ways and a task ID; only the daily
/// material limit is a mutable static rather than const.
/// </summary>
public class TurnTableConstants
{
    public const int LOTTERY_CONSUMED_TYPE_SCORE = 1;

    public const int TASK_REWARD_TYPE_SCORE = 1;

    public const int ITEM_REWARD_TYPE_MATERIAL = 1;
    public const int ITEM_REWARD_TYPE_PROPERTY = 2;

    public static int DAILY_MATERIAL_REWARD_LIMIT = 3;

    public const int GET_MATERIAL_REWARD_WAY_LOTTERY = 1;
    public const int GET_MATERIAL_REWARD_WAY_EXCHANGE = 2;

    public const int SHARE_TURN_TABLE_TASK_ID = 1;
}
