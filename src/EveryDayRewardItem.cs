/*
 * Fills one reward-list row from a DailyLevelRewardInfoBean. SetInfo first hides every reward
 * slot, then UpdateView writes the range label and turns on one slot per reward, up to the number
 * of slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一键领取奖励 リスト要素
/// </summary>
public class EveryDayRewardItem : LPUIListItem
{
    //区间label
    [SerializeField]
    UILabel _label;
    //奖励显示对象
    [SerializeField]
    List<GameObject> _itemList = new List<GameObject>();

    private DailyLevelRewardInfoBean _dataBean;

    void OnDestory()
    {
        _label = null;
        if (_itemList.Count > 0)
        {
            _itemList.Clear();
            _itemList = null;
        }
        _dataBean = null;
    }

    /// <summary>
    /// 情報をセットする
    /// </summary>
    public void SetInfo(DailyLevelRewardInfoBean dataBean)
    {
        // Every slot is hidden first so that slots left over from a longer earlier reward list do
        // not stay visible.
        for (int i = 0; i < _itemList.Count; i++)
        {
            _itemList[i].SetActive(false);
        }
        _dataBean = dataBean;

        UpdateView();
    }

    public void UpdateView()
    {
        // A min of -1 selects the desc_3 text with no numbers. Equal bounds select desc_1 with one
        // value, so min 5 and max 5 gives desc_1 filled with 5. Any other pair selects desc_2
        // filled with both bounds.
        if (_dataBean.min == -1)
        {
            _label.text = Localization.Get("lb_everyda_reward_desc_3");
        }
        else if(_dataBean.min == _dataBean.max)
        {
            _label.text = string.Format(Localization.Get("lb_everyda_reward_desc_1"), _dataBean.min);
        }
        else
        {
            _label.text = string.Format(Localization.Get("lb_everyda_reward_desc_2"), _dataBean.min, _dataBean.max);
        }

        for (int i = 0; i < _dataBean.rewardList.Count; i++)
        {
            // Rewards beyond the slot count are dropped. With 5 rewards and 4 slots, only the
            // first 4 are shown.
            if (i >= _itemList.Count )
            {
                break;
            }

            var item = _itemList[i];
            item.SetActive(true);
            // Each slot object must have children named "icon" and "Label"; the icon comes from
            // the reward type and the label from the amount.
            var sprite = item.transform.Find("icon").GetComponent<UISprite>();
            sprite.spriteName = ItemUtils.GetSpriteNameByRewardType(_dataBean.rewardList[i].rewardType);

            var label = item.transform.Find("Label").GetComponent<UILabel>();
            label.text = _dataBean.rewardList[i].rewardAmount.ToString();
        }
    }
}
