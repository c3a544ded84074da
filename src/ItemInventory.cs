/*
 * Holds one inventory entry. The constructor fills name, description and usability from the reward
 * id, with a count of 0 and a cap of 99. Clone makes a shallow copy, and Use sends a use request
 * for the id.
 */
using System;

public class ItemInventory
{
    public CommonRewardType itemId;
    public InventoryGoodsType goodsType;
    public string itemName;
    public string itemDse;
    public int itemNum;
    public int itemMaxNum;
    public bool isCanUse;

    public ItemInventory(CommonRewardType id, InventoryGoodsType goodsType)
    {
        itemId = id;
		this.goodsType = goodsType;

        itemName = ItemUtils.GetItemName(id);
        itemDse = Localization.Get("lb_Inventoryitem_des_" + (int)id);
        itemNum = 0;
        itemMaxNum = 99;

        isCanUse = LPCommon.instance.IsCanUseInitiativeReward((UInt32)id);
    }

    /// <summary>
    /// This form sets only the id to NONE, leaving name and description null.
    /// </summary>
    public ItemInventory()
    {
        itemId = CommonRewardType.NONE;
    }

    public ItemInventory Clone()
    {
        return base.MemberwiseClone() as ItemInventory;
    }

    public void Use(int num = 1)
    {
        var proto = new REQ_UseInven();
        proto.rewardID = itemId;
        proto.num = num;
        NetworkController.instance.HttpAsyncCall(proto);
    }
}
