/*
 * Stores the daily-level response passed to SetData and hands the parent panel on to InitScroview,
 * which is where the scroll list would be built from that response.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一键领取奖励 tip panel
/// </summary>
public class EveryDayRewardInfoPopupPanel : MonoBehaviour 
{
    [SerializeField]
    UIDraggablePanel2 _dragPanel;
    private List<DailyLevelRewardInfoBean> _dataList = new List<DailyLevelRewardInfoBean>();
    private RES_OpenDailyLevel _data;

    void Start()
    {
    }

    public void SetData(RES_OpenDailyLevel data, UIPanel panel)
    {
        _data = data;

        // InitScroview runs after _data is assigned, so it can read the new response.
        InitScroview(panel);
    }

    /// <summary>
    /// 初始化scrollview
    /// </summary>
    public void InitScroview(UIPanel panel)
    {
    }

    void Update()
    {

    }
}
