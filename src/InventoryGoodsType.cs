/// <summary>
/// Inventory goods kinds: ITEM 0, BUFF 1, HEART 2.
/// </summary>
public enum InventoryGoodsType
{
	ITEM,
	BUFF,
	HEART
}
