/*
 * Shows recommended partners in a scrollable list. ShowPopup passes InitPanel as the base
 * completion callback, so REQ_RecommendFriends is sent once the popup is shown.
 * OnReceivereCommendFriends refills lst and rebuilds the scroll view, whose rows bind by index
 * into lst. Single and add-all replies find entries in lst by number, disable the matching visible
 * row and mark the entry as sent, so rows created later by index show the disabled state too.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class PartnerRecoPopup : LPCommonPopup
{
    public UIDraggablePanel2 scrollView;

    public UILabel myIDLabel;

    /// <summary>
    /// Captured in Awake and restored on every refill, so each new list starts from the original
    /// scroll position.
    /// </summary>
    private Vector3 _dragPanelPos;

    private List<RES_RecommonedFriendData> lst;

    public GameObject EmptyObj;

    public override void Awake()
    {
        base.Awake();

        lst = new List<RES_RecommonedFriendData>();

        _dragPanelPos = scrollView.transform.localPosition;

        myIDLabel.text = Tools.XorUserNo(LPCommon.instance.user._number);
    }
    public void OnShareIDHandler()
    {
        if (LobbyUIControl.instance)
        {
            PopupManager.instance.ShowPopup<SharedPopup>();
        }
    }
    public void InitPanel()
    {
        REQ_RecommendFriends req = new REQ_RecommendFriends();
        req.userNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
    }

    public override void ShowPopup(System.Action completed = null, float completedDelay = 0, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        // The caller's completed callback is not forwarded. InitPanel is passed in its place, so
        // the recommendation request goes out when the show completes.
        base.ShowPopup(InitPanel, completedDelay, needDayRefresh, ignoreAnim);

        // The popup's x position is forced to -10, keeping its current y and z.
        _popup.transform.localPosition = new Vector3(-10, _popup.transform.localPosition.y, _popup.transform.localPosition.z);

        this.SetDelegate(this.Clear, false);
    }

    public void Clear()
    {
        _closed = null;

        if (scrollView.panel)
        {
            scrollView.RemoveAll();
        }
    }
    
    public void OnReceivereCommendFriends(RES_RecommendFriends msg)
    {
        // With an empty reply, only EmptyObj is shown and the rows already in the scroll view are
        // left as they were.
        if (msg.lst.Count <= 0)
        {
            if (this.EmptyObj != null)
            {
                this.EmptyObj.gameObject.SetActive(true);
            }
        }
        else
        {
            EmptyObj.gameObject.SetActive(false);
            lst.Clear();
            // Two passes put entries with no request sent first, then those already requested,
            // keeping server order within each group. For example, [A sent, B, C sent, D] becomes
            // [B, D, A, C].
            for (int i = 0; i < msg.lst.Count; i++)
            {
                if (!msg.lst[i].isSendAddReq)
                {
                    lst.Add(msg.lst[i]);
                }
            }
            for (int i = 0; i < msg.lst.Count; i++)
            {
                if (msg.lst[i].isSendAddReq)
                {
                    lst.Add(msg.lst[i]);
                }
            }
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0f, 0f);
            scrollView.transform.localPosition = _dragPanelPos;
            // The scroll panel gets a depth one above the popup's panel, so the rows draw over it.
            scrollView.panel.depth = panel.depth + 1;
            // Creates rows for lst.Count entries. The callback binds each row to lst at the row's
            // index.
            scrollView.Init(lst.Count, (item, index) =>
            {
                var pItem = item as PartnerRecoListItem;
                pItem.SetInfo(lst[index]);
            });

            scrollView.ResetPosition();
            if (!scrollView.enabled)
            {
                scrollView.DisableSpring();
            }
        }
    }

    public void OnReceiveSendAddFriend(RES_SendAddFriend msg)
    {
        // Finds the entry by number, then the visible row whose Index matches. If no visible row
        // matches, only the data flag changes, and SetInfo shows the button disabled when that row
        // is bound later.
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].number.Equals(msg.friendNo))
            {
                for (int j = 0; j < scrollView.mList.Count; j++)
                {
                    if (scrollView.mList[j].Index == i)
                    {
                        var item = scrollView.mList[j] as PartnerRecoListItem;
                        item.SetBtnState(false);
                        break;
                    }
                }
                lst[i].isSendAddReq = true;
                break;
            }
        }
    }

    public void OnReceiveSendAddAllFriend(RES_SendAddAllFriend msg)
    {
        // fids is a comma-separated list of numbers. Each one is parsed and matched against entry
        // numbers, using the same row update as the single reply.
        if (string.IsNullOrEmpty(msg.fids))
            return;
        
        string[] list = msg.fids.Split(',');
        for (int i = 0, count = list.Length; i < count; i++)
        {
            for (int j = 0; j < lst.Count; j++)
            {
                if (lst[j].number.Equals(int.Parse(list[i])))
                {
                    for (int k = 0; k < scrollView.mList.Count; k++)
                    {
                        if (scrollView.mList[k].Index == j)
                        {
                            var item = scrollView.mList[k] as PartnerRecoListItem;
                            item.SetBtnState(false);
                            break;
                        }
                    }
                    lst[j].isSendAddReq = true;
                    break;
                }
            }
        }
        
    }

    /// <summary>
    /// Sends one request to add every recommended partner. The server's list of ids comes back
    /// through OnReceiveSendAddAllFriend.
    /// </summary>
    public void OnClickQuick()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        //networking
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        REQ_SendAddAllFriend msg = new REQ_SendAddAllFriend();
        msg.nUserNo = LPCommon.instance.user._number;
        NetworkController.instance.HttpAsyncCall(msg, true, false, -1, "rest/");
    }
}
