/*
 * Lets the player pick friends to ask for help opening a stage, limited by a daily help count.
 * SetData builds the friend list from the server message without the player, flags each entry as
 * marked or already sent, sorts it, fills the draggable list and clears the selection. The
 * selection lives in _selectedFriends and _helpTimes, which OnItemClicked and SelectAll change and
 * which UpdateButtonInfo and UpdateHelpTimesDisplay read. Request either opens the partner popup,
 * selects friends automatically, or sends the request for the selected friends and closes.
 */
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;
using System;

public class AskForHelpPopup : LPCommonPopup
{
	[SerializeField] UILabel _desc;
	[SerializeField] UILabel _helpAskedToday;
	[SerializeField] UIDraggablePanel2 _dragpanel;
	[SerializeField] GameObject _noFriendsImg;

	[SerializeField] UILabel _btnLabelSend;
	[SerializeField] UISprite _buttonBG;

	List<RES_GetFriendListData> _friendList;
	List<long> _markList;
	/// <summary>
	/// Holds the numbers of listed friends that are not in the message's send list, in message
	/// order; SelectAll takes from its front.
	/// </summary>
	List<long> _unSendList = new List<long>();
	List<long> _selectedFriends = new List<long>();

	int _helpTimes;
	int _maxHelpTimes;
	/// <summary>
	/// Remaining asks, computed once in SetData from the server counts; selecting friends changes
	/// _helpTimes but not this value.
	/// </summary>
	int _lastTimes;

	Vector3 _dragPanelPos;

	public override void Awake()
	{
		base.Awake();
		// The stored start position lets SetData put the list back at its start on every refresh.
		_dragPanelPos = _dragpanel.transform.localPosition;
	}

	public void SetData(RES_GetStageOpenFriendHelpList msg)
	{
		SetDelegate (null, false);

		_friendList = new List<RES_GetFriendListData> ();
		_friendList.Clear ();
		_markList = msg.markList;
		_unSendList.Clear ();

		for (int i = 0; i < msg.levelRankList.Count; i++)
		{
			if (msg.levelRankList[i].number != LPCommon.instance.user._number)
			{
				// The flags are written onto the message's own entries so the sort comparer can
				// read them.
				msg.levelRankList[i].isMark = _markList.Contains(msg.levelRankList[i].number);
				msg.levelRankList[i].isSendHeart = msg.sendList.Contains(msg.levelRankList[i].number);
				_friendList.Add (msg.levelRankList[i]);

				if (!msg.levelRankList[i].isSendHeart) {_unSendList.Add(msg.levelRankList[i].number);}
			}
		}
		_friendList.Sort(friendListMarkCompiler);
		_selectedFriends.Clear();

		_dragpanel.RemoveAll();
		_dragpanel.transform.localPosition = _dragPanelPos;
		// Resetting both the position and the clipOffset scrolls the list back to its start.
		_dragpanel.panel.clipOffset = new Vector2(0, 0);

		_dragpanel.Init(_friendList.Count, delegate(LPUIListItem item, int index) {
			AskForHelpPopupListItem listItem = item as AskForHelpPopupListItem;
			listItem.SetData(_friendList[index],msg.sendList.Contains(_friendList[index].number),_markList.Contains(_friendList[index].number));
			listItem.clickedDelegate = OnItemClicked;
			// selected is restored from _selectedFriends, so redrawn items keep their selection.
			listItem.selected = _selectedFriends.Contains(_friendList[index].number);
		});
		_dragpanel.ResetPosition();

		_selectedFriends.Clear();

		_helpTimes = msg.helpTimes;
		_maxHelpTimes = msg.maxHelpTimes;
		// For example, 2 used of 5 leaves 3.
		_lastTimes = _maxHelpTimes - _helpTimes;

		UpdateHelpTimesDisplay();

		_noFriendsImg.SetActive(_friendList.Count > 0 ? false:true);
		_desc.text = _friendList.Count > 0 ? string.Format(Localization.Get("lb_ask_for_help_to_open_chapter_desc"),LPCommon.instance.curUnlockingStageData.helpCost) : Localization.Get("lb_no_avaliable_friends");

		UpdateButtonInfo();
	}

	void UpdateButtonInfo()
	{
		// With no friends, or nobody unsent while asks remain, the button leads to the friend
		// screen and its sprite is left as it was. Request uses the same test.
		if (_friendList.Count == 0 || (_unSendList.Count == 0 && _lastTimes > 0))
		{
			_btnLabelSend.text = Localization.Get("lb_ask_help_goto_friend");
		}
		else
		{
			bool _canSend = false;
			if (_selectedFriends.Count > 0 || (_lastTimes > 0 && _unSendList.Count > 0))
			{
				_canSend = true;
			}
			
			// Yellow when something is selected or auto-selection is possible, grey otherwise.
			_buttonBG.spriteName = _canSend ? "anniuhuangseda" : "anniuhuiseda";

			// Shows confirm once a selection exists and asks remain; otherwise it shows
			// select-all.
			if (_lastTimes > 0 && _selectedFriends.Count > 0)
			{
				_btnLabelSend.text = Localization.Get("lb_askforhelp_sure");
			}
			else
			{
				_btnLabelSend.text = Localization.Get("lb_askforhelp_select_all");
			}
		}
	}

