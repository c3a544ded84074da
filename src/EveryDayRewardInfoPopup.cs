/*
 * Shows the reward table for the daily level's rank brackets in a draggable list. SetInfo copies
 * the rank rewards, appends one participation entry with min = -1 holding partakeReward, resets
 * the list to the position captured in Start, and rebuilds it. Each item then renders its bean
 * through EveryDayRewardItem.SetInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class EveryDayRewardInfoPopup : LPCommonPopup
{
    [SerializeField] private UIDraggablePanel2 _dragPanel;

    public RES_V244_OpenDailyLevel _data;

    private List<DailyLevelRewardInfoBean> _dataList = new List<DailyLevelRewardInfoBean>();

    private Vector3 _dragPanelPos;




    void Start()
    {
        // Captures the list's starting position so each SetInfo can scroll it back there.
        _dragPanelPos = _dragPanel.transform.localPosition;
    }






    public override void ShowPopup(Action completed = null, float completedDelay = 0, bool needDayRefresh = false,
        bool ignoreAnim = false)
    {
        base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);
    }

    public void SetInfo(RES_V244_OpenDailyLevel msg)
    {
        _data = msg;
        {
            _dataList.Clear();

            _dataList = new List<DailyLevelRewardInfoBean>(_data.rewardRankList);


            DailyLevelRewardInfoBean partakeItem = new DailyLevelRewardInfoBean();
            partakeItem.min = -1;
            partakeItem.rewardList.Add(_data.partakeReward);
            _dataList.Add(partakeItem);


            _dragPanel.transform.localPosition = _dragPanelPos;

            _dragPanel.panel.clipOffset = new Vector2(0, 0);
            _dragPanel.RemoveAll();
            _dragPanel.Init(_dataList.Count, delegate (LPUIListItem item, int index)
            {
                // Rows outside the data range are left untouched.
                if (index >= 0 && _dataList.Count > index)
                {
                    var dataItem = (EveryDayRewardItem)item;
                    dataItem.SetInfo(_dataList[index]);
                }
            }, null, true, 0f, 0f);
            _dragPanel.ResetPosition();
        }
    }

    public override void OnDestroy()
    {
    }
}
