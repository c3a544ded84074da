/*
 * Maps each reward type to display data: a localized name, a localized description and a sprite
 * name, and can apply that sprite to an NGUI UISprite. Every method first reads its own static
 * XLua.DelegateBridge field, and when that field is set the call is handed to the bridge and the
 * C# body is skipped. GetItemName and GetSpriteNameByRewardType switch over the same seventeen
 * reward types, and any other type yields an empty string. The sized SetRewardTypeSprite overload
 * sets the sprite through the plain overload, then resizes it.
 */
using UnityEngine;

public class ItemUtils
{
	/// <summary>
	/// When set, the constructor passes the new instance to this bridge; the constructor has no
	/// other body to skip.
	/// </summary>
	private static XLua.DelegateBridge _c__Hotfix0_ctor;

	public ItemUtils () 
	{
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null) {
			fd.__Gen_Delegate_Imp7 (this);
		}
	}

	private static XLua.DelegateBridge __Hotfix0_GetItemName;

	public static string GetItemName(CommonRewardType type)
	{
		XLua.DelegateBridge fd = __Hotfix0_GetItemName;
		if (fd != null) {
			return fd.__Gen_Delegate_Imp206 (type);
		}

		// Starts empty so that a type missing from the switch leaves it empty and reaches the
		// check below unchanged.
		string name = string.Empty;

		switch (type)
		{
			case CommonRewardType.CRT_ADDMOVE_THREE:
				name = "lobby_item_add_move";
				break;
			case CommonRewardType.CRT_ADDMOVE_FIVE:
				name = "lobby_item_add5_string";
				break;
			case CommonRewardType.CRT_MIX_BALL:
				name = "lobby_item_mix_ball";
				break;
			case CommonRewardType.CRT_HAMMER:
				name = "lobby_item_hammer_string";
				break;
			case CommonRewardType.CRT_MAGICSTICK:
				name = "lobby_item_magicwand_string";
				break;
			case CommonRewardType.CRT_RAINBOW_BALL:
				name = "lobby_item_rainbow_ball";
				break;
			case CommonRewardType.CRT_REFRESH: 
				name = "lobby_item_refresh_string";
				break;
			case CommonRewardType.CRT_RUBY:
				name = "cm_ruby";
				break;
			case CommonRewardType.CRT_HEART:
				name = "cm_heart";
				break;
			case CommonRewardType.CRT_FRIEND_COIN:
				name = "cm_friendcoin";
				break;
			case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
				name = "cm_timebase_heart_1hour";
				break;
			case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
				name = "cm_timebase_heart_2hour";
				break;
			case CommonRewardType.CRT_MAGIC_HAND:
				name = "lobby_item_magicglove_string";
				break;
			case CommonRewardType.CRT_BOMB_TRIGGER:
				name = "lobby_item_bombtrigger_string";
				break;
			case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
				name = "lobby_item_move_buff_free_1h_string";
				break;
			case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
				name = "lobby_item_move_buff_free_2h_string";
				break;
			case CommonRewardType.CRT_MAP_KEY:
				name = "lobby_item_mapkey_string";
				break;
		}

		// Only a matched key goes to Localization.Get; an unmatched type returns the empty string
		// itself. For example, CRT_RUBY selects "cm_ruby", and the localized text for that key is
		// returned.
		if (name != string.Empty)
		{
			return Localization.Get(name);
		}

		return name;
	}
	
	private static XLua.DelegateBridge __Hotfix0_GetItemDesc;

	public static string GetItemDesc(CommonRewardType retype)
	{
		XLua.DelegateBridge fd = __Hotfix0_GetItemDesc;
		if (fd != null) {
			return fd.__Gen_Delegate_Imp206 (retype);
		}

		// The key is built from the enum's integer value, so every type gets a lookup, including
		// types GetItemName does not handle. If a type's value were 7, the key would be
		// "lb_Inventoryitem_des_7".
		string desc =  Localization.Get("lb_Inventoryitem_des_" + (int)retype);

		return desc;
	}

	private static XLua.DelegateBridge __Hotfix0_GetSpriteNameByRewardType;

	public static string GetSpriteNameByRewardType(CommonRewardType reward)
	{
		XLua.DelegateBridge fd = __Hotfix0_GetSpriteNameByRewardType;
		if (fd != null) {
			return fd.__Gen_Delegate_Imp206 (reward);
		}

		// Stays empty for reward types not listed, so a caller that assigns the result to a sprite
		// clears its sprite name.
		string spritename = string.Empty;
		switch (reward)
		{
			case CommonRewardType.CRT_ADDMOVE_THREE:
				spritename = "move3";
				break;
			case CommonRewardType.CRT_ADDMOVE_FIVE:
				spritename = "move5";
				break;
			case CommonRewardType.CRT_MIX_BALL:
				spritename = "mixball";
				break;
			case CommonRewardType.CRT_HAMMER:
				spritename = "hammer";
				break;
			case CommonRewardType.CRT_MAGICSTICK:
				spritename = "magicstick";
				break;
			case CommonRewardType.CRT_RAINBOW_BALL:
				spritename = "rainbow";
				break;
			case CommonRewardType.CRT_REFRESH:
				spritename = "refresh";
				break;
			case CommonRewardType.CRT_RUBY:
				spritename = "ruby";
				break;
			case CommonRewardType.CRT_HEART:
				spritename = "heart";
				break;
			case CommonRewardType.CRT_FRIEND_COIN:
				spritename = "coin";
				break;
			case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
				spritename = "heart1h";
				break;
			case CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR:
				spritename = "heart2h";
				break;
			case CommonRewardType.CRT_MAGIC_HAND:
				spritename = "magicglove";
				break;
			case CommonRewardType.CRT_BOMB_TRIGGER:
				spritename = "bombtrigger";
				break;
			case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
				spritename = "move1h";
				break;
			case CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR:
				spritename = "move2h";
				break;
			case CommonRewardType.CRT_MAP_KEY:
				spritename = "key"; 
				break;
		}
		
		return spritename;
	}

	private static XLua.DelegateBridge __Hotfix0_SetRewardTypeSprite;

	public static void SetRewardTypeSprite(CommonRewardType rewardtype, UISprite spr)
	{
		XLua.DelegateBridge fd = __Hotfix0_SetRewardTypeSprite;
		if (fd != null) {
			fd.__Gen_Delegate_Imp207 (rewardtype, spr);
			return;
		}

		// spr is used without a null check, so a null sprite throws here unless the bridge is set.
		spr.spriteName = GetSpriteNameByRewardType (rewardtype);
	}

	private static XLua.DelegateBridge __Hotfix1_SetRewardTypeSprite;

	public static void SetRewardTypeSprite(CommonRewardType rewardtype, UISprite spr, UnityEngine.Vector2 size)
	{
		XLua.DelegateBridge fd = __Hotfix1_SetRewardTypeSprite;
		if (fd != null) {
			fd.__Gen_Delegate_Imp208 (rewardtype, spr, size);
			return;
		}

		// This call goes through the two-argument overload, including that overload's own bridge
		// check. The casts truncate toward zero, so a size of (64.9, 32.5) gives 64 by 32.
		SetRewardTypeSprite (rewardtype, spr);
		spr.SetDimensions ((int)size.x, (int)size.y);
	}
}
