/*
 * Applies a serialized sorting order to the UIPanel on the same GameObject, lets callers change
 * it, and can later restore the original value. Awake records the inspector value as the original,
 * looks up the UIPanel, and applies the value. SetSortingOrder and ResetSortingOrder use that
 * cached panel, so they must run after Awake, and the GameObject must carry a UIPanel.
 */
using UnityEngine;

public class UIPanelSortingOrderSetter : MonoBehaviour
{
	[SerializeField]
	private int _sortingOrder = 0;

	/// <summary>
	/// This is a snapshot taken once in Awake, and ResetSortingOrder returns to it.
	/// </summary>
	private int _orgSortingOrder = 0;

	private UIPanel _panel = null;

	#region Hotfix
	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_Awake = null;
	private static XLua.DelegateBridge __Hotfix0_SetSortingOrder = null;
	private static XLua.DelegateBridge __Hotfix0_GetSortingOrder = null;
	private static XLua.DelegateBridge __Hotfix0_ResetSortingOrder = null;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	#endregion

	public UIPanelSortingOrderSetter ()
	{
		#region Protect
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
		}
		#endregion
	}

	private void Awake ()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Awake;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
			return;
		}
		#endregion

        _orgSortingOrder = _sortingOrder;
		_panel = gameObject.GetComponent<UIPanel>();
		_panel.sortingOrder = _sortingOrder;
	}
		
	public void SetSortingOrder(int sortingOrder)
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_SetSortingOrder;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp9 (this, sortingOrder);
			return;
		}
		#endregion

		// The comparison uses the cached value rather than the panel's current one, so repeating
		// the current value writes nothing.
		if (_sortingOrder != sortingOrder) 
		{
			_sortingOrder = sortingOrder;
			_panel.sortingOrder = sortingOrder;
		}
	}

	public int GetSortingOrder()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetSortingOrder;
		if (fd != null)
		{
			return fd.__Gen_Delegate_Imp8 (this);
		}
		#endregion

        return _sortingOrder;
    }

	public void ResetSortingOrder()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_ResetSortingOrder;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
			return;
		}
		#endregion

		SetSortingOrder (_orgSortingOrder);
	}
}
