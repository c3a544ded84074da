/*
 * Shows the friend score ranking after a level result. ShowNewRecord fills a recycled scroll list
 * from the result's ranking and scrolls to the current user's row when it lies past the first
 * screenful. It also schedules the popup to close itself after eight seconds. GoToPosition springs
 * the list to a row offset and then runs an optional callback. ChangeMyPosition and
 * ChangeSamePagePostion use _myOlddata and _myNewdata to slide the user's row from its old rank to
 * its new one, pushing each row in between down one cell. When the old and new ranks fall on
 * different pages, the list first scrolls to the old row and uses the _itemprefab row as the
 * moving copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using XLua;

public class GameNewRecord : LPCommonPopup 
{
	[SerializeField]
    private UIDraggablePanel2 _scrollView;

	[SerializeField]
    private Transform _itemprefab;

    public RES_V200_PlayLevelResult _resultData;
    private Vector3 _dragPanelPos;
    private List<FRIEND_LEVEL_SCORE_RANKINGINFO> _friendDataList;

    private FRIEND_LEVEL_SCORE_RANKINGINFO _myNewdata;
    private FRIEND_LEVEL_SCORE_RANKINGINFO _myOlddata;
    private int _pageCount;
    public GameNewRecord()
	{

	}
    public override void OnDestroy()
    {
        base.OnDestroy();
        _resultData = null;
        _scrollView = null;
        _friendDataList = null;
        _myNewdata = null;
        _myOlddata = null;
    }

    public void ShowNewRecord(RES_V200_PlayLevelResult msg)
    {
        _itemprefab.gameObject.SetActive(false);
        _friendDataList = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
        // The starting panel position is saved so that its negated y can be passed as moveHeight,
        // which keeps later scroll targets relative to where the list began.
        _dragPanelPos = _scrollView.transform.localPosition;
        _resultData = msg;
        _scrollView.RemoveAll();
        _scrollView.panel.clipOffset = new Vector2(0,0);
        // One depth above the popup's own panel, so the list draws over the popup.
        _scrollView.panel.depth = panel.depth+1;
        _friendDataList = msg.lstFriendLevelScoreRanking;
        
        // myIndex stays 0 if the user is not in the list. If the user number appears more than
        // once, the last match wins.
        int myIndex = 0;
        for(int i = 0; i < _friendDataList.Count; i++)
        {
            if(_friendDataList[i].userNo == LPCommon.instance.user._number)
            {
                myIndex = i;
            }
        }

        // The callback fills each recycled list item from the ranking entry at its data index.
        _scrollView.Init(_friendDataList.Count, (LPUIListItem item, int index) => {
            GameNewRecordItem itemm = item as GameNewRecordItem;
            itemm.SetInfo(_friendDataList[index]);
        });

		_scrollView.ResetPosition();

        UIPanel p = _scrollView.GetComponent<UIPanel>();

        // The number of rows visible at once, with a partial row counted as a full one. For
        // example, a view 500 high with cells 100 high gives 5, and 520 gives 6.
        _pageCount = Convert.ToInt32(Math.Ceiling(p.GetViewSize().y/_scrollView.CellHeight));

            float moveY = -_dragPanelPos.y;
                // Scrolls only when the user's row is below the first screen. With 5 rows per
                // page, myIndex 5 (the sixth row) scrolls because 6 > 5, while myIndex 4 does not.
                if(myIndex + 1 > _pageCount)
                    GoToPosition(myIndex,260f,moveY);
        Invoke("OnCloseSelf",8f);
    }
	private void GoToPosition(float index, float strength, float moveHeight = 0f, Action next = null)
    {
        _scrollView.DisableSpring();
				
		var pos = _scrollView.transform.localPosition;
		// The target y is CellHeight × index minus moveHeight. For example, cell 100, index 7 and
		// moveHeight 200 give 500. It is rounded to whole units below.
		pos.y = _scrollView.CellHeight * index - moveHeight;
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);

		SpringPanel.Begin(_scrollView.gameObject, pos, strength, () => {
            UpdatePosition();

            if (next != null)
                next();
            // Clearing the captured callback after it runs means it runs at most once, even if the
            // spring completes again.
            next = null;
        }, null);
    }
    private void UpdatePosition()
    {
        _scrollView.UpdateCurrentPosition();
    }

    public void OnCloseSelf()
	{
        // Cancelling the pending auto-close keeps a manual close from causing a second close eight
        // seconds later.
        CancelInvoke("OnCloseSelf");
		OnClosePopupButtonClicked();
	}
    public void ShowResultPop()
    {
        GameUIControl.instance.ShowNormalLevelResultPopup(_resultData);
    }
    private void ChangeSamePagePostion(bool samepage = true)
    {
        // Acts only when the rank number went down, meaning the user moved up. With samepage the
        // user's existing row at index oldRank-1 moves. Otherwise the _itemprefab row is filled
        // with the new data and moves instead.
        if(_myOlddata.nRank > _myNewdata.nRank)
        {
            GameNewRecordItem newItem = null;
            if(samepage)
                newItem = getItem(_myOlddata.nRank-1);
            else
            {
                newItem = _itemprefab.GetComponent<GameNewRecordItem>();
                newItem.SetInfo(_myNewdata);
            }
            newItem.SetRank(_myNewdata.nRank);
            Vector3 posy = getItem(_myNewdata.nRank-1).gameObject.transform.localPosition;
            float to_posy = posy.y;
            // The move time grows with the distance but is capped at two steps. Rank 9→4 takes 0.8
            // × 2 = 1.6 s, and rank 5→4 takes 0.8 s.
            iTween.MoveTo(newItem.gameObject,iTween.Hash("y",to_posy,"islocal",true,"time",0.8f*Math.Min(2,_myOlddata.nRank - _myNewdata.nRank),"easetype",iTween.EaseType.linear));
            
            // Zero-based rows from newRank-1 up to oldRank-2 each gain one rank and slide down one
            // cell. For old rank 6 and new rank 3, that is rows 2, 3 and 4. Rows not currently
            // instantiated are skipped.
            for(int rank = _myNewdata.nRank - 1; rank < _myOlddata.nRank - 1; rank ++)
            {
                GameNewRecordItem item = getItem(rank);
                if(item == null)continue;
                item.RankAdd();
                Vector3 posyyy = item.gameObject.transform.localPosition;
                float to_posyyy = posyyy.y-_scrollView.CellHeight; 
                iTween.MoveTo(item.gameObject,iTween.Hash("y",to_posyyy,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.linear));
            }

            _friendDataList.Clear();
            _friendDataList = _resultData.lstFriendLevelScoreRanking;
        }
    }

	private void ChangeMyPosition()
	{
        // Pages are ceil(rank / rows per page). With 5 rows per page, rank 7 is page 2 and rank 4
        // is page 1.
        int oldpage = (int)Math.Ceiling(_myOlddata.nRank*1f/_pageCount);
        int newpage =(int)Math.Ceiling(_myNewdata.nRank*1f/_pageCount);
		if(newpage != oldpage)
        {
            _itemprefab.gameObject.SetActive(true);
            // The old row is hidden so it does not show alongside the template copy, which moves
            // in its place after the slow spring (strength 20) reaches the old row.
            if(getItem(_myOlddata.nRank-1))
                getItem(_myOlddata.nRank-1).transform.gameObject.SetActive(false);
            GoToPosition(_myOlddata.nRank-1,20f,-_dragPanelPos.y,()=>{
                    ChangeSamePagePostion(false);
            });
        }
        else
            ChangeSamePagePostion();
    }

    private GameNewRecordItem getItem(int idx)
    {
        // Searches only the items the scroll view currently holds. It returns null when no live
        // item has that data index.
        for(int i = 0; i < _scrollView.mList.Count; i++)
        {
            GameNewRecordItem item = _scrollView.mList[i] as GameNewRecordItem;

            if(item.Index == idx)return item;
        }
        return null;
    }
}
