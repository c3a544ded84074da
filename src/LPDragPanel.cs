/*
 * LPDragPanel recycles list items inside an NGUI scroll view. Each frame it turns the scroll
 * offset into a cell index. When that index changes, it fills the cells from bundle cells before
 * the index to bundle-1 cells after it. Items are reused from the waiting pool before new ones are
 * created. _lstIndex keeps filled cells from being filled again, and AddWaitingItem returns an
 * item to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class LPDragPanel : MonoBehaviour
{
	public delegate void _OnUpdateItemContents(LPScrollListItem item,int seq);

	public Transform scrollTans;
	/// <summary>
	/// With bundle 3 and _pos 10, cells 7 to 12 are filled.
	/// </summary>
	public int bundle = 3;
	public GameObject itemPrefab;
	public float posX = 0;
	public float posY = 0;
	public UIScrollView _scroll;
	public UIGrid _grid;

	protected int total = 0;
	protected int _pos = -1;
	protected List<GameObject> _waitingItems = new List<GameObject>();
	protected HashSet<int> _lstIndex = new HashSet<int>();

	public _OnUpdateItemContents onUpdateItemContents;

	UIPanel mPanel;
	Transform mTrans;

	// Use this for initialization
	void Start()
	{
		_waitingItems.Clear();
		_lstIndex.Clear();
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	public void AddWaitingItem(GameObject go,int seq)
	{
		// Removing seq lets UpdateItem fill that cell again later.
		_lstIndex.Remove(seq);
		_waitingItems.Add(go);
	}

	public virtual void AddItem(int seq)
	{

	}

	/// <summary>
	/// Updates the item.
	/// </summary>
	/// <param name="seq">Seq.</param>
	public virtual void UpdateItem(int seq)
	{
		if(_lstIndex.Contains(seq))
		{
			return;
		}

		GameObject go = null;

		if(_waitingItems.Count > 0)
		{
			go = _waitingItems[0];
			_waitingItems.RemoveAt(0);
		}else{
			go = NGUITools.AddChild (gameObject, itemPrefab);
		}

		if (_scroll.movement == UIScrollView.Movement.Vertical) // Vertically
		{
			// For example, cell 2 with a cellHeight of 100 is placed at y = -200.
			go.transform.localPosition = Vector3.down * seq * _grid.cellHeight;
		}
		else if (_scroll.movement == UIScrollView.Movement.Horizontal) // Horizontally
		{
			go.transform.localPosition = Vector3.right * seq * _grid.cellWidth;
		}
		
		LPScrollListItem item = go.GetComponent<LPScrollListItem>();
		item.on = false;
		item._index = seq;
		
		if (onUpdateItemContents != null)
		{
			onUpdateItemContents(item, seq);
		}
		
		go.SetActive(true);
		_lstIndex.Add(seq);
	}

	// Update is called once per frame
	void Update()
	{
		if(!UpdatePosition()){
			return;
		}

		for(int i = -bundle;i < bundle;++i)
		{
			int seq = i  + _pos;
			if(seq >= 0 && seq < total)
			{
				UpdateItem(seq);
			}
		}
	}

	public bool UpdatePosition()
	{
		int new_pos = 0;
		
		if (_scroll.movement == UIScrollView.Movement.Vertical)
		{
			posY = scrollTans.localPosition.y + _scroll.panel.GetViewSize().y/2;
			// For example, a local y of 350 plus half of a 400 view gives a posY of 550; with a
			// cellHeight of 100, the index is 5.
			new_pos = Mathf.Abs(Mathf.FloorToInt(posY / _grid.cellHeight));
		}
		else if (_scroll.movement == UIScrollView.Movement.Horizontal)
		{
			posX = -scrollTans.localPosition.x + _scroll.panel.GetViewSize().x/2;
			new_pos = Mathf.Abs(Mathf.FloorToInt(posX/_grid.cellWidth));
		}
		
		if(_pos !=  new_pos){
			_pos = new_pos;
			return true;
		}
		return false;
	}

	public void ResetPanel(){
		// Setting -1 makes the next UpdatePosition report a change, because new_pos is never
		// negative.
		_pos = -1;
		_waitingItems.Clear();
		_lstIndex.Clear();
	}
}
