/*
 * Nested Stage enums whose NONE or None member is -1 and whose next member is 0, so MAX equals the
 * seven turn-end states.
 */
using UnityEngine;

public partial class Stage
{
    public enum TurnEndState
    {
        NONE = -1,
        CHECK_BUJANG, CHECK_END_ACTION, CHECK_CONVEYOR, CHECK_FREEZE_SNOWFLAKE, CHECK_MULTIPLY_SNOWFLAKE, CHECK_FIREFLY, CHECK_BOMB_ACTION,
        MAX
    }

    public enum ItemTypeInGame
    {
        None = -1,
        Refresh, PlusTurn,
        Hammer, MagicWand, MagicSwap, BombTrigger
    }
}
