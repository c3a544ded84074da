/*
 * List item with an icon sprite and amount label for one reward entry.
 */
using UnityEngine;
public class everyDayWeekRewardGiftInfo : LPUIListItem
{
    [SerializeField]
    private UISprite _icon;

    [SerializeField]
    private UILabel _amount;

    public void SetInfo(int RewardType, int Amount)
    {

    }
}
