/*
 * Fills a list entry with one reward's icon, count and optional name. SetInfo keeps the reward for
 * SetSpecial, then takes one of two paths: the VIP path sets sprite and alpha only, while the
 * plain path sets the sprite and, with autoFit, lets GetInfo adjust the icon's position and size
 * for its type. Amounts are cast to int and shown with an x prefix, so an amount of 5 reads x5.
 */
using LitJson;
using System.Runtime.CompilerServices;
using UnityEngine;
using RENVIVIA;

public class RewardItem : LPUIListItem
{
	public UISprite imageIcon;

	public UILabel labelCount;

	public UILabel addedCount;

	public UILabel _itemName;

	/// <summary>
	/// Last reward passed to SetInfo; SetSpecial reads it and hides the extra count while it is
	/// null.
	/// </summary>
	private Reward _current;

	public void SetInfo(Reward value, bool isVip = false, bool autoFit = true, float itemAlpha = 1f)
	{
		this._current = value;
		if (isVip)
		{
			this.SetVIPCommon(value.rewardType, (int)value.rewardAmount, autoFit, itemAlpha);
		}
		else
		{
			this.SetCommon(value.rewardType, (int)value.rewardAmount, autoFit);
		}
		// The name label may be unassigned on this item, in which case the localized name is
		// skipped.
		if (this._itemName != null)
		{
			this._itemName.text = Localization.Get(ItemUtils.GetItemName(value.rewardType));
		}
	}

	public void SetSpecial(params object[] _params)
	{
		// Only ruby rewards with this exact first parameter show the extra count. Any other case
		// hides it. _params[0], when given, must be a string or null, otherwise the cast throws.
		if (this._current != null && this._current.rewardType == CommonRewardType.CRT_RUBY && _params != null && _params.Length > 0 && (string)_params[0] == "ShouChong_ChongZhi")
		{
			// The extra count label may also be unassigned; both branches leave it alone when it
			// is null.
			if (this.addedCount != null)
			{
				this.addedCount.gameObject.SetActive(true);
				this.addedCount.text = "+60";
			}
		}
		else if (this.addedCount != null)
		{
			this.addedCount.gameObject.SetActive(false);
		}
	}

	private void SetVIPCommon(CommonRewardType rewardType, int count, bool autoFit, float itemAlpha)
	{
		this.imageIcon.spriteName = ItemUtils.GetSpriteNameByRewardType(rewardType);
		// Alpha is set only on the VIP path, and the transform is not touched here, so any layout
		// GetInfo applied earlier stays.
		this.imageIcon.alpha = itemAlpha;
		this.labelCount.text = "x" + count;
	}

	private void SetCommon(CommonRewardType rewardType, int count, bool autoFit)
	{
		this.imageIcon.spriteName = ItemUtils.GetSpriteNameByRewardType(rewardType);
		if (autoFit)
		{
			RewardItem.GetInfo(rewardType, this.imageIcon);
		}
		this.labelCount.text = string.Format("{0}{1}", "x", count);
	}

	/// <summary>
	/// Each listed type gets a fixed local position, and some also a fixed size: CRT_MIX_BALL is
	/// centred at 68 by 68, while CRT_ADDMOVE_THREE moves 8 units right and keeps its current size.
	/// Types not listed leave position and size as they were.
	/// </summary>
	public static void GetInfo(CommonRewardType rewardType, UISprite _rewardItem)
	{
		switch (rewardType)
		{
		case CommonRewardType.CRT_ADDMOVE_THREE:
			_rewardItem.transform.localPosition = new Vector3(8f, 0f, 0f);
			break;
		case CommonRewardType.CRT_ADDMOVE_FIVE:
			_rewardItem.transform.localPosition = new Vector3(8f, 0f, 0f);
			break;
		case CommonRewardType.CRT_MIX_BALL:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(68, 68);
			break;
		case CommonRewardType.CRT_HAMMER:
			_rewardItem.transform.localPosition = Vector3.zero;
			break;
		case CommonRewardType.CRT_MAGICSTICK:
			_rewardItem.transform.localPosition = new Vector3(0f, 6f, 0f);
			break;
		case CommonRewardType.CRT_RAINBOW_BALL:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(68, 68);
			break;
		case CommonRewardType.CRT_REFRESH:
			_rewardItem.transform.localPosition = Vector3.zero;
			break;
		case CommonRewardType.CRT_RUBY:
			_rewardItem.transform.localPosition = new Vector3(0f, 0f, 0f);
			break;
		case CommonRewardType.CRT_HEART:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(60, 53);
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
			_rewardItem.transform.localPosition = Vector3.zero;
			break;
		case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
			_rewardItem.transform.localPosition = Vector3.zero;
			break;
		case CommonRewardType.CRT_FRIEND_COIN:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(62, 66);
			break;
		case CommonRewardType.CRT_MAGIC_HAND:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(71, 66);
			break;
		case CommonRewardType.CRT_BOMB_TRIGGER:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(65, 66);
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(60, 71);
			break;
		case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
			_rewardItem.transform.localPosition = Vector3.zero;
			_rewardItem.SetDimensions(60, 71);
			break;
		}
	}
}
