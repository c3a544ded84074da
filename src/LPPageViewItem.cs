/*
 * A page or grid-cell object; when pageView is set, NGUI drag-start, drag and press-release events
 * on it are forwarded to that view, and subItems holds the cells built for a page.
 */
using System.Collections.Generic;
using UnityEngine;

public class LPPageViewItem : LPUIListItem
{
    public LPPageView pageView;
    public List<LPPageViewItem> subItems;

    public LPPageViewItem()
    {
        this.subItems = new List<LPPageViewItem>();
    }

    private void OnPress(bool pressed)
    {
        if (this.pageView && !pressed)
        {
            this.pageView.StopDrag();
        }
    }

    private void OnDragStart()
    {
        if (this.pageView)
        {
            this.pageView.StartDrag();
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (this.pageView)
        {
            this.pageView.OnDrag(delta);
        }
    }
}
