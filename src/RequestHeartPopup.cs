/*
 * Lists the game friends for heart requests and disables those already asked. InitPopup copies the
 * given mids into _lstDisable and calls SetInfo. SetInfo clears the panel and builds one row per
 * entry of the game friend list, filling each with its mid and whether that mid is disabled.
 * UpdateDisableList adds a mid and tells every built row through SetRequest.
 */
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;

public class RequestHeartPopup : LPCommonPopup
{
    public UIDraggablePanel2 _dragPanel;
    public GameObject _noFriends;

    //하트를 보낸 목록 리스트
    List<string> _lstDisable = new List<string>();

    Dictionary<int, string> _dicFriendIndex = new Dictionary<int, string>();

    public override void OnDestroy()
    {
        base.OnDestroy();
        _dragPanel = null;
        _noFriends = null;

        _lstDisable.Clear();
        _lstDisable = null;
        _dicFriendIndex.Clear();
        _dicFriendIndex = null;
    }

    public void SetInfo()
    {
        DestroyItem();

        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = new Vector3(5.0f, 0, 0);
        _dragPanel.panel.clipOffset = new Vector2(0f, 0f);

        int itemCount = LPCommon.instance._lstGameFriends.Count;
		if (itemCount == 0)
        {
            _noFriends.SetActive(true);
        }
        else
        {
            _noFriends.SetActive(false);

            _dragPanel.Init(itemCount, (item, index) =>
            {
                // The callback reads the shared friend list again, so indices outside its current
                // size are skipped.
                if (index >= 0 && LPCommon.instance._lstGameFriends.Count > index)
                {
                    RequestFriendListItem listItemRef = (RequestFriendListItem)item;
                    string mid = LPCommon.instance._lstGameFriends[index];

                    Logger.Log("mid = " + mid + " _lstDisable count = " + _lstDisable.Count + "  _lstDisable.Contains(key) = " + _lstDisable.Contains(mid));

                    listItemRef.SetInfo(mid, _lstDisable.Contains(mid));
                }
            }, null, true);
        }
    }

    public void InitPopup(List<string> lstFriendMidList)
    {
        _lstDisable.Clear();
        for (int i = 0; i < lstFriendMidList.Count; ++i)
        {
            _lstDisable.Add(lstFriendMidList[i]);
        }

        Logger.Log("InitPopup _lstDisable count = " + lstFriendMidList.Count);
        SetInfo();
    }

    public void UpdateDisableList(string mid)
    {
        // Only mids present in the friend dictionary are recorded and passed to the rows.
        if(LPCommon.instance._dicFriendsInfo.ContainsKey(mid))
        {
            _lstDisable.Add(mid);

            for(int i=0; i<_dragPanel.mList.Count; ++i)
            {
                RequestFriendListItem j = (RequestFriendListItem)(_dragPanel.mList[i]);
                j.SetRequest(mid);
            }
        }
    }

    private void DestroyItem()
    {
		_dicFriendIndex.Clear();
        _dragPanel.RemoveAll();
    }

    public void OnCloseButtonClicked()
    {
        // Clearing the panel is handed to SetDelegate rather than done before the close call.
        SetDelegate(()=>
        {
            DestroyItem();
        });
        OnClosePopupButtonClicked();
    }

    public void OnPlayTapButtonSound()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
    }
}
