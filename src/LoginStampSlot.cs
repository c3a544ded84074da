/*
 * Renders one day slot of a stamp board in one of two ways. SetStampSlot with a StampReward goes
 * through SetSlotInfo to SetReward, which shows a single reward icon with per-type placement and
 * size. The RENVIVIANewbieStampReward overload goes through setNewSevenInfo to SetNewSevenReward,
 * which fills either oneObj or the objs children from a reward list. In both paths STAMP_TYPE
 * decides stamp visibility and the bonus effect. SetCanGet separately toggles the claimable image
 * and the breathing animator.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginStampSlot : MonoBehaviour
{
	public UISprite _bg;

	/// <summary>
	/// Indexed by reward position in SetNewSevenReward, so it needs at least one entry per reward.
	/// Each entry needs a UISprite and a child named "count" holding a UILabel.
	/// </summary>
	public List<GameObject> objs;

	/// <summary>
	/// Used only when exactly one reward is given. If it is unassigned, a single-reward list leaves
	/// the slot's reward display untouched.
	/// </summary>
	public GameObject oneObj;

	[SerializeField]
	private GameObject[] _dayContainer;

	[SerializeField]
	private UISprite _stamp;

	public GameObject _bonusEff;

	public GameObject _canGetImage;

	public UISprite _rewardItem;

	public UILabel _rewardCount;

	public UILabel _stampLabel;

	[SerializeField]
	private GameObject _breathAni;

	public LoginStampSlot()
	{
		objs = new List<GameObject>();
	}

	private void OnDestroy()
	{
		_bg = null;
		objs = null;
		_stamp = null;
		oneObj = null;
		_bonusEff = null;
	}

	/// <summary>
	/// Both visuals switch together. _breathAni must carry an Animator component.
	/// </summary>
	public void SetCanGet(bool isCanGet)
	{
		_canGetImage.SetActive(isCanGet);
		_breathAni.GetComponent<Animator>().enabled = isCanGet;
	}

	public void SetStampSlot(StampReward info, STAMP_TYPE stampType)
	{
		SetSlotInfo(info.isReceived, stampType, info.reward.rewardType, info.reward.rewardAmount);
	}

	public void SetStampSlot(RENVIVIANewbieStampReward info, STAMP_TYPE stampType)
	{
		// The claim image is hidden here. A later SetCanGet call can show it again.
		_canGetImage.SetActive(value: false);
		setNewSevenInfo(info.isRewarded, stampType, info.packsDatalst, info.day);
	}

	/// <summary>
	/// First resets to a base state: animator off, first day container shown, stamp and bonus
	/// effect hidden. The stamp type then overrides parts of it. FUTURE keeps the base state.
	/// </summary>
	private void setNewSevenInfo(bool isReceived, STAMP_TYPE stampType, List<Reward> list, int dayNum)
	{
		_breathAni.GetComponent<Animator>().enabled = false;
		_dayContainer[0].SetActive(value: true);
		_stamp.gameObject.SetActive(value: false);
		// Unity's object-to-bool check skips an unassigned or destroyed effect object.
		if (_bonusEff)
		{
			_bonusEff.SetActive(value: false);
		}
		if (stampType == STAMP_TYPE.PAST)
		{
			_stamp.gameObject.SetActive(value: true);
			// A received past day switches to the second container with the first label text. An
			// unreceived one keeps the first container with the second label text.
			if (isReceived)
			{
				_stampLabel.text = "已领";
				_dayContainer[0].SetActive(value: false);
				_dayContainer[1].SetActive(value: true);
				_breathAni.GetComponent<Animator>().enabled = false;
			}
			else
			{
				_stampLabel.text = "未领取";
				_dayContainer[0].SetActive(value: true);
				_dayContainer[1].SetActive(value: false);
			}
		}
		else if (stampType == STAMP_TYPE.TODAY)
		{
			// Today uses the second container plus the stamp and bonus effect, but leaves the
			// stamp label as it was.
			_dayContainer[0].SetActive(value: false);
			_dayContainer[1].SetActive(value: true);
			_stamp.gameObject.SetActive(value: true);
			if (_bonusEff)
			{
				_bonusEff.SetActive(value: true);
			}
		}
		SetNewSevenReward(list);
	}

	public void SetNewSevenReward(List<Reward> lst)
	{
		// A single reward takes its sprite from the local GetSpriteName. A list uses
		// ItemUtils.GetSpriteNameByRewardType. Entries of objs beyond the list length are not
		// changed here.
		if (lst.Count == 1)
		{
			if (oneObj == null)
			{
				return;
			}
			oneObj.SetActive(value: true);
			oneObj.GetComponent<UISprite>().spriteName = GetSpriteName(lst[0].rewardType);
			// Concatenating with the empty string writes the bare number, e.g. 5 gives "5", with
			// no "x" prefix as SetReward uses.
			oneObj.transform.Find("count").GetComponent<UILabel>().text = string.Empty + lst[0].rewardAmount;
		}
		else
		{
			for (int i = 0; i < lst.Count; i++)
			{
				objs[i].SetActive(value: true);
				objs[i].GetComponent<UISprite>().spriteName = ItemUtils.GetSpriteNameByRewardType(lst[i].rewardType);
				objs[i].transform.Find("count").GetComponent<UILabel>().text = string.Empty + lst[i].rewardAmount;
			}
		}
	}

	/// <summary>
	/// Follows the same state rules as setNewSevenInfo but shows status through the stamp sprite
	/// instead of day containers. For FUTURE the stamp stays hidden.
	/// </summary>
	private void SetSlotInfo(bool isReceived, STAMP_TYPE stampType, CommonRewardType rewardType, uint rewardAmount)
	{
		_stamp.gameObject.SetActive(value: false);
		if (_bonusEff)
		{
			_bonusEff.SetActive(value: false);
		}
		if (stampType == STAMP_TYPE.PAST)
		{
			_stamp.gameObject.SetActive(value: true);
			if (isReceived)
			{
				_stamp.spriteName = "image_receive";
			}
			else
			{
				_stamp.spriteName = "image_not_receive";
			}
		}
		else if (stampType == STAMP_TYPE.TODAY)
		{
			_stamp.gameObject.SetActive(value: true);
			if (_bonusEff)
			{
				_bonusEff.SetActive(value: true);
			}
		}
		SetReward(rewardType, rewardAmount);
	}

	/// <summary>
	/// Returns an empty string for any reward type not listed.
	/// </summary>
	private string GetSpriteName(CommonRewardType rewardType)
	{
		string result = string.Empty;
		switch (rewardType)
		{
		case CommonRewardType.CRT_ADDMOVE_THREE:
			result = "ingame item_move3_game";
			break;
		case CommonRewardType.CRT_ADDMOVE_FIVE:
			result = "ingame_item_move5_game";
			break;
		case CommonRewardType.CRT_MIX_BALL:
			result = "ingame item_mixball_popup_001";
			break;
		case CommonRewardType.CRT_HAMMER:
			result = "ingame_item_hammer_game";
			break;
		case CommonRewardType.CRT_MAGICSTICK:
			result = "ingame_item_magic_stick_game";
			break;
		case CommonRewardType.CRT_RAINBOW_BALL:
			result = "ingame item_rainbow_popup_001";
			break;
		case CommonRewardType.CRT_REFRESH:
			result = "ingame_item_refresh_game";
			break;
		case CommonRewardType.CRT_RUBY:
			result = "basic_ui_board_bt_icon_ruby";
			break;
		case CommonRewardType.CRT_HEART:
			result = "failheart00";
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
			result = "heart_1hour";
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
			result = "heart_2hour";
			break;
		case CommonRewardType.CRT_FRIEND_COIN:
			result = "freindcoin_bonusmessage";
			break;
		case CommonRewardType.CRT_MAGIC_HAND:
			result = "ingame-item_magicglove_game";
			break;
		case CommonRewardType.CRT_BOMB_TRIGGER:
			result = "ingame-item_bombswitch_game";
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
			result = "BuffMove1h";
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
			result = "BuffMove2h";
			break;
		}
		return result;
	}

	/// <summary>
	/// Each listed type sets a sprite and a position, then sizes it with either MakePixelPerfect
	/// (native sprite size) or fixed square dimensions. An unlisted type leaves the previous
	/// sprite, position and size, but the count text is still updated.
	/// </summary>
	public void SetReward(CommonRewardType rewardType, uint rewardAmount)
	{
		switch (rewardType)
		{
		case CommonRewardType.CRT_ADDMOVE_THREE:
			_rewardItem.spriteName = "ingame item_move3_game";
			_rewardItem.transform.localPosition = new Vector3(10f, 0f, 0f);
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_ADDMOVE_FIVE:
			_rewardItem.spriteName = "ingame_item_move5_game";
			_rewardItem.transform.localPosition = new Vector3(10f, 0f, 0f);
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_MIX_BALL:
			_rewardItem.spriteName = "ingame item_mixball_popup_001";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(68, 68);
			break;
		case CommonRewardType.CRT_HAMMER:
			_rewardItem.spriteName = "ingame_item_hammer_game";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_MAGICSTICK:
			_rewardItem.spriteName = "ingame_item_magic_stick_game";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_RAINBOW_BALL:
			_rewardItem.spriteName = "ingame item_rainbow_popup_001";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(68, 68);
			break;
		case CommonRewardType.CRT_REFRESH:
			_rewardItem.spriteName = "ingame_item_refresh_game";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_RUBY:
			_rewardItem.spriteName = "basic_ui_board_bt_icon_ruby";
			_rewardItem.transform.localPosition = new Vector3(-3f, -4f, 0f);
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_HEART:
			_rewardItem.spriteName = "failheart00";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(60, 60);
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
			_rewardItem.spriteName = "heart_1hour";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
			_rewardItem.spriteName = "heart_2hour";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.MakePixelPerfect();
			break;
		case CommonRewardType.CRT_FRIEND_COIN:
			_rewardItem.spriteName = "freindcoin_bonusmessage";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(60, 60);
			break;
		case CommonRewardType.CRT_MAGIC_HAND:
			_rewardItem.spriteName = "ingame-item_magicglove_game";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(71, 71);
			break;
		case CommonRewardType.CRT_BOMB_TRIGGER:
			_rewardItem.spriteName = "ingame-item_bombswitch_game";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(66, 66);
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
			_rewardItem.spriteName = "BuffMove1h";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(71, 71);
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
			_rewardItem.spriteName = "BuffMove2h";
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(71, 71);
			break;
		}
		// The amount is prefixed with "x", e.g. 3 gives "x3".
		_rewardCount.text = "x" + rewardAmount;
	}
}
