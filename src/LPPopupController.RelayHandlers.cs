/*
 * Server replies for the lobby arrive here one message at a time and are passed on to popups,
 * NewLobbyControl or _lobbyUIControl. Most replies carry an error code: a nonzero code shows the
 * shared lobby_request_fail dialog and returns, so no popup changes. Several handlers reach a
 * popup through PopupManager.GetPopup instead of opening one, so they act on the popup that is
 * already showing. The version replies form a chain that ends in RequestUserVerify_new.
 */
using UnityEngine;

/// <summary>
/// Handlers that OnLobbyRelay (LPPopupController.LobbyRelay.cs) dispatches to and that no other part holds.
/// </summary>
public partial class LPPopupController : MonoBehaviour
{
	void OnReceviveGetReviewVersionUrl(RES_GetReviewVersionUrl msg)
	{
		// Applies the review url, then sends REQ_GetVersionStatus (or runs the pending callback).
		IOSApplyVersion.ApplyVersionRES(msg);
	}

	/// <summary>
	/// A zero status lets login go on; any other value ends the chain at a dialog whose okay button
	/// only opens the update url.
	/// </summary>
	void OnReceiveVersionStatus(RES_GetVersionStatus msg)
	{
		// A nonzero status carries the url of the client update.
		if (msg.versionStatus != 0)
		{
			// The lambda captures msg, so versionUpdateUrl is read when okay is pressed, not when
			// the dialog opens.
			LPCommonDialog.ShowOkay(Localization.Get("error_version_too_low"), () => Application.OpenURL(msg.versionUpdateUrl));
			return;
		}
		RequestUserVerify_new();
	}

	void OnReceviveCheckVersion(RES_CheckVersion msg)
	{
		// Logs the code and the version range; nothing else acts on this reply here.
		Logger.Log("RES_CheckVersion nErrCode = " + msg.nErrCode + " min = " + msg.minVersion + " max = " + msg.maxVersion);
	}

	void OnEventDataSync(RES_V170_EventDataSync msg)
	{
		// Only the ready flag is set; none of the message's fields are read.
		NewLobbyControl.instance.isEventDataSyncReady = true;
	}

	void OnGiftBoxInfoOnLobby(RES_V180_GiftBoxInfoOnLobby msg)
	{
		NewLobbyControl.instance.OnGiftBoxInfoOnLobby(msg);
	}

	void OnGiftBoxInfo(RES_V180_GiftBoxInfo msg)
	{
		NewLobbyControl.instance.OnGiftBoxInfo(msg);
	}

	void OnHeartSubscriptionSaleInfoOnLobby(RES_V180_HeartSubscriptionSaleInfoOnLobby msg)
	{
		NewLobbyControl.instance.OnHeartSubscriptionSaleInfoOnLobby(msg);
	}

	void OnAlreadyGiftRecvFriends(RES_V180_AlreadyGiftRecvFriends msg)
	{
		// resultCode is an int, so the enum is cast for the comparison.
		if (msg.resultCode != (int)LINEPOP2_ERROR_CODE.ERR_OK)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		FriendListPopup popup = PopupManager.instance.ShowPopup<FriendListPopup>();
		// The friends who have already received are handed over before SetInfo picks the JAMES
		// type.
		popup.InitJamesPopup(msg.alreadyRecvFriendsMid);
		popup.SetInfo(FL_POPUP_TYPE.JAMES);
	}

	void OnBuyGiftBox(RES_V180_BuyGiftBox msg)
	{
		if (msg.resultCode != (int)LINEPOP2_ERROR_CODE.ERR_OK)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		// The server's ruby total replaces the local one instead of a price being subtracted
		// locally.
		LPCommon.instance.ruby = msg.currentRuby;
		// Every row of the open list is cast to JamesListItem and given the same friendMid.
		foreach (var item in PopupManager.instance.GetPopup<FriendListPopup>()._dragPanel.mList)
		{
			((JamesListItem)item).SendSuccess(msg.friendMid);
		}
	}

