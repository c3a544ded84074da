/*
 * Builds the daily collect-reward strip. SetData keeps only the rewards whose threshold is above
 * the player's collected sum, then InitScroview sizes the drag panel and creates one reward object
 * per kept entry under _RewardLayer. The drag panel supplies the scrolling, and Update shifts
 * _RewardLayer to follow it. List indices are offset by one against _EveryDayLevelRewardList, and
 * ItemClicked relies on that offset.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一键领取奖励 主画面
/// </summary>
public class EveryDayRewardPanel : MonoBehaviour
{
    [SerializeField]
    UIDraggablePanel2 _dragPanel;
    //拖拽panel起始位置
    Vector3 _dragPanelPos;

    private List<DailyLevelRewardInfoBean> _dataList = new List<DailyLevelRewardInfoBean>();

    private UIPanel _panel;
    private RES_V244_OpenDailyLevel _data;

    public GameObject _RewardLayer;
    public int _collectRewardMin = 0;
    public int _collectRewardMax = 9999;
    /// <summary>
    /// Rewards still shown after filtering, in the same order as the server list.
    /// </summary>
    public List<DailyLevelCollectRewardInfo> _RewardList = new List<DailyLevelCollectRewardInfo>();
    public GameObject prefab;
    /// <summary>
    /// Reward objects created by InitScroview. Their order matches _RewardList, and they are
    /// destroyed on re-init and on Clear.
    /// </summary>
    private List<EveryDayLevelReward> _EveryDayLevelRewardList = new List<EveryDayLevelReward>();

    void Start()
    {
    }

    public void SetData(RES_V244_OpenDailyLevel data, UIPanel panel)
    {
        _data = data;
        _RewardList.Clear();
        for (int i = 0; i < _data.collectRewardList.Count; i++)
        {
            // Only thresholds above the current sum are kept. With collect_sum 12 and keys 10, 20,
            // 30, the entries for 20 and 30 remain.
            if (_data.collectRewardList[i]._key > _data.myCollectRewardReceiveStatus.collect_sum)
            {
                _RewardList.Add(_data.collectRewardList[i]);
            }
        }
        InitScroview(panel);

    }
    ///<summary>
    ///获取是否显示奖励个数弹窗
    ///</summary>
    public bool GetTipsActive()
    {
        // Returns true as soon as any reward's tips panel is active; otherwise it returns false,
        // including when there are no rewards.
        for (int i = 0; i < _EveryDayLevelRewardList.Count; i++)
        {
            if (_EveryDayLevelRewardList[i]._TipsPanel.gameObject.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 初始化scrollview
    /// </summary>
    public void InitScroview(UIPanel panel)
    {
        _dragPanel.RemoveAll();


        _panel = panel;

        // The drag panel is drawn one depth above the parent panel passed in.
        _dragPanel.panel.depth = _panel.depth + 1;
        _dragPanel.transform.localPosition = Vector3.zero;

        // The list gets one slot more than there are rewards, and its item callback is empty. The
        // visible rewards are the separate objects created below, and ItemClicked subtracts one to
        // match them.
        _dragPanel.Init(_RewardList.Count+1, delegate(LPUIListItem item, int index)
        {
        },
            null, false, 0, 0, null, null, null);
        _dragPanel.ResetPosition();
        // Objects from an earlier call are destroyed first so repeated SetData calls do not stack
        // duplicates.
        for (int i = 0; i < _EveryDayLevelRewardList.Count; i++)
        {
            GameObject.Destroy(_EveryDayLevelRewardList[i].gameObject);
        }
        _EveryDayLevelRewardList.Clear();
        for (int i = 0; i < _RewardList.Count; i++)
        {
            var RewardItem = NGUITools.AddChild(_RewardLayer, prefab).GetComponent<EveryDayLevelReward>();
            // Rewards are laid out 220 units apart on x, so the third reward sits at 440.
            RewardItem.transform.localPosition = new Vector2(i * 220, 0);
            RewardItem.SetInfo(_RewardList[i], _data.myCollectRewardReceiveStatus.collect_sum, i);
            _EveryDayLevelRewardList.Add(RewardItem);
        }

    }

    void Update()
    {
        // The layer moves by the negative of the clip offset, so the reward objects scroll in step
        // with the drag panel.
        _RewardLayer.transform.localPosition = new Vector2(-_dragPanel.panel.clipOffset.x,0);
    }
    /// <summary>
    /// 打开关闭tips
    /// </summary>
    /// <param name="index"></param>
    public void ItemClicked(int index)
    {
        // Index 0 is the extra list slot and does nothing. Index 1 toggles the first reward's
        // gift.
        if (index > 0)
        {
            _EveryDayLevelRewardList[index-1].onGiftPressed();
        }
    }
    public void Clear()
    {
        _dragPanel.RemoveAll();
        // The clip offset goes back to zero so the next InitScroview starts from the left edge.
        _dragPanel.panel.clipOffset = new Vector2(0f,0f);

        for (int i = 0; i < _EveryDayLevelRewardList.Count; i++)
        {
            GameObject.Destroy(_EveryDayLevelRewardList[i].gameObject);
        }
        _EveryDayLevelRewardList.Clear();
    }
}