	/// <summary>
	/// Marked friends come first; within the same mark state, friends not yet sent come first.
	/// List.Sort is unstable, so ties have no fixed order.
	/// </summary>
	int friendListMarkCompiler(RES_GetFriendListData a, RES_GetFriendListData b)
	{
		if (a.isMark && !b.isMark)
		{
			return -1;
		}else if (!a.isMark && b.isMark)
		{
			return 1;
		}

		if(a.isSendHeart && !b.isSendHeart)
		{
			return 1;
		}else if(!a.isSendHeart && b.isSendHeart)
		{
			return -1;
		}
		return 0;
	}

	int friendListCompiler(RES_GetFriendListData a, RES_GetFriendListData b)
	{
		bool isAMarked = _markList.Contains(a.number);
		bool isBMarked = _markList.Contains(b.number);
		if (isAMarked && !isBMarked)
		{
			return -1;
		}
		else if (!isAMarked && isBMarked)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Treats item.selected as the new state. A new selection counts against the daily cap, and at
	/// the cap it is undone. Deselecting returns the count and removes the friend.
	/// </summary>
	void OnItemClicked(AskForHelpPopupListItem item)
	{
		if(item.selected) 
		{
			if(_helpTimes == _maxHelpTimes)
			{
				item.selected = false;
			}else{
				_helpTimes++;
				_selectedFriends.Add(item.data.number);
			}
		}else{
			_helpTimes--;
			_selectedFriends.Remove(item.data.number);
		}

		UpdateButtonInfo();
		UpdateHelpTimesDisplay();
	}

	void UpdateHelpTimesDisplay()
	{
		if (_helpTimes < _maxHelpTimes)
		{
			_helpAskedToday.text = string.Format(Localization.Get("lb_ask_for_help_process"), _helpTimes, _maxHelpTimes);
		}
		else
		{
			_helpAskedToday.text = string.Format(Localization.Get("lb_ask_for_help_process_full"), _helpTimes, _maxHelpTimes);
		}
	}

	void SelectAll()
	{
		// Takes up to the remaining asks from the front of the unsent list; for example, 3
		// remaining and 5 unsent selects the first 3. Request only calls this when nothing is
		// selected.
		int _selectCount = Mathf.Min (_lastTimes,_unSendList.Count);

		for (int i = 0; i < _selectCount; i++)
		{
			_selectedFriends.Add(_unSendList[i]);
		}

		_helpTimes += _selectCount;
		UpdateButtonInfo();
		UpdateHelpTimesDisplay();

		// Redraws the items so their selected flags pick up the new selection.
		_dragpanel.UpdateItem();
	}

	public void Close()
	{
		OnClosePopupButtonClicked();
	}

	public void Request()
	{
		NewbieDotController.Send("popup", "touch",GetName(),"request");
		if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
			return;

		if (_friendList.Count == 0 || (_unSendList.Count == 0 && _lastTimes > 0))
		{
			// The partner popup only opens while the lobby UI exists.
			if (LobbyUIControl.instance)
			{
				LPCommon.PartnerPopupBtnHighlight = true;
				PopupManager.instance.ShowPopup<PartnerPopup>().InitPopup(true);
			}
		}
		else
		{
			// With nothing selected, a press selects automatically when asks remain (or shows a
			// full hint) instead of sending; a later press sends.
			if (_selectedFriends.Count == 0)
			{
				if (_lastTimes > 0 && _selectedFriends.Count == 0)
				{
					SelectAll();
				}
				else
				{
					LPCommonShowItems.instance.SetInfo(Localization.Get("lb_askforhelp_full"));
				}
				return;
			}

			for (int i = 0; i < _selectedFriends.Count; i++)
			{
				long _friendNo = _selectedFriends[i];
				GrowthyController.SocialChapterOpenRequest(_friendNo.ToString());
			}

			REQ_StageOpenReqFriendHelp msg = new REQ_StageOpenReqFriendHelp();
			msg.nUserNo = LPCommon.instance.user._number;
			// The stage level sent is the current horizontal index plus 2.
			msg.nStageLevel = (short)(HorizontalStageController.instance.GetCurrentIndex() + 2);
			msg.friendNoList = _selectedFriends;
			NetworkController.instance.HttpAsyncCall(msg, true);

			// The popup closes before the sent hint is shown.
			Close();
			LPCommonShowItems.instance.SetInfo(Localization.Get("lb_ask_for_help_send_finish"));
		}
	}

}
