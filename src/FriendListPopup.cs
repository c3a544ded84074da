/*
 * Configures one shared list popup for several modes: game-friend invites, gift sending, a James
 * list and dormant-friend wake-up. It does this by toggling title, group and event objects and
 * positioning the draggable list panel. An Init method picks the mode and stores it in _popupType;
 * SetEvent, SetWakeUpFriendEvent and the event-info setters record event state; SetInfo then lays
 * out the panel for a FL_POPUP_TYPE and fills it with the matching row prefab. UpdateDisableList
 * marks a friend id as done and tells the rows, and DestroyItem empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendListPopup : LPCommonPopup
{
    public GameObject _giftListItem;
    public GameObject _friendListItem;
    public GameObject _wakeupListItem;
    public GameObject _jamesListItem;
    public UIDraggablePanel2 _dragPanel;
    public GameObject _inviteGroup;
    public GameObject _giftGroup;
    public InviteEvent _inviteEvent;
    public GameObject _jamesEvent;

    public GameObject _friendsList;
    public GameObject _noFriends;

    public GameObject _eventTag;

    public GameObject _titleFriend;
    public GameObject _titleWakeup;

    /// <summary>
    /// Friend ids whose send button should show as done; refilled by the gift and James Init
    /// methods and appended by UpdateDisableList, with duplicates not checked.
    /// </summary>
    private List<string> _lstDisable = new List<string>();
    private List<string> _lstWakeUp = new List<string>();
    private int rewardCnt;
    private bool _eventOpen;
    private bool _wakeUpFriendOpen;
    private int _inviteReward;
    /// <summary>
    /// Set to 1 by InitFriendsPopup, 2 by InitGiftPopup, 3 by InitDormancyListPopup and 4 by
    /// InitJamesPopup; only 2 is tested, in OnCloseButtonClicked.
    /// </summary>
    private byte _popupType;    // 1 : invite friend list 2: gift send list

    public override void OnDestroy()
    {
        base.OnDestroy();

        _giftListItem = null;
        _friendListItem = null;
        _wakeupListItem = null;
        _jamesListItem = null;
        _dragPanel = null;
        _inviteGroup = null;
        _giftGroup = null;
        _inviteEvent = null;
        _jamesEvent = null;
        _eventTag = null;
        _friendsList = null;
        _noFriends = null;

        _lstDisable.Clear();
        _lstDisable = null;
        _lstWakeUp.Clear();
        _lstWakeUp = null;

        _titleFriend = null;
        _titleWakeup = null;
    }

    public override void Awake()
    {
        base.Awake();

        // Both event objects start hidden; InitJamesPopup and the two event-info setters turn them
        // on.
        _jamesEvent.SetActive(false);
        _inviteEvent.gameObject.SetActive(false);
    }

    public void InitGiftPopup(List<string> lstFriendMidList)
    {
        _popupType = 2;

        _titleFriend.SetActive(true);
        _titleWakeup.SetActive(false);

        // With no game friends, only the empty-list view is shown, and the disable list keeps its
        // earlier contents.
        if (LPCommon.instance._lstGameFriends.Count == 0)
        {
            _friendsList.SetActive(false);
            _noFriends.SetActive(true);
        }
        else
        {
            _friendsList.SetActive(true);
            _noFriends.SetActive(false);
            
            _lstDisable.Clear();

            _inviteGroup.SetActive(false);
            _giftGroup.SetActive(true);

            // Gift layout with no event banner: the panel sits at y 0 with a clip height of 580,
            // the same as the default branch of SetInfo.
            _dragPanel.transform.localPosition = new Vector3(10, 0, 0);
            var temp = _dragPanel.panel.baseClipRegion;
            temp.w = 580;
            _dragPanel.panel.baseClipRegion = temp;

            _jamesEvent.SetActive(false);
            _inviteEvent.gameObject.SetActive(false);

            for (int i = 0; i < lstFriendMidList.Count; i++)
            {
                _lstDisable.Add(lstFriendMidList[i]);
            }
        }
    }

    public void InitJamesPopup(List<string> lstFriendMidList)
    {
        _popupType = 4;

        _titleFriend.SetActive(true);
        _titleWakeup.SetActive(false);

        if (LPCommon.instance._lstGameFriends.Count == 0)
        {
            _friendsList.SetActive(false);
            _noFriends.SetActive(true);
        }
        else
        {
            _friendsList.SetActive(true);
            _noFriends.SetActive(false);

            _lstDisable.Clear();

            _inviteGroup.SetActive(false);
            _giftGroup.SetActive(true);

            // Same setup as the gift mode, but the panel is moved down 88 and the James event
            // object is shown.
            _dragPanel.transform.localPosition = new Vector3(10, -88, 0);
            var temp = _dragPanel.panel.baseClipRegion;
            temp.w = 580;
            _dragPanel.panel.baseClipRegion = temp;

           
            _jamesEvent.SetActive(true);
            _inviteEvent.gameObject.SetActive(false);

            for (int i = 0; i < lstFriendMidList.Count; i++)
            {
                _lstDisable.Add(lstFriendMidList[i]);
            }
        }
    }

    public void InitFriendsPopup(RES_GetInvitedFriends info)
    {
        Logger.Log("InitPopup ");
        _popupType = 1;

        _titleFriend.SetActive(true);
        _titleWakeup.SetActive(false);

        _dragPanel.transform.localPosition = new Vector3(10, -88, 0);

        _friendsList.SetActive(true);
        _noFriends.SetActive(false);
        
        _lstDisable.Clear();

        _inviteGroup.SetActive(true);
        _giftGroup.SetActive(false);
    }

    public void InitDormancyListPopup(List<string> lstWakeUp, List<string> lstAlreadyInvited, int defaultReward)
    {
        _popupType = 3;

        _titleFriend.SetActive(false);
        _titleWakeup.SetActive(true);

        _dragPanel.transform.localPosition = new Vector3(10, -88, 0);

        _friendsList.SetActive(true); 
        _noFriends.SetActive(false);

        _lstDisable.Clear();

        _inviteGroup.SetActive(false);
        _giftGroup.SetActive(false);
    }

    public void SetInviteReward(int reward)
    {
        _inviteReward = reward;
    }

    /// <summary>
    /// Only stored here; SetInfo reads it to choose the shortened invite layout.
    /// </summary>
    public void SetEvent(bool bOpen)
    {
        _eventOpen = bOpen;
    }

    public void SetWakeUpFriendEvent(bool bOpen)
    {
        _wakeUpFriendOpen = bOpen;
    }

    /// <summary>
    /// Shows the invite event banner and passes the promotion info to it.
    /// </summary>
    public void SetEventInfo(COMMON_PROMOTION_MASTER info)
    {
        _inviteEvent.gameObject.SetActive(true);
        _inviteEvent.SetEventInfo(info);
    }

    public void SetWakeUpFriendEventInfo(RES_V170_WakeUpFriendsEventInfo info)
    {
        _inviteEvent.gameObject.SetActive(true);
        _inviteEvent.SetWakeUpEventInfo(info);
    }

    public void SetInfo(FL_POPUP_TYPE type)
    {
        Logger.Log("SetInfo FL_POPUP_TYPE = " + type);

        // When an invite event is open in invite mode, or a wake-up event is open in wake-up mode,
        // the list is moved down 88 and its clip height shrinks to 440 to leave room for the
        // banner.
        if (_eventOpen && (type == FL_POPUP_TYPE.INVITE) || (_wakeUpFriendOpen && type == FL_POPUP_TYPE.WAKEUP))
        {
            _dragPanel.transform.localPosition = new Vector3(10, -88, 0);

            var temp = _dragPanel.panel.baseClipRegion;
            temp.w = 440;
            _dragPanel.panel.baseClipRegion = temp;
        }
        else if(type == FL_POPUP_TYPE.JAMES)
        {
            _dragPanel.transform.localPosition = new Vector3(10, -55, 0);

            var temp = _dragPanel.panel.baseClipRegion;
            // James mode uses a clip height of 568 - 80 = 488 at y -55.
            temp.w = 568 - 80;
            _dragPanel.panel.baseClipRegion = temp;
        }
        else
        {
            _dragPanel.transform.localPosition = new Vector3(10, 0, 0);

            var temp = _dragPanel.panel.baseClipRegion;
            temp.w = 580;          
            _dragPanel.panel.baseClipRegion = temp;
        }

        // One depth above the popup's own panel so the list draws over it; the zero clip offset
        // clears any earlier scroll offset.
        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.panel.clipOffset = new Vector2(0, 0);

        // Gift, James and wake-up modes create 1 row, while all other types create 500. Each
        // change-index callback casts the row to that prefab's item type and sets its nick label;
        // friend rows get the row index appended.
        if (type == FL_POPUP_TYPE.GIFT)
        {
            _dragPanel.TemplatePrefab = _giftListItem;
            _dragPanel.Init(1, (UIDraggablePanel2.ChangeIndexDelegate)((item, index) =>
            {
                GiftListItem _item = (GiftListItem)item;
                LPCommon.EllipsisLabel(ref _item._nick, "BROWN", 150);                
            }), null);
        }
        else if (type == FL_POPUP_TYPE.JAMES)
        {
            _dragPanel.TemplatePrefab = _jamesListItem;
            _dragPanel.Init(1, (UIDraggablePanel2.ChangeIndexDelegate)((item, index) =>
            {
                JamesListItem _item = (JamesListItem)item;
                LPCommon.EllipsisLabel(ref _item._nick, "BROWN", 150);
            }), null);
        }
        else if (type == FL_POPUP_TYPE.WAKEUP)
        {
            _dragPanel.TemplatePrefab = _wakeupListItem;
            _dragPanel.Init(1, (UIDraggablePanel2.ChangeIndexDelegate)((item, index) =>
            {
                WakeupListItem _item = (WakeupListItem)item;
                LPCommon.EllipsisLabel(ref _item._nick, "BROWN", 150);
            }), null);
        }
        else
        {
            _dragPanel.TemplatePrefab = _friendListItem;
            _dragPanel.Init(500, (UIDraggablePanel2.ChangeIndexDelegate)((item, index) =>
            {
                FriendListItem _item = (FriendListItem)item;
                LPCommon.EllipsisLabel(ref _item._nick, "BROWNBRO" + index.ToString(), 180);
            }), null);
        }

        // Run after Init so the newly filled list starts from its initial scroll position.
        _dragPanel.ResetPosition();
    }

    public void DestroyItem()
    {
        _lstDisable.Clear();
        _dragPanel.RemoveAll();
    }

    public void OnCloseButtonClicked()
    {
        Logger.Log("OnCloseButtonClicked");

        // In gift mode, closing first shows a confirmation dialog, and the popup closes only from
        // that dialog's OK callback.
        if(_popupType == 2)
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_gift_popup_alert"), 
                ()=> 
                {
                    OnClosePopupButtonClicked();
                }, null, false);

                return;
        }

        OnClosePopupButtonClicked();
    }

    public void UpdateDisableList(string mid, FL_POPUP_TYPE type)
    {
        // A null id is ignored, as is any id not in LPCommon's friend dictionary.
        if (mid == null)
            return;

        Logger.Log("UpdateDisableList type = " + type + " mid = " + mid);

        
        if (LPCommon.instance._dicFriendsInfo.ContainsKey(mid))
        {
            _lstDisable.Add(mid);

            // Rows are cast by type: INVITE to FriendListItem, WAKEUP to WakeupListItem, and any
            // other type to GiftListItem. Each row greys itself only if the id matches its own.
            if (type == FL_POPUP_TYPE.INVITE)
            {
                for (int i = 0; i < _dragPanel.mList.Count; i++)
                {
                    FriendListItem item = (FriendListItem)_dragPanel.mList[i];
                    item.SendSuccess(mid);
                }
            }
            else if(type == FL_POPUP_TYPE.WAKEUP)
            {
                for (int i = 0; i < _dragPanel.mList.Count; i++)
                {
                    WakeupListItem item = (WakeupListItem)_dragPanel.mList[i];
                    item.SendSuccess(mid);
                }
            }
            else
            {
                for (int i = 0; i < _dragPanel.mList.Count; i++)
                {
                    GiftListItem item = (GiftListItem)_dragPanel.mList[i];
                    item.SendSuccess(mid);
                }
            }
        }
    }
}
