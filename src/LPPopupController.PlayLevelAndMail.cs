/*
 * Handles server replies for the lobby, level entry, events and the mailbox, each method taking
 * one response message and passing its data to the lobby UI, popups, the current stage or shared
 * LPCommon state. Most handlers check an error field first, show the generic "lobby_request_fail"
 * dialog on a nonzero value and stop, and only then open a popup. The mail claim handler is the
 * largest: on failure it maps error codes to messages and re-enables the mail's button, and on
 * success it removes the mail from the list, shows a reward message chosen by mail type and reward
 * type, and reports the claim through GrowthyMailSend.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class LPPopupController : MonoBehaviour
{
	/// <summary>
	/// The collaboration flag and goods events are written into LPCommon before the lobby is
	/// updated. The in-game UI refresh is skipped when GameUIControl.instance is null, so this
	/// reply can arrive with or without that UI present.
	/// </summary>
	private void OnEventStatus(RES_V160_EventStatus msg)
	{
		LPCommon.instance.isCollaborationEnabled = msg.isEnableLinePOPCollaboEvent;
		LPCommon.instance.UpdateGoodsEvent(msg);
		this._lobbyUIControl.SetLobbyEvent(msg);
		if (GameUIControl.instance != null)
		{
			GameUIControl.instance.UpdateEvent();
		}
	}

	private void OnGameGoodsListByItemType(RES_V130_GetGameGoodsListByItemType msg)
	{
		// Booster item types open the lobby purchase popup, and the fail-continue item types open
		// the stage's continue popup. Any other item type matches no case, and nothing is shown.
		switch (msg.itemType)
		{
		case CommonRewardType.CRT_ADDMOVE_THREE:
		case CommonRewardType.CRT_RAINBOW_BALL:
		case CommonRewardType.CRT_MIX_BALL:
		case CommonRewardType.CRT_ADDMOVE_FIVE:
		case CommonRewardType.CRT_HAMMER:
		case CommonRewardType.CRT_MAGICSTICK:
		case CommonRewardType.CRT_REFRESH:
		case CommonRewardType.CRT_MAGIC_HAND:
		case CommonRewardType.CRT_BOMB_TRIGGER:
			this._lobbyUIControl.ShowPurchaseItemPopup(msg);
			break;
		case CommonRewardType.IT_FAILMOVE:
		case CommonRewardType.IT_FAILBOMB:
		case CommonRewardType.IT_FAILMOVE_BOMB:
		case CommonRewardType.IT_FAILMOVE_PKG_01:
		case CommonRewardType.IT_FAILMOVE_PKG_02:
		case CommonRewardType.IT_FAILMOVE_PKG_03:
		case CommonRewardType.IT_FAILMOVE_PKG_04:
		case CommonRewardType.IT_FAILMOVE_PKG_05:
		case CommonRewardType.IT_FAILMOVE_PKG_06:
		case CommonRewardType.IT_FAILMOVE_PKG_07:
		case CommonRewardType.IT_FAILMOVE_PKG_08:
		case CommonRewardType.IT_FAILMOVE_PKG_09:
			// Precondition: a stage must be loaded, because StageControl.instance._stage is used
			// directly here.
			StageControl.instance._stage.ShowContinuePopup(msg);
			break;
		}
	}

	private void OnPlayLevelMain(RES_PlayLevelMain msg)
	{
		Logger.Log("OnPlayLevelMain");
		// A nonzero error code shows the generic failure dialog and returns, so the level popup
		// opens only on success.
		if (msg.nErrCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		this._lobbyUIControl.ShowLevelMainPopup(msg);
	}

	private void OnPlayEveryDayLevelMain(RES_PlayDailyLevelLevelMain msg)
	{
		if (msg.nErrCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		// The popup is opened before the two LPCommon fields below are written. Anything that
		// reads those fields during this call still sees the previous reply's values.
		this._lobbyUIControl.ShowEveryDayLevelMainPopup(msg);
		// The cost and availability are stored only on a successful reply. Later reads of
		// _everyDayReward and _everyDayCanEnable see this reply's values.
		LPCommon.instance._everyDayReward = msg.costReward;
		LPCommon.instance._everyDayCanEnable = msg.canDailyLevel;
	}

	private void OnPlayBonusLevelMain(RES_V120_PlayBonusLevelMain msg)
	{
		Logger.Log("OnPlayBonusLevelMain");
		this._lobbyUIControl.ShowBonusLevelMainPopup(msg);
	}

	private void OnPlayEventLevelMain(RES_V140_EventPlayLevelMain msg)
	{
		Logger.Log("OnPlayEventLevelMain");
		if (msg.nErrCode != 0)
		{
			// An expired event gets its own message, and every other nonzero code gets the generic
			// failure text. Both paths return before the event popup.
			if ((LINEPOP2_ERROR_CODE)msg.nErrCode == LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_EXPIRED_EVENT)
			{
				LPCommonDialog.ShowOkay(Localization.Get("lb_event_already_expired"), null);
			}
			else
			{
				LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			}
			return;
		}
		// Logs each user item with its dictionary key. Nothing is changed here.
		foreach (KeyValuePair<CommonRewardType, USER_ITEM> pair in msg.lstUserItem)
		{
			Logger.Log("nItemType = " + pair.Value.nItemType + " count = " + pair.Value.nRemainCount + " key = " + pair.Key);
		}
		this._lobbyUIControl.ShowEventLevelMainPopup(msg);
	}

	private void OnPlayBonusLevelReward(RES_V120_PlayBonusLevelReward msg)
	{
		Logger.Log("OnPlayBonusLevelReward");
		this._lobbyUIControl.ShowBonusLevelRewardPopup(msg);
	}

	private void OnEventInfoList(RES_NoticeInfoList msg)
	{
		Logger.Log("OnEventInfoList");
		// Only a failure has a visible result. A successful reply is not used by this handler.
		if (msg.nErrCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
		}
	}

	private void OnMailList(RES_V220_MessageList msg)
	{
		Logger.Log("OnMailList");
		// This reply carries resultCode instead of nErrCode. Zero means success, and the list then
		// goes to the MessagePopup held by PopupManager.
		if (msg.resultCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
		}
		else
		{
			PopupManager.instance.GetPopup<MessagePopup>().OnMailList(msg);
		}
	}

	private void OnSpritRewardList(RES_SprintRewardList msg)
	{
		Logger.Log("OnSpritRewardList");
		PopupManager.instance.GetPopup<SpritReward>().onReward(msg);
	}

	private void OnSpritRewardItem(RES_GetSprintReward msg)
	{
		Logger.Log("OnSpritRewardItem");
		if (msg.errorcode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
		}
		else
		{
			// A pending target stage value is reported once and then cleared to empty. A later
			// reward reply with nothing pending skips the report.
			if (LPCommon.instance.targetRewardStageNum.Length > 0)
			{
				GrowthyController.SendTargetReward(LPCommon.instance.targetRewardStageNum);
				LPCommon.instance.targetRewardStageNum = string.Empty;
			}
			// The reward sound plays before the popup receives the reward items.
			Speaker.instance.Play(SoundTags.U_PARK_LEVELREWARD);
			PopupManager.instance.GetPopup<SpritReward>().onRewardItem(msg);
		}
	}

	private void OnReceivePresentInMailBox(RES_V1_ReceivePresentInMailBox msg)
	{
		Logger.Log("OnReceivePresentInMailBox -- error : " + msg.nErrCode);
		if (msg.nErrCode != 0)
		{
			// Known codes are split by how they are shown: mail id, mail type, sync and unknown
			// codes use a modal OK dialog, while the heart, buff and reward limits use the SetInfo
			// message. ERR_FAILED shows nothing.
			switch ((LINEPOP2_ERROR_CODE)msg.nErrCode)
			{
			case LINEPOP2_ERROR_CODE.ERR_INVALID_MAIL_ID:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_exceed_max_item"), null);
				break;
			case LINEPOP2_ERROR_CODE.ERR_INVALID_MAIL_TYPE:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_exceed_max_item"), null);
				break;
			case LINEPOP2_ERROR_CODE.ERR_LINE_SYNC_CALL_FAILED:
				LPCommonDialog.ShowOkay(Localization.Get("ERR_LINE_SYNC_CALL_FAILED"), null);
				break;
			case LINEPOP2_ERROR_CODE.ERR_EXCEED_MAX_HEARTCOUNT:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_max_heart"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_IS_ALREADY_REWARDED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_already_rewarded"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_ALREADY_TIMEBASE_HEART_APPLIED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_heart_item_using"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_ALREADY_MOVE_BUFF_APPLIED:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_movebuff_using"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_INFINITE_HEART_EVENT_ACTIVE:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_hearts_unlimit_error"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_FAILED:
				break;
			case LINEPOP2_ERROR_CODE.ERR_GET_HEART_UPPER_LIMIT:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00014"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_ALREADY_ASK_FOR_HEART:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00011"));
				break;
			case LINEPOP2_ERROR_CODE.ERR_ASK_FOR_HEART_UPPER_LIMIT:
				LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00010"));
				break;
			default:
				LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
				break;
			}
			// The mail's button is re-enabled after every error, including ERR_FAILED. The early
			// return also keeps failed claims out of GrowthyMailSend at the end.
			PopupManager.instance.GetPopup<MessagePopup>().SetEnableButton(msg.nMailID);
			return;
		}
		else
		{
			Logger.Log("msg.nMailType = " + msg.nMailType + " mail count = " + LPCommon.instance.mailCount);
			bool flag = false;
			// Any type other than 24, or any type while LPCommon._isGift is set, is removed from
			// the mailbox list and reaches the reward message switch below. Mail type 24, when
			// _isGift is false, stays in the list with no message.
			if (msg.nMailType != 24 || LPCommon._isGift)
			{
				// RemoveAt receives both the current mailCount from LPCommon and the claimed mail
				// id.
				PopupManager.instance.GetPopup<MessagePopup>().RemoveAt(LPCommon.instance.mailCount, msg.nMailID);
				flag = true;
			}
			if (flag)
			{
				// The switch casts the raw mail type to MailType. A type with no case shows no
				// message, but it has still been removed from the list above.
				switch ((MailType)msg.nMailType)
				{
				case MailType.MT_INVITE:
					Logger.LogError(" what is invite??? ");
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_msg_accept_admin_reward"));
					break;
				case MailType.MT_DAYTASK:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_error_task_reward_receive"));
					break;
				case MailType.MT_ADMIN:
				case MailType.MT_ACHIEVEMENT:
					// Time-based hearts share one format string, with the hour count filled in.
					// For example, CRT_TIMEBASE_FREEHEART_2HOUR formats lb_heart_timebase_equipped
					// with 2. Move buffs use a modal dialog, hearts use a fixed text, and any
					// other reward formats its item name and amount.
					if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR)
					{
						string info = string.Format(Localization.Get("lb_heart_timebase_equipped"), 1);
						LPCommonShowItems.instance.SetInfo(info);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR)
					{
						string info2 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 2);
						LPCommonShowItems.instance.SetInfo(info2);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped"), null);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped_2h"), null);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_HEART)
					{
						LPCommonShowItems.instance.SetInfo(Localization.Get("lb_msg_accept_heart"));
					}
					else
					{
						LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					}
					break;
				case MailType.MT_GAMEOVEN:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_msg_accept_heart"));
					break;
				case MailType.MT_LEVEL_CLEAR_REWARD_MAIL:
					// This chain has no CRT_HEART branch. A heart reward in level-clear mail falls
					// through to the lb_event_reward_accept text.
					if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR)
					{
						string info3 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 1);
						LPCommonShowItems.instance.SetInfo(info3);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR)
					{
						string info4 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 2);
						LPCommonShowItems.instance.SetInfo(info4);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped"), null);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped_2h"), null);
					}
					else
					{
						LPCommonShowItems.instance.SetInfo(Localization.Get("lb_event_reward_accept"));
					}
					break;
				case MailType.MT_DAILY_MISSION_REWARD:
				case MailType.MT_WEEKLY_MISSION_REWARD:
					LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					break;
				case MailType.MT_WELCOME_NEWBIE:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_welcome_newbie_des"));
					break;
				case MailType.MT_EVENT_REWARD:
				case MailType.MT_NOTICE_REWARD:
				case MailType.MT_FROM_LINE_OFFICIAL:
				case MailType.MT_COMEBACK:
				case MailType.MT_COMEBACK_REQ_SEND_REWARD:
				case MailType.MT_EVENT_LEVEL_CLEAR_REWARD:
					// Buff and heart rewards are checked first, and only then does the raw mail
					// type choose a label for lb_msg_event_reward. For example, nMailType 19 with
					// an ordinary item fills in lb_mail_mission_dayclear, the item name and the
					// amount. Types other than 18, 19 and 20 in this group show
					// lb_event_reward_accept.
					if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR)
					{
						string info5 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 1);
						LPCommonShowItems.instance.SetInfo(info5);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR)
					{
						string info6 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 2);
						LPCommonShowItems.instance.SetInfo(info6);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped"), null);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped_2h"), null);
					}
					else if (msg.nMailType == 18)
					{
						LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_level_clear_event"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					}
					else if (msg.nMailType == 19)
					{
						LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_mission_dayclear"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					}
					else if (msg.nMailType == 20)
					{
						LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_event_reward"), Localization.Get("lb_mail_mission_weeklyclear"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					}
					else
					{
						LPCommonShowItems.instance.SetInfo(Localization.Get("lb_event_reward_accept"));
					}
					break;
				case MailType.MT_ATTENDANCE:
					Logger.Log("msg.nRewardType = " + msg.nRewardType + " mail nRewardAmount = " + msg.nRewardAmount);
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_everyreward_msg"));
					break;
				case MailType.MT_HEART:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00013"));
					break;
				case MailType.MT_HEART_REQ:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_msg_sendheart_complete"));
					break;
				case MailType.MT_GAMEITEM:
					// The delegate captures msg and builds a REQ_SendPresentMail addressed to
					// msg.strFriendMid, with friend index -1, mail type 3 and empty contents. It
					// sends the request asynchronously only when the dialog invokes it.
					LPCommonDialog.ShowYesNo(Localization.Get("lb_msg_btn_accept_item"), delegate
					{
						REQ_SendPresentMail request = new REQ_SendPresentMail();
						request.nUserNo = LPCommon.instance.user._number;
						request.nFriendIndex = -1;
						request.strFriendMid = msg.strFriendMid;
						request.nMailType = 3;
						request.strContents = string.Empty;
						NetworkController.instance.HttpAsyncCall(request);
					});
					break;
				case MailType.MT_INVITE_REWARD:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_msg_accept_heart"));
					break;
				case MailType.MT_JAMES_GIFT:
					// This type is removed from the list with no message.
					break;
				case MailType.MT_LEVEL_RANK_AWARD:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_00016"));
					break;
				case MailType.MT_SIGN:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_signin_des"));
					break;
				case MailType.MT_SHARE:
				{
					string info7 = string.Format(Localization.Get("lb_share_des"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount);
					LPCommonShowItems.instance.SetInfo(info7);
					break;
				}
				case MailType.MT_ADVANCE:
					if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR)
					{
						string info8 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 1);
						LPCommonShowItems.instance.SetInfo(info8);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR)
					{
						string info9 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 2);
						LPCommonShowItems.instance.SetInfo(info9);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped"), null);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
					{
						LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped_2h"), null);
					}
					else if (msg.nRewardType == CommonRewardType.CRT_HEART)
					{
						LPCommonShowItems.instance.SetInfo(Localization.Get("lb_msg_accept_heart"));
					}
					else
					{
						LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					}
					break;
				case MailType.MT_SYSTM:
					// With _isGift false, this case shows nothing after the mail is removed. With
					// it set, the same reward-type chain as admin mail is used.
					if (LPCommon._isGift)
					{
						if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR)
						{
							string info10 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 1);
							LPCommonShowItems.instance.SetInfo(info10);
						}
						else if (msg.nRewardType == CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR)
						{
							string info11 = string.Format(Localization.Get("lb_heart_timebase_equipped"), 2);
							LPCommonShowItems.instance.SetInfo(info11);
						}
						else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR)
						{
							LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped"), null);
						}
						else if (msg.nRewardType == CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR)
						{
							LPCommonDialog.ShowOkay(Localization.Get("lb_movebuff_equipped_2h"), null);
						}
						else if (msg.nRewardType == CommonRewardType.CRT_HEART)
						{
							LPCommonShowItems.instance.SetInfo(Localization.Get("lb_msg_accept_heart"));
						}
						else
						{
							LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
						}
					}
					break;
				case MailType.MT_ACTIVITY:
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_activitymail_des"));
					break;
				case MailType.MT_COUPON:
					// Coupon, sprint and lottery rewards all use the generic admin-reward format
					// with the item name and amount.
					LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					break;
				case MailType.MT_SPRITREWARD:
					LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					break;
				case MailType.MT_TRUN_TABLE_LOTTERY_REWARD:
					LPCommonShowItems.instance.SetInfo(string.Format(Localization.Get("lb_msg_accept_admin_reward"), ItemUtils.GetItemName(msg.nRewardType), msg.nRewardAmount));
					break;
				}
			}
		}
		// This is reached only on success, because the error branch returns early. Every
		// successfully claimed mail is sent to GrowthyMailSend once, including mail type 24 kept
		// in the list above without a message and types with no case in the switch.
		GrowthyMailSend((MailType)msg.nMailType, msg.nRewardType, msg.nRewardAmount, msg.strFriendMid);
	}
}
