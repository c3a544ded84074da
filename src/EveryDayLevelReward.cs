/*
 * Defines the two kinds of item in the daily reward list. EveryDayLevelReward shows a tier's
 * progress label and builds a gift tip that lists the tier's rewards. Only one tip stays open at a
 * time, coordinated through the main popup's _bHideTips and _iTipsIndex. EveryDayLevelRewardNull
 * is the trailing blank item, and it forwards its clicks to the reward panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EveryDayLevelReward : LPUIListItem
{
    [SerializeField]
    private List<GameObject> _itemList = new List<GameObject>();
    private DailyLevelCollectRewardInfo _dataBean;


    public GameObject _TipsPanel;
    public UISprite _Tips;
    public GameObject _BG;
    public UILabel _count;

    public GameObject _normal;

    public GameObject _current;

    public void SetInfo(DailyLevelCollectRewardInfo dataBean, int CountMax, int index)
    {
        _dataBean = dataBean;
        SetIndex(index);

        _count.text = string.Format("{0}/{1}", CountMax, dataBean._key);

        int length = 80;

        // Rows spawned by an earlier SetInfo are found by their exact name and destroyed, so
        // reused items do not stack duplicate rows.
        for(int i=0;i<_Tips.transform.parent.childCount;i++)
        {
            if(((_Tips.transform.parent.GetChild(i)).transform).name == "everyDayWeekRewardGiftInfo(clone)")
            {
                Destroy((_Tips.transform.parent.GetChild(i)).gameObject);
            }

        }

        // Rows stack upward from y = 80 in steps of 55. With three rewards, length ends at 245 and
        // the tip height is 245 - 55 = 190.
        foreach(Reward reward in _dataBean._rewardList)
        {
            GameObject obj = Resources.Load("Prefabs/Lobby/everyDayWeekRewardGiftInfo")as GameObject;

            obj = GameObject.Instantiate(obj);
            obj.name = "everyDayWeekRewardGiftInfo(clone)";
            obj.transform.parent = _Tips.transform.parent;
            obj.transform.localPosition = new Vector3(41,length,0);
            obj.transform.localScale = Vector3.one;

            UISprite Icon = obj.transform.Find("Icon").GetComponent<UISprite>();
            Icon.spriteName = ItemUtils.GetSpriteNameByRewardType(reward.rewardType);

            UILabel Amout = obj.transform.Find("Amount").GetComponent<UILabel>();
            Amout.text = "x"+reward.rewardAmount;

            length+=55;

        }

        _Tips.SetDimensions(135,length-55);


        // Only the first item (index 0) uses the "current" look, and its tip panel is moved to a
        // fixed position.
        _normal.SetActive(index!=0);
        _current.SetActive(index==0);

        if(index == 0)
        {
            _TipsPanel.transform.localPosition = new Vector3(-16,69,0);
        }

    }

    public void onGiftPressed()
    {
        _TipsPanel.gameObject.SetActive(!_TipsPanel.gameObject.activeSelf);

        var mainPopup= PopupManager.instance.GetPopup<EveryDayLevelPopup>();
        mainPopup._bHideTips = false;
        // Records this item as the owner of the open tip, or -1 when it was just closed, so any
        // other open tip closes itself in its Update.
        mainPopup._iTipsIndex = _TipsPanel.gameObject.activeSelf? Index: -1;


    }




    void Update()
    {
        if(!_TipsPanel.gameObject.activeSelf)
        {
            return;
        }

        var mainPopup= PopupManager.instance.GetPopup<EveryDayLevelPopup>();

        // Closes the tip when the popup asked for tips to hide or another item took ownership, and
        // consumes the hide flag.
        if(mainPopup._bHideTips || mainPopup._iTipsIndex != Index)
        {
            mainPopup._bHideTips = false;
            _TipsPanel.gameObject.SetActive(false);
        }
    }





}


/**
 * 最后一个空白按钮
 */
public class EveryDayLevelRewardNull : LPUIListItem
{
    public void onClick()
    {
        PopupManager.instance.GetPopup<EveryDayLevelPopup>()._everyDayRewardPanel.ItemClicked(this.Index);
    }
}
