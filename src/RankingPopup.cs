/*
 * Shows the friend ranking in a scrolling panel and switches between medal and level rankings.
 * InitPopup clears old rows, records which rows already have a heart pending, and sets the toggle
 * buttons and type. It then builds the list, whose callback fills each row through
 * RankingListItem.SetInfo. Clicking a toggle updates the buttons and _rankType and sends a new
 * ranking request. UpdateDisableList records a sent heart by index and tells every built row.
 */
using UnityEngine;
using System.Collections.Generic;
using RENVIVIA;

public class RankingPopup : LPCommonPopup
{
    public UIDraggablePanel2 _dragPanel;
    public GameObject _rankingList;
    public GameObject _noFriends;
    public GameObject _checkMedal;
    public GameObject _uncheckMedal;
    public GameObject _checkLevel;
    public GameObject _uncheckLevel;

    [HideInInspector]
    public byte _rankType;

    //하트를 보낸 목록 리스트
    List<int> _lstDisable = new List<int>();

    public override void OnDestroy()
    {
        base.OnDestroy();
        _dragPanel = null;
        _rankingList = null;
        _noFriends = null;
        _checkMedal = null;
        _uncheckMedal = null;
        _checkLevel = null;
        _uncheckLevel = null;

        _lstDisable.Clear();
        _lstDisable = null;
    }

    public void InitPopup(RES_FriendRanking info)
    {
        Logger.Log(" RES_FriendRanking InitPopup type = " + info.nRankingType);

        DestroyItem();

        // E.g. remainGiveHPSec values {0, 120, 0} give _lstDisable = {1}, so only the second row
        // starts with the sent icon.
        for (int i = 0; i < info.lstFriendRanking.Count; i++)
        {
            if (info.lstFriendRanking[i].remainGiveHPSec != 0)
                _lstDisable.Add(i);
        }

        // This must run before _rankType is assigned: SetRankingButton returns early when the type
        // already equals _rankType, so the toggles would not update.
        SetRankingButton((RankingType)info.nRankingType);
        _rankType = info.nRankingType;
        SetInfo(info.lstFriendRanking);
    }

    public void SetInfo(List<FRIEND_RANKINGINFO> lstFriendLevelRanking)
    {
        Logger.Log("lstFriendLevelRanking count = " + lstFriendLevelRanking.Count);

        if (lstFriendLevelRanking.Count == 0)
        {
            _noFriends.SetActive(true);
        }
        else
        {
            _noFriends.SetActive(false);
            _dragPanel.transform.localPosition = new Vector3(2.0f, -33.0f, 0);
            // Places the list panel one depth above the popup's own panel.
            _dragPanel.panel.depth = panel.depth + 1;
            _dragPanel.panel.clipOffset = new Vector2(0f, 0f);
            // The item callback fills the row from the friend's entry at its index.
            _dragPanel.Init(lstFriendLevelRanking.Count, (item, index) =>
            {
                RankingListItem listItem = (RankingListItem)item;
                // The rank text and medal are reset here, then SetInfo sets them again from the
                // entry.
                listItem._rank.text = index.ToString();
                listItem._medal.gameObject.SetActive(false);
                listItem.SetInfo(lstFriendLevelRanking[index], _rankType, _lstDisable.Contains(index));

            }, null, true);
            _dragPanel.ResetPosition();
        }
    }

    public void DestroyItem()
    {
        _lstDisable.Clear();
        _dragPanel.RemoveAll();
    }

    public void OnCloseButtonClicked()
    {
        OnClosePopupButtonClicked();
    }

    public void UpdateDisableList(int friendIndex)
    {
        // The index is kept so rows filled later also start disabled; rows already built are
        // updated through SetSendHeart.
        _lstDisable.Add(friendIndex);

        for(int i=0; i<_dragPanel.mList.Count; ++i)
        {
            RankingListItem j = (RankingListItem)(_dragPanel.mList[i]);
            j.SetSendHeart(friendIndex);
        }
    }

	public void OnMedalRankingClicked()
    {
        // Clicking the active type does nothing. Otherwise the toggles and _rankType change at
        // once, before the request with offset 0 is sent.
        if (_rankType == (byte)RankingType.RT_MEDAL)
        {
            return;
        }
            

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // RT_MEDAL 2
        SetRankingButton(RankingType.RT_MEDAL);

        REQ_FriendRanking req = new REQ_FriendRanking();
        req.nUserNo = LPCommon.instance.user._number;
        req.rankingOffset = 0;
        req.nRankingType = (byte)RankingType.RT_MEDAL;

        NetworkController.instance.HttpAsyncCall(req, true);
    }

    //레벨 랭킹
    public void OnLevelRankingClicked()
    {
        if (_rankType == (byte)RankingType.RT_LEVEL)
        {
            return;
        }

        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        SetRankingButton(RankingType.RT_LEVEL);

        REQ_FriendRanking req = new REQ_FriendRanking();
        req.nUserNo = LPCommon.instance.user._number;
        req.rankingOffset = 0;
        req.nRankingType = (byte)RankingType.RT_LEVEL;

        NetworkController.instance.HttpAsyncCall(req, true);
    }

    void SetRankingButton(RankingType type)
    {
        // When the type matches the one already recorded, nothing changes. Otherwise the checked
        // pair for the chosen type is shown and the other pair is unchecked.
        if ((byte)type == _rankType)
        {
            return;
        }

        if (type == RankingType.RT_MEDAL)
        {
            _checkMedal.SetActive(true);
            _uncheckMedal.SetActive(false);
            _checkLevel.SetActive(false);
            _uncheckLevel.SetActive(true);
        }
        else
        {
            _checkMedal.SetActive(false);
            _uncheckMedal.SetActive(true);
            _checkLevel.SetActive(true);
            _uncheckLevel.SetActive(false);
        }

        _rankType = (byte)type;
    }
}
