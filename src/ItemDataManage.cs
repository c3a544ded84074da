/*
 * Keeps the player's items as a grid of stack slots split into pages of 16. ItemInventoryData is a
 * lazily created singleton that holds one template per known reward type, the player's reward
 * dictionary and its keys sorted by enum value. ItemDataManage, also a lazy singleton, merges
 * incoming rewards into its own dictionary and shares it with ItemInventoryData.InitItemData. It
 * then rebuilds the grid through GetPageCount, InitInventoryCell, InitInventoryData and
 * InitPageData, each relying on what the previous step left behind. Slots whose itemId is the
 * enum's zero value count as empty.
 */
using System;
using System.Collections.Generic;
using RENVIVIA;

public  class ItemInventoryData
{
	private static ItemInventoryData _instance ;
	//ItemBase数据
	public Dictionary<CommonRewardType, ItemInventory> itemBaseDataDic;
	//玩家拥有的item信息列表
	public Dictionary<CommonRewardType, Reward> _itemDataDic;

	/// <summary>
	/// Keys of _itemDataDic in ascending enum order, rebuilt on each InitItemData call; slot order
	/// follows this list.
	/// </summary>
	public List<CommonRewardType> _itemIdList;

	private bool isLoad = false;

	public static ItemInventoryData instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ItemInventoryData();
			}
			return _instance;
		}
	}
	public ItemInventoryData()
	{
		_itemDataDic = new Dictionary<CommonRewardType, Reward>();
		_itemIdList = new List<CommonRewardType> ();
		if (itemBaseDataDic == null)
		{
			itemBaseDataDic = new Dictionary<CommonRewardType, ItemInventory>();
		}
		itemBaseDataDic.Clear();
		// Each reward type can appear only once, because Add throws on a duplicate key;
		// AddItemById ignores any type not listed here.
		itemBaseDataDic.Add(CommonRewardType.CRT_HEART, new ItemInventory(CommonRewardType.CRT_HEART, InventoryGoodsType.HEART));
		itemBaseDataDic.Add(CommonRewardType.CRT_ADDMOVE_THREE, new ItemInventory(CommonRewardType.CRT_ADDMOVE_THREE, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_RAINBOW_BALL, new ItemInventory(CommonRewardType.CRT_RAINBOW_BALL, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_MIX_BALL, new ItemInventory(CommonRewardType.CRT_MIX_BALL, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_ADDMOVE_FIVE, new ItemInventory(CommonRewardType.CRT_ADDMOVE_FIVE, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_HAMMER, new ItemInventory(CommonRewardType.CRT_HAMMER, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_MAGICSTICK, new ItemInventory(CommonRewardType.CRT_MAGICSTICK, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_REFRESH, new ItemInventory(CommonRewardType.CRT_REFRESH, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR, new ItemInventory(CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR, InventoryGoodsType.BUFF));
		itemBaseDataDic.Add(CommonRewardType.CRT_MAGIC_HAND, new ItemInventory(CommonRewardType.CRT_MAGIC_HAND, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_BOMB_TRIGGER, new ItemInventory(CommonRewardType.CRT_BOMB_TRIGGER, InventoryGoodsType.ITEM));
		itemBaseDataDic.Add(CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR, new ItemInventory(CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR, InventoryGoodsType.BUFF));
		itemBaseDataDic.Add(CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR, new ItemInventory(CommonRewardType.CRT_MOVE_BUFF_FREE_2HOUR, InventoryGoodsType.BUFF));
		itemBaseDataDic.Add(CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR, new ItemInventory(CommonRewardType.CRT_TIMEBASE_FREEHEART_2HOUR, InventoryGoodsType.BUFF));
		itemBaseDataDic.Add(CommonRewardType.CRT_MAP_KEY, new ItemInventory(CommonRewardType.CRT_MAP_KEY, InventoryGoodsType.ITEM));
	}

	public void InitItemData(Dictionary<CommonRewardType, Reward> rewardDic)
	{
		// Stores the caller's dictionary itself, so both singletons share one instance and see
		// each other's changes.
		_itemDataDic = rewardDic;
		if(_itemIdList == null)
		{
			_itemIdList = new List<CommonRewardType>();
		}
		_itemIdList.Clear();
		foreach(var kvp in _itemDataDic)
		{
			_itemIdList.Add(kvp.Key);
		}
		_itemIdList.Sort((CommonRewardType x, CommonRewardType y) => {
			return x.CompareTo(y);	
		});
		Logger.Log(" InitItemData _itemDataDic.Count " + _itemDataDic.Count);
		if(!isLoad)
		{
			isLoad = true;
		}

		Logger.Log(" InitItemData itemDataDic.Count " + itemBaseDataDic.Count);

	}
}

public class ItemDataManage 
{

	private static ItemDataManage _instance;
	public static ItemDataManage instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ItemDataManage();
			}
			return _instance;
		}
	}

	public List<ItemInventory> inventoryList;
	private List<List<ItemInventory>> _pageItemList;
	/// <summary>
	/// Slots per page; ITEMLIMTCOUNT is the per-slot amount GetPageCount assumes when it counts
	/// slots.
	/// </summary>
	int PAGECOUNT = 16;
	int ITEMLIMTCOUNT = 99;
	int page;

	public Dictionary<CommonRewardType, Reward> _userInvenDataDic;
	public Dictionary<CommonRewardType, USER_ITEM> _userInventoryDic;

	public ItemDataManage()
	{
		inventoryList = new List<ItemInventory>();
		_pageItemList = new List<List<ItemInventory>>();
		_userInvenDataDic = new Dictionary<CommonRewardType, Reward> ();
		_userInventoryDic = new Dictionary<CommonRewardType, USER_ITEM>();
	}

	public void ClearData()
	{
		if(_userInvenDataDic != null)
		{
			_userInvenDataDic.Clear();
		}
	}

	/// <summary>
	/// Merges rather than replaces: an existing key only has its rewardAmount overwritten, a new
	/// key stores the incoming Reward object, and keys missing from rewardDic keep their old
	/// amounts.
	/// </summary>
	public void InitInventoryData(Dictionary<CommonRewardType, Reward> rewardDic)
	{
		if( _userInvenDataDic == null)
		{
			_userInvenDataDic = new Dictionary<CommonRewardType, Reward>();	
			_userInvenDataDic.Clear();
		}
		foreach(var kvp in rewardDic)
		{
			if(_userInvenDataDic.ContainsKey(kvp.Key))
			{
				_userInvenDataDic[kvp.Key].rewardAmount = kvp.Value.rewardAmount;
			}
			else
			{
				_userInvenDataDic.Add(kvp.Key, kvp.Value);
			}
		}

		ItemInventoryData.instance.InitItemData(_userInvenDataDic);
		// The rebuild steps run in this order because the cell count comes from page, the units
		// then fill those cells, and the pages slice the filled list.
		inventoryList.Clear();
		page = GetPageCount();
		InitInventoryCell();
		InitInventoryData();
		InitPageData();
	}

	/// <summary>
	/// Each positive amount takes ceil(amount / 99) slots, and the page count is ceil(slots / 16).
	/// For example, amounts 250 and 5 give 3 + 1 = 4 slots and 1 page, while a zero amount takes
	/// none. The result is also stored in page.
	/// </summary>
	public int GetPageCount()
	{
		page = 0;
		int cnt = 0;
		int count = ItemInventoryData.instance._itemIdList.Count;
		for(int i = 0 ; i < count ; i++)
		{
			int rewardNum = (int)(_userInvenDataDic[ItemInventoryData.instance._itemIdList[i]].rewardAmount);
			if(rewardNum > ITEMLIMTCOUNT )
			{
				cnt += rewardNum%ITEMLIMTCOUNT == 0 ? rewardNum/ITEMLIMTCOUNT : rewardNum/ITEMLIMTCOUNT + 1;
			}
			else if(rewardNum > 0)	
			{
				cnt ++ ;
			}
		}
		page += cnt % PAGECOUNT > 0 ? cnt/PAGECOUNT + 1 : cnt/PAGECOUNT;
		return page;
	}

	public void InitInventoryCell()
	{
		// Fills inventoryList with page * 16 blank slots; later steps replace entries but never
		// change the count.
		for (int i = 0; i < page*PAGECOUNT; i++)
		{
			inventoryList.Add(new ItemInventory());
		}
	}

	public void InitInventoryData()
	{
		int count = ItemInventoryData.instance._itemIdList.Count;
		for(int a = 0 ; a < count ; a++)
		{
			int rewardNum = (int)_userInvenDataDic[ItemInventoryData.instance._itemIdList[a]].rewardAmount;
			// AddItemById runs once per unit, so an amount of 250 means 250 placements, each
			// scanning the slot list.
			for(int b = 0 ; b < rewardNum ; b ++)
			{
				AddItemById(_userInvenDataDic[ItemInventoryData.instance._itemIdList[a]].rewardType);
			}
		}
		
	}
	public void InitPageData()
	{
		if(_pageItemList == null)
		{
			_pageItemList = new List<List<ItemInventory>>();
		}
		_pageItemList.Clear();
		for (int i = 0; i < page; i++)
		{
			List<ItemInventory> SubList = new List<ItemInventory>();
			for (int j = 0; j < PAGECOUNT; j++)
			{
				// Index i * 16 + j stays in range because inventoryList holds exactly page * 16
				// entries; the page lists share the same slot objects.
				SubList.Add(inventoryList[i * PAGECOUNT + j]);
			}
			_pageItemList.Add(SubList);
		}
	}

	public List<List<ItemInventory>> GetPageItemList()
	{
		return _pageItemList;
	}

	/// <summary>
	/// Builds one USER_ITEM per template type, using the player's rewardAmount when present and
	/// otherwise the template's itemNum. Types the player holds that have no template are left out.
	/// If _userInvenDataDic is null, the previous result is returned unchanged.
	/// </summary>
	public Dictionary<CommonRewardType, USER_ITEM> GetDicItemConversionUSERITEM()
	{
		if(_userInvenDataDic != null)
		{
			if(_userInventoryDic == null)
			{
				_userInventoryDic = new Dictionary<CommonRewardType, USER_ITEM>();
			}
			_userInventoryDic.Clear();
			foreach (var kvp in ItemInventoryData.instance.itemBaseDataDic) {	//清空 给到初始值
				USER_ITEM userItem = new USER_ITEM ();
				userItem.nItemType = kvp.Key;
				if (_userInvenDataDic.ContainsKey (kvp.Key)) {
					userItem.nRemainCount = _userInvenDataDic [kvp.Key].rewardAmount;
				} else {
					userItem.nRemainCount = (uint)kvp.Value.itemNum;
				}
				if (_userInventoryDic.ContainsKey (userItem.nItemType)) {
					_userInventoryDic [userItem.nItemType] = userItem;
				} else {
					_userInventoryDic.Add (userItem.nItemType, userItem);
				}
			}
		}
		return _userInventoryDic;
	}
		
	/// <summary>
	/// Places one unit of a template type. If any slot already holds the type, the first such slot
	/// below its itemMaxNum gets +1; otherwise the first zero-itemId slot receives a template clone
	/// with itemNum raised by 1. If that pass places nothing, a second pass uses the first slot
	/// whose itemName is null, and with no such slot the unit is dropped.
	/// </summary>
	public void AddItemById(CommonRewardType id)
	{
		
		if (ItemInventoryData.instance.itemBaseDataDic.ContainsKey(id))
		{
			int count = inventoryList.Count;
			int i = 0;
			for (; i < count; i++)
			{
				if (IsInventoryContains(id))
				{
					if (inventoryList[i].itemId == id && inventoryList[i].itemNum < inventoryList[i].itemMaxNum)
					{
						inventoryList[i].itemNum += 1;
						break;
					}
				}
				else if (inventoryList[i].itemId == default(CommonRewardType))
				{
					ItemInventory itemInventory = ItemInventoryData.instance.itemBaseDataDic[id].Clone();
					inventoryList[i] = itemInventory;
					inventoryList[i].itemNum += 1;
					break;
				}
			}
			if (i == count)
			{
				i = 0;
				for (; i < count; i++)
				{
					if (inventoryList[i].itemName == null)
					{
						ItemInventory itemInventory = ItemInventoryData.instance.itemBaseDataDic[id].Clone();
						inventoryList[i] = itemInventory;
						inventoryList[i].itemNum += 1;
						break;
					}
				}
			}
		}
		
        
	}

	/// <summary>
	/// Clears the whole first stack of this type, not one unit; page lists built earlier keep the
	/// old slot object until InitPageData runs again.
	/// </summary>
	public void RemoveItem(CommonRewardType id)
	{
		int count = inventoryList.Count;
		for (int j = 0; j < count; j++)
		{
			if (inventoryList[j].itemId == id)
			{
				inventoryList[j] = new ItemInventory();
				break;
			}
		}
	}

	/// <summary>
	/// Returns the live slot object, so edits change the inventory; with no match, a new
	/// ItemInventory outside the list is returned.
	/// </summary>
	public ItemInventory GetItemById(CommonRewardType id)
	{
		int count = inventoryList.Count;
		for (int j = 0; j < count; j++)
		{
			if (inventoryList[j].itemId == id)
			{
				return inventoryList[j];
			}
		}
		return new ItemInventory();
	}

	public bool IsInventoryContains(CommonRewardType id)
	{
		bool flag = false;
		int count = inventoryList.Count;
		for (int j = 0; j < count; j++)
		{
			flag = inventoryList[j].itemId == id;
			if (flag)
			{
				break;
			}
		}
		return flag;
	}

	/// <summary>
	/// Returns false as soon as any slot's itemId is zero, whatever item is passed, and true
	/// otherwise, including for an empty list.
	/// </summary>
	public bool Is_Full(ItemInventory itemInventory, int num)
	{
		int count = inventoryList.Count;
		bool flag = true;
		for (int i = 0; i < count; i++)
		{
			if (inventoryList[i].itemId == itemInventory.itemId)
			{
				if (inventoryList[i].itemId == 0)
				{
					flag = false;
					break;
				}
			}
			else if (inventoryList[i].itemId == 0)
			{
				flag = false;
				break;
			}
		}
		return flag;
	}

	/// <summary>
	/// Counts the slots whose itemId is zero, that is, the free cells.
	/// </summary>
	public int GetInventoryCell()
	{
		int count = inventoryList.Count;
		int cell = 0;
		for (int j = 0; j < count; j++)
		{
			if (inventoryList[j].itemId == 0)
			{
				cell += 1;
			}
		}
		return cell;
	}

}
