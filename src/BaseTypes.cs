/*
 * Static lookups that turn medal levels, local log types and reward types into Chinese display
 * labels, and map in-game item types onto reward types. Each method is a switch with a fallback
 * return, so an unmatched input yields a default label or CommonRewardType.NONE rather than an
 * exception.
 */
using UnityEngine;
using static Stage;


public class BaseTypes
{
    // 勋章转描述
    public static string medalToDesc(int medal)
    {
        // Medal levels 0 to 3 each have a label; any other value, such as -1 or 4, falls through
        // to the same label as 0.
        switch (medal)
        {
            case 0: return "无";
            case 1: return "铜";
            case 2: return "银";
            case 3: return "金";
        }
        return "无";
    }

    // 日志转描述
    public static string LogTypeToDesc(LocalLogType type)
    {
        // Only the six listed log types have labels; any other LocalLogType value reaches the
        // generic unknown-operation label below.
        switch (type)
        {
            case LocalLogType.Coin:
                return "金币变化";
            case LocalLogType.Heart:
                return "爱心变化";
            case LocalLogType.Item:
                return "道具变化";
            case LocalLogType.Level:
                return "等级变化";
            case LocalLogType.Login:
                return "离线登录";
            case LocalLogType.StageOpen:
                return "章节解锁";
        }
        return "未知操作";
    }

    public static string RewardTypeToDesc(CommonRewardType type)
    {
        // Most labels are padded with trailing spaces to a width of four characters; the map key
        // label is not, so its length differs from the rest.
        switch (type)
        {
            case CommonRewardType.CRT_HEART:
                return "爱心    ";
            case CommonRewardType.CRT_RUBY:
                return "宝石    ";
            case CommonRewardType.CRT_FRIEND_COIN:
                return "金币    ";
            case CommonRewardType.CRT_ADDMOVE_THREE:
                return "加三步  ";
            case CommonRewardType.CRT_RAINBOW_BALL:
                return "彩虹球  ";
            case CommonRewardType.CRT_MIX_BALL:
                return "混合球  ";
            case CommonRewardType.CRT_HAMMER:
                return "空气锤  ";
            case CommonRewardType.CRT_MAGICSTICK:
                return "魔法棒  ";
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                return "加五步  ";
            case CommonRewardType.CRT_REFRESH:
                return "大风吹  ";
            case CommonRewardType.CRT_MAGIC_HAND:
                return "魔法手套";
            case CommonRewardType.CRT_BOMB_TRIGGER:
                return "炸弹开关";
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
                return "爱心1H  ";
            case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
                return "加三步1H";
            case CommonRewardType.CRT_MAP_KEY:
                return "钥匙";
        }
        return "未知奖励";
    }

    public static CommonRewardType InGameItemTypeToRewardType(Stage.ItemTypeInGame type)
    {
        // Only six in-game items have reward equivalents; PlusTurn maps to the five-move reward,
        // not the three-move one, and any other item type returns CommonRewardType.NONE.
        switch (type)
        {
            case ItemTypeInGame.BombTrigger:
                return CommonRewardType.CRT_BOMB_TRIGGER;
            case ItemTypeInGame.Hammer:
                return CommonRewardType.CRT_HAMMER;
            case ItemTypeInGame.MagicSwap:
                return CommonRewardType.CRT_MAGIC_HAND;
            case ItemTypeInGame.MagicWand:
                return CommonRewardType.CRT_MAGICSTICK;
            case ItemTypeInGame.PlusTurn:
                return CommonRewardType.CRT_ADDMOVE_FIVE;
            case ItemTypeInGame.Refresh:
                return CommonRewardType.CRT_REFRESH;
        }
        return CommonRewardType.NONE;
    }
}
