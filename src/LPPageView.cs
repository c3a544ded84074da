/*
 * Shows a paged list by recycling three page objects (left, centre and right) that are rebound to
 * new pages as the user pages or drags; with a single page only one object is built. Init sizes
 * the pages, lays out each page's grid of cells and shows page 0. NextPage, PrevPage and settled
 * drags all end in OnTweenComplete, which rotates the slot-to-object mapping in _itemIdxes, snaps
 * the objects to -width, 0 and +width, and calls UpdateData to rebind them. Paging wraps around in
 * both directions, and isMoving blocks button paging while a tween or drag runs.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UIPanel))]
public class LPPageView : MonoBehaviour
{
    /// <summary>
    /// Called when a page object is rebound; index is the page number it now shows.
    /// </summary>
    public delegate void ChangeIndexDelegate(LPPageViewItem item, int index);
    public delegate void CurPageChangedDelegate(int curPage);
    public GameObject TemplatePrefab;
    public GameObject SubTemplatePrefab;
    public Vector2 pageItemSize;
    public Vector2 pageSubItemSize;
    public Vector2 pageSubItemCount;
    public Vector2 pageSubItemsSpace;
    public bool loopDisplay;
    private int _curPage;
    private bool _isMoving;
    private ChangeIndexDelegate _changeIdxCallback;
    private CurPageChangedDelegate _curPageChangedCallback;
    private UIPanel _panel;
    private int _pagesCount;
    private int _pageGridsCount;
    private int _itemCount;
    private LPPageViewItem[] _items;
    /// <summary>
    /// Maps screen slot (0 left, 1 centre, 2 right) to an index in _items.
    /// </summary>
    private int[] _itemIdxes;
    /// <summary>
    /// Slide sign for the next ShowPage: -1 slides pages left (next page), 1 slides them right
    /// (previous page), 0 jumps with no animation; reset after every ShowPage.
    /// </summary>
    private int _direct;
    /// <summary>
    /// Positions indexed like _items, not by slot, tracked during a drag.
    /// </summary>
    private Vector3[] _draggingPos;
    /// <summary>
    /// Horizontal drag offset from the current centre page, re-based by one page width each time a
    /// page wraps mid-drag.
    /// </summary>
    private float _dragDist;

    public LPPageView()
    {
        this.pageItemSize = Vector2.one;
        this.pageSubItemSize = Vector2.one;
        this.pageSubItemCount = Vector2.zero;
        this.pageSubItemsSpace = Vector2.zero;
        this.loopDisplay = true;
    }

    private void Awake()
    {
        this._panel = base.GetComponent<UIPanel>();
        if (this._panel != null)
        {
            // Turns on NGUI panel clipping so the side pages are cut off at the panel's edges.
            this._panel.clipping = UIDrawCall.Clipping.AlphaClip;
        }
        this._draggingPos = new Vector3[3];
    }

    public int curPage
    {
        get
        {
            return this._curPage;
        }
        private set
        {
            this._curPage = value;
        }
    }

    public bool isMoving
    {
        get
        {
            return this._isMoving;
        }
        private set
        {
            this._isMoving = value;
        }
    }

    public void Init(int count, ChangeIndexDelegate changeIdxCallback, CurPageChangedDelegate curPageChangedCallback = null)
    {
        // Clears old pages and sets curPage to -1, so the ShowPage(0) at the end is not skipped as
        // already current.
        this.RemoveAll();
        if (count > 0)
        {
            // Cells per page; with a zero-sized grid each entry gets its own page.
            this._pageGridsCount = (int)this.pageSubItemCount.x * (int)this.pageSubItemCount.y;
            // Total grid width: columns times cell width plus the gaps between them; num2 is the
            // same for height.
            float num = ((int)this.pageSubItemCount.x * this.pageSubItemSize.x) + (((int)this.pageSubItemCount.x - 1) * this.pageSubItemsSpace.x);
            float num2 = ((int)this.pageSubItemCount.y * this.pageSubItemSize.y) + (((int)this.pageSubItemCount.y - 1) * this.pageSubItemsSpace.y);
            if (this._pageGridsCount > 1)
            {
                // E.g. 14 entries with a 3x2 grid give ceil(14/6) = 3 pages.
                this._pagesCount = Mathf.CeilToInt(((float)count) / ((float)this._pageGridsCount));
            }
            else
            {
                this._pagesCount = count;
            }
            // One object suffices for a single page; otherwise three are recycled however many
            // pages exist.
            this._itemCount = (this._pagesCount == 1) ? 1 : 3;
            this._changeIdxCallback = changeIdxCallback;
            this._curPageChangedCallback = curPageChangedCallback;
            this._items = new LPPageViewItem[this._itemCount];
            this._itemIdxes = new int[this._itemCount];
            for (int i = 0; i < this._itemCount; i++)
            {
                LPPageViewItem item = NGUITools.AddChild(base.gameObject, this.TemplatePrefab).GetComponent<LPPageViewItem>();
                if (this._pageGridsCount >= 1)
                {
                    // Rows are built from the top down and cells left to right, so subItems is in
                    // reading order and UpdateData numbers the cells in that order.
                    for (int j = ((int)this.pageSubItemCount.y) - 1; j >= 0; j--)
                    {
                        for (int k = 0; k < this.pageSubItemCount.x; k++)
                        {
                            LPPageViewItem subItem = NGUITools.AddChild(item.gameObject, this.SubTemplatePrefab).GetComponent<LPPageViewItem>();
                            // Centres the grid on the page: with 3 columns of width 100 and
                            // spacing 10, num is 320 and the cells sit at x = -110, 0 and 110.
                            float x = (this.pageSubItemSize.x + this.pageSubItemsSpace.x) * k - ((num - this.pageSubItemSize.x) / 2f);
                            float y = (this.pageSubItemSize.y + this.pageSubItemsSpace.y) * j - ((num2 - this.pageSubItemSize.y) / 2f);
                            subItem.transform.localPosition = new Vector3(x, y, 0f);
                            item.subItems.Add(subItem);
                        }
                    }
                }
                // Only with three objects do the pages forward drag and press events here; a
                // single page cannot be dragged.
                if (this._itemCount > 1)
                {
                    item.pageView = this;
                }
                this._items[i] = item;
            }
            this.ShowPage(0);
        }
    }

    public void ShowPage(int page)
    {
        // Ignores the current page and out-of-range pages; PrevPage and NextPage wrap the number
        // before calling.
        if ((this.curPage != page) && ((page >= 0) && (page < this._pagesCount)))
        {
            this.curPage = page;
            // A _direct of 0 (a direct call or Init) rebinds at once without animation.
            if (this._direct == 0)
            {
                this.OnTweenComplete(0);
            }
            else
            {
                this.isMoving = true;
                GameObject target = this._items[0].gameObject;
                // All three objects slide by one page width; only the first tween has the
                // completion callback, so OnTweenComplete runs once with the direction.
                iTween.MoveTo(target, iTween.Hash(new object[] { "x", (this._items[0].transform.localPosition.x + (this.pageItemSize.x * this._direct)), "time", 0.5f, "islocal", true, "oncomplete", "OnTweenComplete", "oncompletetarget", base.gameObject, "oncompleteparams", this._direct }));
                GameObject obj3 = this._items[1].gameObject;
                iTween.MoveTo(obj3, iTween.Hash(new object[] { "x", (this._items[1].transform.localPosition.x + (this.pageItemSize.x * this._direct)), "time", 0.5f, "islocal", true }));
                GameObject obj4 = this._items[2].gameObject;
                iTween.MoveTo(obj4, iTween.Hash(new object[] { "x", (this._items[2].transform.localPosition.x + (this.pageItemSize.x * this._direct)), "time", 0.5f, "islocal", true }));
            }
            this._direct = 0;
        }
    }

    /// <summary>
    /// The direction is the movement of the pages: -1 (moving left) advances to the next page, 1
    /// goes back, wrapping at both ends.
    /// </summary>
    private void UpdateCurPage(int direct)
    {
        if (direct == -1)
        {
            this.curPage++;
            if (this.curPage >= this._pagesCount)
            {
                this.curPage = 0;
            }
        }
        else if (direct == 1)
        {
            this.curPage--;
            if (this.curPage < 0)
            {
                this.curPage = this._pagesCount - 1;
            }
        }
    }

    public void PrevPage()
    {
        // Blocked during a tween or drag, and when there is only one page.
        if (!this.isMoving && (this._pagesCount > 1))
        {
            int page = this.curPage - 1;
            if (page < 0)
            {
                page = this._pagesCount - 1;
            }
            this._direct = 1;
            this.ShowPage(page);
        }
    }

    public void NextPage()
    {
        if (!this.isMoving && (this._pagesCount > 1))
        {
            int page = this.curPage + 1;
            if (page >= this._pagesCount)
            {
                page = 0;
            }
            this._direct = -1;
            this.ShowPage(page);
        }
    }

    private void OnTweenComplete(int direct)
    {
        // Single page: no slots to rotate, just rebind the one object to page 0.
        if (this._itemCount == 1)
        {
            this._changeIdxCallback(this._items[0], 0);
        }
        else
        {
            // Rotates the slot mapping to match the slide, then stops any running tween and snaps
            // slot i to x = width*(i-1), e.g. -100, 0, 100 for width 100.
            this.UpdateItemIdxes(direct);
            for (int i = 0; i < 3; i++)
            {
                int index = this._itemIdxes[i];
                LPPageViewItem item = this._items[index];
                iTween.Stop(item.gameObject);
                item.transform.localPosition = new Vector3(this.pageItemSize.x * (-1f + i), 0f, 0f);
            }
            this.UpdateData();
            this.isMoving = false;
        }
    }

    private void UpdateItemIdxes(int direct)
    {
        if (direct == 0)
        {
            // Initial layout: object 0 in the centre, object 2 on the left, object 1 on the right.
            this._itemIdxes[0] = 2;
            this._itemIdxes[1] = 0;
            this._itemIdxes[2] = 1;
        }
        else if (direct == 1)
        {
            // Pages moved right: the right object wraps to the left slot and the old left becomes
            // the centre.
            int num = this._itemIdxes[2];
            this._itemIdxes[2] = this._itemIdxes[1];
            this._itemIdxes[1] = this._itemIdxes[0];
            this._itemIdxes[0] = num;
        }
        else if (direct == -1)
        {
            // Pages moved left: the left object wraps to the right slot and the old right becomes
            // the centre.
            int num2 = this._itemIdxes[0];
            this._itemIdxes[0] = this._itemIdxes[1];
            this._itemIdxes[1] = this._itemIdxes[2];
            this._itemIdxes[2] = num2;
        }
    }

    private void UpdateData()
    {
        for (int i = 0; i < 3; i++)
        {
            // Slot i shows curPage-1, curPage and curPage+1, wrapped; with 2 pages and curPage 0
            // both side slots show page 1.
            int curPage = this.curPage + (i - 1);
            if (curPage < 0)
            {
                curPage = this._pagesCount - 1;
            }
            else if (curPage >= this._pagesCount)
            {
                curPage = 0;
            }
            int index = this._itemIdxes[i];
            LPPageViewItem item = this._items[index];
            // Only objects whose page changed are rebound, so with three or more pages a one-step
            // rotation rebinds just the object that wrapped around.
            if (item.Index != curPage)
            {
                item.SetIndex(curPage);
                if (this._pageGridsCount > 0)
                {
                    for (int j = 0; j < this._pageGridsCount; j++)
                    {
                        // Cells get data indices page*cells + j, e.g. page 2 of a 6-cell grid
                        // covers 12 to 17.
                        item.subItems[j].SetIndex((curPage * this._pageGridsCount) + j);
                    }
                }
                this._changeIdxCallback(item, curPage);
            }
        }
        // Runs after every rebind pass, even when no object changed.
        if (this._curPageChangedCallback != null)
        {
            this._curPageChangedCallback(this.curPage);
        }
    }

    public void RemoveAll()
    {
        this.curPage = -1;
        if (this._items != null)
        {
            int length = this._items.Length;
            for (int i = 0; i < length; i++)
            {
                // DestroyImmediate also works in edit mode, where this component runs too.
                UnityEngine.Object.DestroyImmediate(this._items[i].gameObject, true);
            }
            this._items = null;
        }
        this._itemIdxes = null;
        this._itemCount = 0;
        this._direct = 0;
        this._pagesCount = 0;
        this._pageGridsCount = 0;
    }

    public void StartDrag()
    {
        for (int i = 0; i < 3; i++)
        {
            // Records each object's position and stops running tweens so the drag takes over;
            // isMoving blocks button paging until the drag settles.
            this._draggingPos[i] = this._items[i].transform.localPosition;
            iTween.Stop(this._items[i].gameObject);
        }
        this._dragDist = 0f;
        this.isMoving = true;
    }

    public void OnDrag(Vector2 delta)
    {
        float x = delta.x;
        this._dragDist += x;
        int num2 = 0;
        for (int i = 0; i < 3; i++)
        {
            this._draggingPos[i].x += x;
            // An object pushed past two widths to the right wraps three widths back to the far
            // left, and the centre page moves back one. With width 100 and objects at -100, 0,
            // 100, dragging right by 100 moves the one reaching 200 to -100.
            if ((this._draggingPos[i].x >= (this.pageItemSize.x * 2f)) && (x > 0f))
            {
                this._draggingPos[i].x -= this.pageItemSize.x * 3f;
                this._dragDist -= this.pageItemSize.x;
                this.UpdateCurPage(1);
                num2 = 1;
            }
            else if ((this._draggingPos[i].x <= ((-this.pageItemSize.x * 2f))) && (x < 0f))
            {
                this._draggingPos[i].x += this.pageItemSize.x * 3f;
                this._dragDist += this.pageItemSize.x;
                this.UpdateCurPage(-1);
                num2 = -1;
            }
            this._items[i].transform.localPosition = this._draggingPos[i];
        }
        // Rotates slots and rebinds once after the loop, so wrapped objects show their new pages
        // mid-drag.
        if (num2 != 0)
        {
            this.UpdateItemIdxes(num2);
            this.UpdateData();
        }
    }

    public void StopDrag()
    {
        // Finds the first object within half a width of the centre and tweens all three so that it
        // lands at x = 0.
        for (int i = 0; i < 3; i++)
        {
            float num2 = this._draggingPos[i].x;
            float num3 = 0f;
            if ((num2 >= (-this.pageItemSize.x / 2f)) && (num2 <= (this.pageItemSize.x / 2f)))
            {
                if (num2 < 0f)
                {
                    num3 = 1f;
                }
                else if (num2 > 0f)
                {
                    num3 = -1f;
                }
                float num4 = Mathf.Abs(num2);
                for (int j = 0; j < 3; j++)
                {
                    this._draggingPos[j].x += num4 * num3;
                }
                // Duration scales with the distance left: with width 100, an object 50 off takes
                // 0.25 s; a full page would take 0.5 s, as in ShowPage.
                float num5 = (num4 / this.pageItemSize.x) * 0.5f;
                // The page change is committed only if the drag covered at least half a page;
                // otherwise num6 stays 0 and the tween just settles the same page.
                int num6 = (Mathf.Abs(this._dragDist) >= (this.pageItemSize.x / 2f)) ? (int)num3 : 0;
                GameObject target = this._items[0].gameObject;
                iTween.MoveTo(target, iTween.Hash(new object[] { "x", (this._items[0].transform.localPosition.x + (num4 * num3)), "time", num5, "islocal", true, "oncomplete", "OnDragTweenComplete", "oncompletetarget", base.gameObject, "oncompleteparams", num6 }));
                GameObject obj3 = this._items[1].gameObject;
                iTween.MoveTo(obj3, iTween.Hash(new object[] { "x", (this._items[1].transform.localPosition.x + (num4 * num3)), "time", num5, "islocal", true }));
                GameObject obj4 = this._items[2].gameObject;
                iTween.MoveTo(obj4, iTween.Hash(new object[] { "x", (this._items[2].transform.localPosition.x + (num4 * num3)), "time", num5, "islocal", true }));
                break;
            }
        }
    }

    private void OnDragTweenComplete(int direct)
    {
        // Moves curPage the same way a mid-drag wrap would, then rotates slots, snaps positions
        // and rebinds.
        if (direct != 0)
        {
            this.UpdateCurPage(direct);
            this.OnTweenComplete(direct);
        }
        // Also clears isMoving when the drag settled on the same page, where OnTweenComplete is
        // not called.
        this.isMoving = false;
    }
}
