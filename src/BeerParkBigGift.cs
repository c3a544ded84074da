/*
 * A gift box tied to the whole level list rather than one level. It shows the first gift box's
 * reward, becomes openable once the current medal count reaches the maximum and is not yet taken,
 * and claims with index -1. Clicks and the reward request come from BeerParkGift.
 */
using UnityEngine;

using RENVIVIA;

public class BeerParkBigGift : BeerParkGift
{
    private RES_AdvanceLevelList _curMsg;

    void Start()
    {

    }

    public override void setData(RES_AdvanceLevelInfo res_AdvanceGiftBox, RES_AdvanceLevelList msg)
    {//设置显示数据

        _curMsg = msg;
        isAward = msg.isGetGiftBox;

        openIcon.SetActive(isAward);
        closeIcon.SetActive(!isAward);

        iconUIScript.gameObject.SetActive(false);

        // With an empty gift box list, the count label and icon keep their earlier values.
        if (msg.lstGiftBox.Count>0)
        {
            num.text = msg.lstGiftBox[0].giftCount.ToString();
            ItemUtils.SetRewardTypeSprite(msg.lstGiftBox[0].giftType, iconUIScript);
        }

        

        iconUIScript.SetDimensions(80, 80);

        // Placed like the base gift: the x offset is added and y is flipped by subtracting from
        // offsetY.
        this.transform.localPosition = new Vector3(msg.giftX + BeerParkController.offsetX, BeerParkController.offsetY - msg.giftY);

        refreshState();
    }
    public override void refreshState()
    {
        // The loop animation plays only while the box is openable, matching canOpenAward.
        if (_curMsg.currentMedalCount >= _curMsg.maxMedalCount && !_curMsg.isGetGiftBox)
        {
            ani.enabled = true;
            ani.Play("beerGift");
            ani.wrapMode = WrapMode.Loop;
        }
        else
        {
            ani.enabled = false;
        }
        iconUIScript.gameObject.SetActive(false);
    }

    public override int getIndex()
    {
        return -1;
    }

    public override bool canOpenAward()
    {
        if (_curMsg.currentMedalCount >= _curMsg.maxMedalCount && !_curMsg.isGetGiftBox)
        {
            return true;
        }
        return false;
    }
}