	void OnNoviceReward(RES_NoviceRewardInfo msg)
	{
		// The message is kept in noviceVaule as well as shown.
		noviceVaule = msg;
		GiftPopup popup = PopupManager.instance.ShowPopup<GiftPopup>();
		popup.SetInfo(msg);
		// PopupType is set after SetInfo has filled the popup.
		popup.PopupType = popuptype.NEW;
	}

	void OnLPReceivePresentInMailAllBox(RES_V1_ReceivePresentInMailAllBox msg)
	{
		// All three take-all replies share OnReceiveMailAll, which needs only the error code.
		OnReceiveMailAll(msg.nErrCode);
	}

	void OnLPReceiveFriInMailAllBox(RES_V1_ReceivePresentInMailAllFriendBox msg)
	{
		OnReceiveMailAll(msg.nErrCode);
	}

	void OnLPReceiveHeartInMailAllBox(RES_V1_ReceivePresentInMailAllHeartBox msg)
	{
		OnReceiveMailAll(msg.nErrCode);
	}

	/// <summary>
	/// After a take-all the mailbox asks for its list again, so it shows what is left.
	/// </summary>
	void OnReceiveMailAll(int nErrCode)
	{
		if (nErrCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		PopupManager.instance.GetPopup<MessagePopup>().InitPopup(true);
	}

	void OnLPReceiveAchievementList(RES_AchievementList msg)
	{
		_lobbyUIControl.ShowAchievementPopup(msg);
	}

	void OnReceiveGetAchievementReward(RES_GetAchievementReward msg)
	{
		// This reply names its code nErrorCode rather than nErrCode.
		if (msg.nErrorCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		PopupManager.instance.GetPopup<AchievementPopup>().updateItemView(msg.data);
	}

	void OnReceiveTips(RENVIVIA.RES_Tips msg)
	{
		LPCommonShowItems.instance.SetInfo(msg.content);
	}

	void OnReceiveTurnTableInfo(RES_GetTurnTableInfo msg)
	{
		_lobbyUIControl.ShowTurntableActivityPopup(msg);
	}

	/// <summary>
	/// The wheel spins to the server's prize; once it stops (TurntableAnim.AnimationEnd) the prize is shown.
	/// </summary>
	void OnReceiveExecuteTurnTable(RES_ExecuteTurnTable msg)
	{
		if (msg.nErrCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		PopupManager.instance.GetPopup<TurntableActivityPopup>().UpdateTurnTableData(msg);
	}

	/// <summary>
	/// The exchanged material's slot and the points left are updated (AwardItem.UpdateAwardItemData), which shows it.
	/// </summary>
	void OnReceiveAcceptMaterialReward(RES_AcceptMaterialReward msg)
	{
		if (msg.nErrCode != 0)
		{
			LPCommonDialog.ShowOkay(Localization.Get("lobby_request_fail"), null);
			return;
		}
		PopupManager.instance.GetPopup<IntegralExchangePopup>().UpdateItemData(msg);
	}

	void OnReceiveGetAcceptedMaterialRewards(RES_GetAcceptedMaterialRewards msg)
	{
		_lobbyUIControl.ShowIntegralExchangePopup(msg);
	}

	void OnReceiveAcceptTurnTableTaskReward(RES_AcceptTurnTableTaskReward msg)
	{
		// No error check here; the popup gets the reply as it comes.
		PopupManager.instance.GetPopup<TurntableActivityPopup>().UpdateTaskItemData(msg);
	}

	void OnReceiveShareTurnTableActivity(RES_ShareTurnTableActivity msg)
	{
		PopupManager.instance.GetPopup<TurntableActivityPopup>().UpdateShareSucceAfterTaskItem(msg);
	}

	void OnReceviveGetTurnTableNotice(RES_GetTurnTableNotice msg)
	{
		_lobbyUIControl.ShowTurntableIntroducedPopup(msg);
	}

	void OnReceviveGetTurnTableMaterialRewardRecords(RES_GetTurnTableMaterialRewardRecords msg)
	{
		_lobbyUIControl.UpdateTurntableRecodePopup(msg);
	}
}
