/*
 * Shows the reward granted after a stage and closes it, with an extra tutorial step in one case.
 * SetInfo picks the description lines by context and game mode, the item sprite by reward type,
 * and the "x" count. It starts the Outside_7 tutorial when the last and clicked level are both 3.
 * Closing requests an asset sync and logs the touch. While the Outside_7 step is active, it waits
 * for pending network calls before closing, then triggers the level result popup's main button.
 */
using System.Collections;
using UnityEngine;

public class LevelClearRewardPopup : LPCommonPopup
{
    public UISprite _rewardItem;
    public UILabel _rewardCount;
    public UILabel _rewardDescUpper;
    public UILabel _rewardDescLower;
    [SerializeField]
    private UILabel _rewardDesc;

    public override void OnDestroy()
    {
        base.OnDestroy();

        _rewardItem = null;
        _rewardCount = null;
        _rewardDescUpper = null;
        _rewardDescLower = null;
    }

    public void SetInfo(CommonRewardType rewardType, uint rewardAmount, bool isLevelClearReward = true)
    {
        // Level-clear rewards get two description lines, event mode and normal mode using
        // different keys. Other rewards get blank lines.
        if (isLevelClearReward)
        {
            if (LPCommon.instance.GetGameMode() == GameMode.Event)
            {
                _rewardDescUpper.text = Localization.Get("lb_level_clear_reward_desc03");
                _rewardDescLower.text = Localization.Get("lb_level_clear_reward_desc04");
            }
            else
            {
                _rewardDescUpper.text = Localization.Get("lb_level_clear_reward_desc01");
                _rewardDescLower.text = Localization.Get("lb_level_clear_reward_desc02");
            }
        }
        else
        {
            _rewardDescUpper.text = string.Empty;
            _rewardDescLower.text = string.Empty;
        }
        if (rewardType == CommonRewardType.CRT_FRIEND_COIN)
        {
            // For friend coins the text is still set but the label is hidden.
            _rewardDesc.gameObject.SetActive(false);
            _rewardDesc.text = Localization.Get("lb_popClear_reward_desc_2");
        }
        else
        {
            _rewardDesc.gameObject.SetActive(true);
            _rewardDesc.text = Localization.Get("lb_popClear_reward_desc_1");
        }
   
        // Reward types without a case keep whatever sprite the popup last showed.
        switch (rewardType)
        {
            case CommonRewardType.CRT_ADDMOVE_THREE:
                _rewardItem.spriteName = "ingame item_move3_game";
                break;
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                _rewardItem.spriteName = "ingame_item_move5_game";
                break;
            case CommonRewardType.CRT_MIX_BALL:
                _rewardItem.spriteName = "ingame item_mixball_popup_001";
                break;
            case CommonRewardType.CRT_HAMMER:
                _rewardItem.spriteName = "ingame_item_hammer_game";
                break;
            case CommonRewardType.CRT_MAGICSTICK:
                _rewardItem.spriteName = "ingame_item_magic_stick_game";
                break;
            case CommonRewardType.CRT_RAINBOW_BALL:
                _rewardItem.spriteName = "ingame item_rainbow_popup_001";
                break;
            case CommonRewardType.CRT_REFRESH:
                _rewardItem.spriteName = "ingame_item_refresh_game";
                break;
            case CommonRewardType.CRT_RUBY:
                _rewardItem.spriteName = "basic_ui_board_bt_icon_ruby";
                break;
            case CommonRewardType.CRT_HEART:
                _rewardItem.spriteName = "failheart00";
                break;
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
                _rewardItem.spriteName = "heart_1hour";
                break;
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
                _rewardItem.spriteName = "heart_2hour";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                _rewardItem.spriteName = "freindcoin_bonusmessage";
                break;
            case CommonRewardType.CRT_MAGIC_HAND:
                _rewardItem.spriteName = "ingame-item_magicglove_game";
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                _rewardItem.spriteName = "ingame-item_bombswitch_game";
                break;
            case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
                _rewardItem.spriteName = "BuffMove1h";
                break;
            case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
                _rewardItem.spriteName = "BuffMove2h";
                break;
        }

        // An amount of 3 shows as "x3".
        _rewardCount.text = "x" + rewardAmount.ToString();

        if (LPCommon.instance.lastLevel == 3 && LPCommon.instance.clickedLevel == 3)
        {
            TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_7);
        }
    }

    public void OnClosePopupButtonClicked()
    {
        LPCommon.instance.RequestAssetSync();
        NewbieDotController.Send("popup", "touch", GetName(), "confirm");
        if (TutorialManager.instance.checkstep(TutorialManager.TutorialStep.Outside_7)) {
            // The coroutine is started by its name string, so renaming CloseByTutorial requires
            // changing this string too.
            StartCoroutine("CloseByTutorial");
        }
        else
        {
            base.OnClosePopupButtonClicked();
        }
    }

    IEnumerator CloseByTutorial()
    {
        // Checks once per frame until no network call is waiting. That way the asset sync
        // requested above can finish before the tutorial moves on.
        while (NetworkController.waitingCount > 0)
        {
            yield return null;
        }
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_7, false);
        // The popup closes before the result popup's main button handler runs.
        base.OnClosePopupButtonClicked();

        PopupManager.instance.GetPopup<LevelResultPopup>().OnLevelMainButtonClicked();
    }
}
