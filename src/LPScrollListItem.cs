/*
 * Each frame adds the item's local position to the scroll offset, and the first time x or negated
 * y leaves the min/max range it hands itself to the parent LPDragPanel and deactivates.
 */
using UnityEngine;

public class LPScrollListItem : MonoBehaviour {
	
	public Transform				tr;
	
	public float					min				= 500;
	public float					max				= -500;
	
	[HideInInspector] public bool	on				= false;
	[HideInInspector] public Transform _scrollTrans;
	protected LPDragPanel			_dragPanel;
	[HideInInspector] public int	_index;
	
	// Use this for initialization
	void Start ()
	{
		_dragPanel = NGUITools.FindInParents<LPDragPanel>(gameObject);
	}
	
	public virtual void OnDestroy ()
	{
		_scrollTrans = null;
		tr = null;
	}
	
	void OnOutside()
	{
		// The on flag stops a second hand-off until something resets it, and deactivation also
		// halts Update.
		on = true;
		_dragPanel.AddWaitingItem (gameObject, _index);
		gameObject.SetActive(false);
	}
	
	void Update()
	{
		// Without a scroll transform, no bounds check runs.
		if (!_scrollTrans)
			return;

		Vector3 pos = tr.localPosition + _scrollTrans.localPosition;
		
		if (pos.x > max || pos.x < min)
		{
			if(!on) OnOutside();
		}

		if (-pos.y > max || -pos.y < min)
		{
			if(!on) OnOutside();
		}
	}
}
