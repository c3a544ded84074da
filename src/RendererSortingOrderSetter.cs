/*
 * Applies one sorting order to every renderer gathered in Awake, keeps the inspector value so
 * ResetSortingOrder can restore it, and skips reapplying an unchanged value.
 */
using System.Collections.Generic;
using UnityEngine;

public class RendererSortingOrderSetter : MonoBehaviour
{
    [SerializeField]
    private int _sortingOrder;
    private int _orgSortingOrder;

    private List<Renderer> _renderers = new List<Renderer>();

    private void Awake()
    {
        _orgSortingOrder = _sortingOrder;
        // The list is filled once here, so renderers added later keep their own order.
        _renderers.AddRange(gameObject.GetComponents<Renderer>());
        // This also returns this object's own renderers, so they are listed and assigned twice.
        _renderers.AddRange(gameObject.GetComponentsInChildren<Renderer>());
        UpdateSortingOrder();
    }

    public void SetSortingOrder(int sortingOrder)
    {
        if (_sortingOrder != sortingOrder)
        {
            _sortingOrder = sortingOrder;
            UpdateSortingOrder();
        }
    }

    public int GetSortingOrder()
    {
        return _sortingOrder;
    }

    public void ResetSortingOrder()
    {
        SetSortingOrder(_orgSortingOrder);
    }

    private void UpdateSortingOrder()
    {
        int iCount = _renderers.Count;
        if (iCount > 0)
        {
            for (int i = 0; i < iCount; ++i)
            {
                _renderers[i].sortingOrder = _sortingOrder;
            }
        }
    }
}
