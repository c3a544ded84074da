/*
 * Shows a popup of five exchangeable rewards and the player's remaining points. Awake builds the
 * slot list once: the main item first, then four common items cloned under the grid, all of them
 * hidden. InitPopup sends a request whose period, turntable id and reward id come from the open
 * TurntableActivityPopup. SetInfo fills and shows the slots from the reply, then reads the
 * remaining points from that same turntable popup. UpdateItemData refreshes only the slot matching
 * an exchanged reward.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class IntegralExchangePopup : LPCommonPopup
{
    [SerializeField] private UILabel _label;             // 剩餘積分
    [SerializeField] private Transform _itemMain;        // 大獎item
    [SerializeField] private Transform _itemCommon;      // 通用item
    [SerializeField] private UIGrid _grid;

    private List<AwardItem> _awardItem = new List<AwardItem>();
    /// <summary>
    /// One main item plus ITEMCOUNT - 1 cloned common items, so _awardItem holds five entries.
    /// </summary>
    private const int ITEMCOUNT = 5;


    public override void Awake()
    {
        base.Awake();
        InitAwardItem();
    }


    /// <summary>
    /// 开启界面（刷新）
    /// </summary>
    public void InitPopup()
    {
        REQ_GetAcceptedMaterialRewards reqMsg = new REQ_GetAcceptedMaterialRewards();
        reqMsg.nUserNo = LPCommon.instance.user._number;
        
        // A TurntableActivityPopup must be obtainable here, because its fields fill three of the
        // request's fields.
        var selectPopup = PopupManager.instance.GetPopup<TurntableActivityPopup>();
        reqMsg.period = selectPopup._period;
        reqMsg.turnTableId = selectPopup._turnTableId;
        reqMsg.acceptRewardId = selectPopup._acceptRewardId;
        NetworkController.instance.HttpAsyncCall(reqMsg, true);
    }

    public void SetInfo(RES_GetAcceptedMaterialRewards msg)
    {
        Logger.Log("IntegralExchangePopup  str ");
        SetItemData(msg);
        var turnPopup = PopupManager.instance.GetPopup<TurntableActivityPopup>();
        SetRemainAmount((int)turnPopup._remainingIntegral);
    }


    public void SetItemData(RES_GetAcceptedMaterialRewards msg)
    {
        // Reply entry i goes to slot i, so the first reward lands on the main item; the reply list
        // needs at least five entries.
        for (int i = 0; i < ITEMCOUNT; i++)
        {
            _awardItem[i].SetInfo(msg.turnTableMaterialRewardList[i], msg);
            _awardItem[i].gameObject.SetActive(true);
        }

        _grid.Reposition();
    }


    /// <summary>
    /// 设置剩余积分数量
    /// </summary>
    public void SetRemainAmount(int amount)
    {
        _label.text = amount.ToString();
    }



    /// <summary>
    /// 兑换刷新
    /// </summary>
    /// <param name="msg"></param>
    public void UpdateItemData(RES_AcceptMaterialReward msg)
    {
        if (msg != null)
        {
            var msgElement = msg.turnTableMaterialReward.turnTableMaterialReward.getTurnTableMaterialRewardBean().getId();
            // Reward ids are 1-based: id 1 updates the main item at index 0, and id 3 updates
            // _awardItem[2].
            _awardItem[msgElement - 1].UpdateAwardItemData(msg);
        }
    }


    private void InitAwardItem()
    {
        if (_awardItem == null)
        {
            _awardItem = new List<AwardItem>();
        }
        _awardItem.Clear();

        // Added first so the main item sits at index 0, matching the reply order that SetItemData
        // uses.
        _awardItem.Add(_itemMain.GetComponent<AwardItem>());
        _itemMain.gameObject.SetActive(false);

        for (int i = 0; i < ITEMCOUNT - 1; i++)
        {
            // Each clone is parented to the grid and named awardItem_0 to awardItem_3.
            var obj = NGUITools.AddChild(_grid.gameObject, _itemCommon.gameObject);
            obj.name = "awardItem_" + i;
            obj.SetActive(false);
            _awardItem.Add(obj.transform.GetComponent<AwardItem>());
        }
        _grid.Reposition();
    }


    public override void OnDestroy()
    {
        base.OnDestroy();
        _label = null;
        _itemMain = null;
        _itemCommon = null;
        _grid = null;
        if (_awardItem != null)
        {
            _awardItem.Clear();
        }
    }
}
