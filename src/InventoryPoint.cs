/*
 * Builds the page indicator row. InitPoint removes the old dots and instantiates one copy of the
 * template per page into the grid, keeping each copy and its light child in parallel lists.
 * UpdateItem lights only the dot for the current page. IsShowGrid shows or hides the row,
 * destroying the dots when hiding.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RENVIVIA;



public class InventoryPoint : MonoBehaviour 
{
	[SerializeField]
	private UIGrid _grid;

	[SerializeField]
	private GameObject _tempItem;


    private List<GameObject> _itemLightList;

    private List<GameObject> _itemChildList;

    public InventoryPoint() {
        _itemLightList = new List<GameObject>();
        _itemChildList = new List<GameObject>();
    }

    public void InitPoint(int count)
    {
        GameObject temp;
        GameObject go;
        GameObject light;
        if(_itemLightList == null) 
        {
            _itemLightList = new List<GameObject>();
        }
        _itemLightList.Clear();

        if(_itemChildList == null) 
        {
            _itemChildList = new List<GameObject>();
        }
        // Destroy takes effect at the end of the frame, while the list is cleared right away so
        // the new dots start at index 0.
        DestryItem();
        _itemChildList.Clear();
        for (int i = 0; i < count; i++)
		{
			temp = _tempItem;
            go = NGUITools.AddChild(_grid.transform.gameObject, temp);
            go.name = "item_" + i;
            go.SetActive(true);
            // Each template copy must contain a child named light; otherwise Find returns null and
            // this line throws.
            light = go.transform.Find("light").gameObject;
            _itemLightList.Add(light);
            _itemChildList.Add(go);
        }
		_grid.Reposition ();
    }


    public void IsShowGrid(bool isShow)
    {
        if(!isShow) 
        {
            DestryItem();
        }
        _grid.gameObject.SetActive(isShow);
        _grid.Reposition();
    }

    public void UpdateItem(int index)
    {
        if(!_grid.gameObject.activeSelf) 
        {
            return;
        }
        if (_itemLightList != null) 
        {
            var count = _itemLightList.Count;
            for (int i = 0; i < count; i++) 
            {
                // Example: with 3 dots and index 1, dot 1 turns on and dots 0 and 2 turn off; an
                // index outside 0..2 turns all three off.
                if (i == index) 
                {
                    _itemLightList[i].SetActive(true);
                } 
                else
                {
                    _itemLightList[i].SetActive(false);
                }
            }
        }
    }

    void DestryItem() 
    {
        if(_itemChildList != null ) 
        {
            int count = _itemChildList.Count;
            for (int i = 0; i < count; i++) 
            {
                Destroy(_itemChildList[i]);
            }    
        } 
    }

	private void OnDestroy()
	{
		if (_itemLightList != null)
		{
			_itemLightList.Clear();
			_itemLightList = null;
		}
		if (_itemChildList != null)
		{
			_itemChildList.Clear();
			_itemChildList = null;
		}
	}
}
