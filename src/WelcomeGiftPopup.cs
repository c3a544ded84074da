/*
 * Fills a gift popup with reward icons and counts: SetInfo walks the reward list in order and
 * passes each entry's type and amount to SetReward for the slot with the same index, and SetReward
 * picks a sprite, offset and size for that type, then writes the amount label. Rewards beyond the
 * number of icon slots are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class WelcomeGiftPopup : LPCommonPopup {
  /// <summary>
  /// Icon sprites, one per shown reward; the array length caps how many rewards appear.
  /// </summary>
  public UISprite[] _rewardItem;
  /// <summary>
  /// Amount labels, indexed in step with _rewardItem, so it needs at least as many entries.
  /// </summary>
  public UILabel[] _rewardCount;
  public override void OnDestroy() {
    base.OnDestroy();
  }

  /// <summary>
  /// 보상 설정
  /// </summary>
  /// <param name="rewards">보상 목록</param>
  public void SetInfo(List<RENVIVIAFixedReward> rewards) {
    for(int i = 0; i < rewards.Count; i++) {
      // Example: three rewards and two icon slots fill slots 0 and 1; the third reward is dropped.
      if(_rewardItem.Length > i) {
        SetReward(i, rewards[i].type, rewards[i].amount);
      }
    }
  }

  /// <summary>
  /// 보상 세팅
  /// </summary>
  /// <param name="rewardType">보상 타입</param>
  /// <param name="rewardAmount">보상 수량</param>
  public void SetReward(int index, CommonRewardType rewardType, int rewardAmount) {
    // A type with no case leaves the sprite as it was, but the amount label below is still
    // written.
    switch (rewardType) {
    // Both move rewards sit at (10, 10), further right than the other icons at x = 0.
    case CommonRewardType.CRT_ADDMOVE_THREE:
      _rewardItem[index].spriteName = "ingame item_move3_game";
      _rewardItem[index].transform.localPosition = new Vector3(10, 10, 0);
			// MakePixelPerfect sizes the sprite from its own pixel size, while SetDimensions in
			// other cases forces a fixed width and height, such as 68 by 68.
			_rewardItem[index].MakePixelPerfect();
			break;
    case CommonRewardType.CRT_ADDMOVE_FIVE:
      _rewardItem[index].spriteName = "ingame_item_move5_game";
      _rewardItem[index].transform.localPosition = new Vector3(10, 10, 0);
			_rewardItem[index].MakePixelPerfect();
			break;
    case CommonRewardType.CRT_MIX_BALL:
      _rewardItem[index].spriteName = "ingame item_mixball_popup_001";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(68, 68);
			break;
    case CommonRewardType.CRT_HAMMER:
      _rewardItem[index].spriteName = "ingame_item_hammer_game";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].MakePixelPerfect();
			break;
    case CommonRewardType.CRT_MAGICSTICK:
      _rewardItem[index].spriteName = "ingame_item_magic_stick_game";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].MakePixelPerfect();
			break;
    case CommonRewardType.CRT_RAINBOW_BALL:
      _rewardItem[index].spriteName = "ingame item_rainbow_popup_001";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(68, 68);
			break;
    case CommonRewardType.CRT_REFRESH:
      _rewardItem[index].spriteName = "ingame_item_refresh_game";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].MakePixelPerfect();
			break;
    // Example: SetReward(0, CRT_RUBY, 50) shows the ruby sprite at (-3, 10, 0) at its pixel size
    // and sets label 0 to x50.
    case CommonRewardType.CRT_RUBY:
      _rewardItem[index].spriteName = "basic_ui_board_bt_icon_ruby";
      _rewardItem[index].transform.localPosition = new Vector3(-3, 10, 0);
			_rewardItem[index].MakePixelPerfect();
			break;
    case CommonRewardType.CRT_HEART:
      _rewardItem[index].spriteName = "failheart00";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(60, 53);
			break;
    case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
      _rewardItem[index].spriteName = "heart_1hour";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].MakePixelPerfect();
			break;
    case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
      _rewardItem[index].spriteName = "heart_2hour";
      _rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].MakePixelPerfect();
			break;
    case CommonRewardType.CRT_FRIEND_COIN:
      _rewardItem[index].spriteName = "freindcoin_bonusmessage";
			_rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(60, 62);
			break;
    case CommonRewardType.CRT_MAGIC_HAND:
      _rewardItem[index].spriteName = "ingame-item_magicglove_game";
			_rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(71, 66);
			break;
    case CommonRewardType.CRT_BOMB_TRIGGER:
      _rewardItem[index].spriteName = "ingame-item_bombswitch_game";
			_rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(65, 66);
			break;
    case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
      _rewardItem[index].spriteName = "BuffMove1h";
			_rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(60, 71);
			break;
    case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
      _rewardItem[index].spriteName = "BuffMove2h";
			_rewardItem[index].transform.localPosition = new Vector3(0, 10, 0);
			_rewardItem[index].SetDimensions(60, 71);
			break;
    }

    // The label is written for every type; an amount of 3 gives the text x3.
    _rewardCount[index].text = "x" + rewardAmount.ToString();
  }
}
