/*
 * Fills one scroll page of the inventory. SetInfo stores the page's item list and pushes entry i
 * into serialized slot i, giving each slot the open InventoryPopup so that clicks can show tips.
 */
using UnityEngine;
using System;
using RENVIVIA;
using System.Collections.Generic;

public class InventoryListGridItem : LPUIListItem
{
	[SerializeField]
	private UIGrid _grid;

	[SerializeField]
	private Transform _tempPrafab;

	[SerializeField]
	private List<InventoryListItem> _inventoryItemList;

	private List<ItemInventory> _data;

	public InventoryListGridItem()
	{
		_inventoryItemList = new List<InventoryListItem>();
		_data = new List<ItemInventory>();
	}

	void OnDestroy()
	{
	
	}

	void Start () {
	
	}

	public void SetInfo(List<ItemInventory> data)
	{
		_data = data;
		InitGrid ();
	}

	private void InitGrid()
	{
		// An empty page leaves every slot as it was.
		if (_data.Count <= 0) 
		{
			return;
		}

		for (int i = 0, count = _data.Count; i < count; i++) 
		{
			_inventoryItemList [i].SetInfo (_data [i],PopupManager.instance.GetPopup<InventoryPopup>());
		}
	}
		

}
