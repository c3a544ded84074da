using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A scroll view that lays out list items from TemplatePrefab in cells of CellWidth x CellHeight,
/// LineCount per row (Vertical) or per column (Horizontal). Each item carries its data index and is
/// filled through the ChangeIndexDelegate. With onlyVisibleChild only the items that fit in the
/// clip region (plus one line) exist, and they are handed new indexes as the content scrolls;
/// otherwise there is one item per index.
/// </summary>
public class UIDraggablePanel2 : UIScrollView
{
	public enum EArrangement
	{
		Vertical,
		Horizontal,
	}

	public delegate void ChangeIndexDelegate(LPUIListItem item, int index);
	public delegate void SaveIndexDelegate(LPUIListItem item, int index);
	public delegate void RemoveIndexDelegate(int index);

	public EArrangement Arrangement;
	public float CellWidth;
	public float CellHeight;
	public int LineCount = 1;
	public bool topToButtom = true;
	public GameObject TemplatePrefab;

	public List<LPUIListItem> mList = new List<LPUIListItem>();

	// Space left before the first line, along the scroll direction.
	public float firstOffset;
	// How far an item moves up (besides one cell width to the left) while its removal is tweened.
	public float offset_y;

	private const float REMOVE_TWEEN_TIME = 0.3f;

	private ChangeIndexDelegate mCallback;
	private SaveIndexDelegate mSaveCallback;
	private Action mScrollCompleteCallback;
	private bool mOnlyVisibleChild;
	private int mItemCount;
	private float mOffsetX;
	private float mOffsetY;
	private Transform mTopRoot;
	private Transform mBottomRoot;
	private bool mReachedEnd;
	private Dictionary<LPUIListItem, RemoveIndexDelegate> mRemoving = new Dictionary<LPUIListItem, RemoveIndexDelegate>();

	private LPUIListItem Head
	{
		get { return mList.Count <= 0 ? null : mList[0]; }
	}

	private LPUIListItem Tail
	{
		get { return mList.Count <= 0 ? null : mList[mList.Count - 1]; }
	}

	private int lineCount
	{
		get { return Mathf.Max(1, LineCount); }
	}

	public bool isInitialized
	{
		get { return mCallback != null; }
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		RemoveAll();
	}

	/// <summary>
	/// Builds the list for k entries. x and y move the first cell; topRoot and bottomRoot (a header
	/// and a footer) are kept inside the scrolled bounds; scrollCompeleteCallBack runs when the last
	/// entry comes into view.
	/// </summary>
	public void Init(int k, ChangeIndexDelegate changeValueDelegate, SaveIndexDelegate saveValueDelegate = null, bool onlyVisibleChild = false,
		float x = 0f, float y = 0f, Transform topRoot = null, Transform bottomRoot = null, Action scrollCompeleteCallBack = null)
	{
		if (mTrans == null) mTrans = transform;
		RemoveAll();
		mCallback = changeValueDelegate;
		mSaveCallback = saveValueDelegate;
		mOnlyVisibleChild = onlyVisibleChild;
		mOffsetX = x;
		mOffsetY = y;
		mTopRoot = topRoot;
		mBottomRoot = bottomRoot;
		mScrollCompleteCallback = scrollCompeleteCallBack;
		mReachedEnd = false;
		mItemCount = Mathf.Max(0, k);
		movement = Arrangement == EArrangement.Vertical ? Movement.Vertical : Movement.Horizontal;

		int count = Mathf.Min(mItemCount, PoolSize());
		for (int i = 0; i < count; ++i)
		{
			LPUIListItem item = CreateItem();
			item.SetIndex(i);
			mList.Add(item);
		}
		Relink();
		foreach (LPUIListItem item in mList)
		{
			Fill(item);
		}
		UpdatePosition();
		CheckScrollComplete();
	}

	/// <summary>The number of items that exist: all entries, or with onlyVisibleChild the lines that fit plus one.</summary>
	private int PoolSize()
	{
		if (!mOnlyVisibleChild) return mItemCount;
		Vector4 clip = panel.baseClipRegion;
		int lines;
		if (Arrangement == EArrangement.Vertical)
		{
			if (CellHeight <= 0f) return mItemCount;
			lines = Mathf.CeilToInt(clip.w / CellHeight);
		}
		else
		{
			if (CellWidth <= 0f) return mItemCount;
			lines = Mathf.CeilToInt(clip.z / CellWidth);
		}
		return (lines + 1) * lineCount;
	}

	private LPUIListItem CreateItem()
	{
		GameObject go = NGUITools.AddChild(gameObject, TemplatePrefab);
		go.SetActive(true);
		if (go.GetComponent<UIDragScrollView>() == null)
		{
			UIDragScrollView dragScrollView = go.AddComponent<UIDragScrollView>();
			dragScrollView.scrollView = this;
		}
		LPUIListItem item = go.GetComponent<LPUIListItem>();
		if (item == null) item = go.AddComponent<LPUIListItem>();
		return item;
	}

	private void Fill(LPUIListItem item)
	{
		if (mCallback != null) mCallback(item, item.Index);
	}

	// Keeps the Prev/Next links in list order.
	private void Relink()
	{
		for (int i = 0; i < mList.Count; i++)
		{
			mList[i].Prev = i > 0 ? mList[i - 1] : null;
			mList[i].Next = i < mList.Count - 1 ? mList[i + 1] : null;
		}
	}

	private Vector3 FirstCellPosition()
	{
		Vector4 clip = panel.baseClipRegion;
		int lines = lineCount;
		float x, y;
		if (Arrangement == EArrangement.Vertical)
		{
			// The columns are centred across the clip; the first row sits at its top (or bottom).
			x = clip.x - (lines - 1) * CellWidth * 0.5f;
			if (topToButtom)
				y = clip.y + (clip.w - CellHeight) * 0.5f - firstOffset;
			else
				y = clip.y - (clip.w - CellHeight) * 0.5f + firstOffset;
		}
		else
		{
			x = clip.x - (clip.z - CellWidth) * 0.5f + firstOffset;
			y = clip.y + (lines - 1) * CellHeight * 0.5f;
		}
		return new Vector3(x + mOffsetX, y + mOffsetY, 0f);
	}

	/// <summary>The centre of the cell of a data index, in the panel's local space.</summary>
	private Vector3 CellPosition(int index)
	{
		Vector3 first = FirstCellPosition();
		int lines = lineCount;
		if (Arrangement == EArrangement.Vertical)
		{
			int col = index % lines;
			int row = index / lines;
			float y = topToButtom ? first.y - row * CellHeight : first.y + row * CellHeight;
			return new Vector3(first.x + col * CellWidth, y, 0f);
		}
		else
		{
			int col = index / lines;
			int row = index % lines;
			return new Vector3(first.x + col * CellWidth, first.y - row * CellHeight, 0f);
		}
	}

	private Bounds CellBounds(int index)
	{
		return new Bounds(CellPosition(index), new Vector3(CellWidth, CellHeight, 0f));
	}

	/// <summary>All cells of the list (not just the live items), with the header and footer.</summary>
	public override Bounds bounds
	{
		get
		{
			Bounds b = CellBounds(0);
			if (mItemCount > 0)
			{
				b.Encapsulate(CellBounds(Mathf.Min(mItemCount, lineCount) - 1));
				b.Encapsulate(CellBounds(mItemCount - 1));
			}
			else
			{
				b.size = Vector3.zero;
			}
			// The space before the first line belongs to the content.
			Vector3 first = CellPosition(0);
			if (Arrangement == EArrangement.Horizontal)
				b.Encapsulate(new Vector3(first.x - CellWidth * 0.5f - firstOffset, first.y, 0f));
			else if (topToButtom)
				b.Encapsulate(new Vector3(first.x, first.y + CellHeight * 0.5f + firstOffset, 0f));
			else
				b.Encapsulate(new Vector3(first.x, first.y - CellHeight * 0.5f - firstOffset, 0f));

			if (mTopRoot != null || mBottomRoot != null)
			{
				b.Encapsulate(CalculateRelativeWidgetBounds2(transform, mTopRoot, mBottomRoot));
			}
			return b;
		}
	}

	/// <summary>The bounds, in the container's space, of the widgets of the top and bottom roots.</summary>
	public static Bounds CalculateRelativeWidgetBounds2(Transform playerContainerParent, Transform topRoot, Transform bottomRoot)
	{
		Transform first = topRoot != null ? topRoot : bottomRoot;
		if (first == null) return new Bounds(Vector3.zero, Vector3.zero);
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(playerContainerParent, first);
		if (bottomRoot != null && bottomRoot != first)
		{
			b.Encapsulate(NGUIMath.CalculateRelativeWidgetBounds(playerContainerParent, bottomRoot));
		}
		return b;
	}

	public override bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector3 constraint = CalculateConstraint(b.min, b.max);
		if (!horizontal || movement == Movement.Vertical) constraint.x = 0f;
		if (!vertical || movement == Movement.Horizontal) constraint.y = 0f;
		constraint.z = 0f;
		return RestrictWithinBoundsHandler(constraint, instant);
	}

	protected virtual bool RestrictWithinBoundsHandler(Vector3 constraint, bool instant)
	{
		if (constraint.sqrMagnitude > 0.1f)
		{
			if (!instant && dragEffect == DragEffect.MomentumAndSpring)
			{
				Vector3 pos = mTrans.localPosition + constraint;
				pos.x = Mathf.Round(pos.x);
				pos.y = Mathf.Round(pos.y);
				SpringPanel.Begin(panel.gameObject, pos, 13f);
			}
			else
			{
				MoveRelative(constraint);
				mMomentum = Vector3.zero;
				mScroll = 0f;
			}
			return true;
		}
		return false;
	}

	public override void SetDragAmount(float x, float y, bool restrictWithinPanel)
	{
		base.SetDragAmount(x, y, restrictWithinPanel);
		UpdateCurrentPosition();
	}

	public override bool MoveRelative(Vector3 relative)
	{
		bool moved = base.MoveRelative(relative);
		UpdateCurrentPosition();
		return moved;
	}

	/// <summary>Moves one line of items from the tail to the head of the list.</summary>
	public void TailToHead()
	{
		for (int i = 0; i < lineCount; i++)
		{
			LPUIListItem tail = Tail;
			if (tail == null || tail == Head) break;
			mList.RemoveAt(mList.Count - 1);
			mList.Insert(0, tail);
		}
		Relink();
	}

	/// <summary>Moves one line of items from the head to the tail of the list.</summary>
	public void HeadToTail()
	{
		for (int i = 0; i < lineCount; i++)
		{
			LPUIListItem head = Head;
			if (head == null || head == Tail) break;
			mList.RemoveAt(0);
			mList.Add(head);
		}
		Relink();
	}

	/// <summary>
	/// With onlyVisibleChild, hands the items the indexes of the lines now in view: lines that
	/// scrolled out at one end are moved to the other end and refilled.
	/// </summary>
	public void UpdateCurrentPosition()
	{
		if (mList.Count <= 0 || panel == null) return;
		if (mOnlyVisibleChild && mList.Count < mItemCount)
		{
			int lines = lineCount;
			int head = FirstVisibleLine() * lines;
			int poolLines = (mList.Count + lines - 1) / lines;
			int totalLines = (mItemCount + lines - 1) / lines;
			int maxHead = Mathf.Max(0, totalLines - poolLines) * lines;
			head = Mathf.Clamp(head, 0, maxHead);

			int moveLines = (head - Head.Index) / lines;
			if (moveLines != 0)
			{
				for (int i = 0; i < Mathf.Min(Mathf.Abs(moveLines), poolLines); i++)
				{
					if (moveLines > 0) HeadToTail();
					else TailToHead();
				}
				if (moveLines > 0) SetIndexHeadtoTail(head);
				else SetIndexTailtoHead(head);
				UpdatePosition();
			}
		}
		CheckScrollComplete();
	}

	// The first line whose cell reaches into the clip region.
	private int FirstVisibleLine()
	{
		Vector4 clip = panel.finalClipRegion;
		Vector3 first = CellPosition(0);
		float line;
		if (Arrangement == EArrangement.Horizontal)
			line = ((clip.x - clip.z * 0.5f) - (first.x - CellWidth * 0.5f)) / CellWidth;
		else if (topToButtom)
			line = ((first.y + CellHeight * 0.5f) - (clip.y + clip.w * 0.5f)) / CellHeight;
		else
			line = ((clip.y - clip.w * 0.5f) - (first.y - CellHeight * 0.5f)) / CellHeight;
		if (float.IsNaN(line) || float.IsInfinity(line)) return 0;
		return Mathf.Max(0, Mathf.FloorToInt(line));
	}

	private bool IsCellVisible(int index)
	{
		Vector4 clip = panel.finalClipRegion;
		Bounds cell = CellBounds(index);
		return cell.max.x >= clip.x - clip.z * 0.5f && cell.min.x <= clip.x + clip.z * 0.5f
			&& cell.max.y >= clip.y - clip.w * 0.5f && cell.min.y <= clip.y + clip.w * 0.5f;
	}

	// Runs the scroll-complete callback once each time the last entry comes into view.
	private void CheckScrollComplete()
	{
		bool atEnd = mItemCount > 0 && GetItem(mItemCount - 1) != null && IsCellVisible(mItemCount - 1);
		if (atEnd && !mReachedEnd && mScrollCompleteCallback != null)
		{
			mReachedEnd = true;
			mScrollCompleteCallback();
			return;
		}
		mReachedEnd = atEnd;
	}

	/// <summary>Gives the items indexes from headIndex on, in list order, and refills those whose index changed.</summary>
	public void SetIndexHeadtoTail(int index)
	{
		SetIndexes(index);
	}

	public void SetIndexTailtoHead(int index)
	{
		SetIndexes(index);
	}

	private void SetIndexes(int headIndex)
	{
		for (int i = 0; i < mList.Count; i++)
		{
			LPUIListItem item = mList[i];
			int index = headIndex + i;
			if (item.Index != index)
			{
				item.SetIndex(index);
				Fill(item);
			}
		}
	}

	public void SaveItem()
	{
		if (mSaveCallback == null) return;
		foreach (LPUIListItem item in mList)
		{
			mSaveCallback(item, item.Index);
		}
	}

	/// <summary>Refills every item.</summary>
	public void UpdateItem()
	{
		if (mCallback == null) return;
		foreach (LPUIListItem item in mList.ToArray())
		{
			Fill(item);
		}
	}

	/// <summary>
	/// Sets a new entry count: items are added at the tail or taken from it, the shown lines are kept
	/// where they still exist, and every item is refilled. With preViewItem the content springs back
	/// inside the clip region; otherwise it is put back at once.
	/// </summary>
	public void UpdateItem(int index, bool preViewItem = false)
	{
		if (mCallback == null) return;
		mItemCount = Mathf.Max(0, index);
		int wanted = Mathf.Min(mItemCount, PoolSize());
		while (mList.Count > wanted)
		{
			LPUIListItem tail = Tail;
			mList.RemoveAt(mList.Count - 1);
			DestroyItem(tail);
		}
		while (mList.Count < wanted)
		{
			LPUIListItem item = CreateItem();
			item.SetIndex(Tail != null ? Tail.Index + 1 : 0);
			mList.Add(item);
		}
		Relink();
		// The last item may now point past the end; move the window back so it ends at the last entry.
		int head = Head != null ? Head.Index : 0;
		head = Mathf.Clamp(head, 0, Mathf.Max(0, mItemCount - mList.Count));
		for (int i = 0; i < mList.Count; i++)
		{
			mList[i].SetIndex(head + i);
		}
		UpdateItem();
		UpdatePosition();
		RestrictWithinBounds(!preViewItem);
		CheckScrollComplete();
	}

	public void UpdateItemByIndex(int index)
	{
		LPUIListItem item = GetItem(index);
		if (item != null) Fill(item);
	}

	/// <summary>Puts every item in the cell of its index.</summary>
	public void UpdatePosition()
	{
		foreach (LPUIListItem item in mList)
		{
			if (mRemoving.ContainsKey(item)) continue;
			item.transform.localPosition = CellPosition(item.Index);
		}
	}

	/// <summary>Lays the other items out as if the given one were already gone, while it is tweened away.</summary>
	public void UpdatePositionWhileRemoveTweening(Transform item)
	{
		LPUIListItem removed = item != null ? item.GetComponent<LPUIListItem>() : null;
		if (removed == null) return;
		int gone = removed.Index;
		foreach (LPUIListItem other in mList)
		{
			if (other == removed || mRemoving.ContainsKey(other)) continue;
			int index = other.Index > gone ? other.Index - 1 : other.Index;
			other.transform.localPosition = CellPosition(index);
		}
	}

	/// <summary>The live item showing that index, or null when it has none.</summary>
	public LPUIListItem GetItem(int idx)
	{
		foreach (LPUIListItem item in mList)
		{
			if (item != null && item.Index == idx) return item;
		}
		return null;
	}

	public void RemoveItem(LPUIListItem item, bool preViewItem = true, float delay = 0f, RemoveIndexDelegate tweenCallBack = null, Action<LPUIListItem> clearEffectAction = null)
	{
		if (item == null) return;
		RemoveAt(item.Index, preViewItem, delay, tweenCallBack, clearEffectAction);
	}

	/// <summary>
	/// Removes the entry at index. With preViewItem its item first moves away (iTween, after delay):
	/// clearEffectAction runs as that starts, and the entry is removed when it ends. tweenCallBack
	/// then gets the entry's index at that time, before the list refills an item.
	/// </summary>
	public void RemoveAt(int index, bool preViewItem = true, float delay = 0f, RemoveIndexDelegate tweenCallBack = null, Action<LPUIListItem> clearEffectAction = null)
	{
		if (index < 0 || index >= mItemCount) return;
		LPUIListItem item = GetItem(index);
		if (item != null && mRemoving.ContainsKey(item)) return;
		if (preViewItem && item != null)
		{
			mRemoving[item] = tweenCallBack;
			if (clearEffectAction != null) clearEffectAction(item);
			UpdatePositionWhileRemoveTweening(item.transform);
			Vector3 to = item.transform.localPosition + new Vector3(-CellWidth, offset_y, 0f);
			iTween.MoveTo(item.gameObject, iTween.Hash("position", to, "islocal", true, "time", REMOVE_TWEEN_TIME, "delay", delay,
				"oncomplete", "OnRemoveTweenFinished", "oncompletetarget", gameObject, "oncompleteparams", item));
			return;
		}
		RemoveEntry(index, item, tweenCallBack);
	}

	void OnRemoveTweenFinished(object param)
	{
		LPUIListItem item = param as LPUIListItem;
		if (item == null || !mRemoving.ContainsKey(item)) return;
		RemoveIndexDelegate tweenCallBack = mRemoving[item];
		mRemoving.Remove(item);
		RemoveEntry(item.Index, item, tweenCallBack);
	}

	// Takes the entry out: the entries after it move up one cell, and the freed item is refilled
	// with the entry after the tail when there is one (or destroyed).
	private void RemoveEntry(int index, LPUIListItem item, RemoveIndexDelegate tweenCallBack)
	{
		mItemCount--;
		if (item != null) mList.Remove(item);
		foreach (LPUIListItem other in mList)
		{
			if (other.Index > index) other.SetIndex(other.Index - 1);
		}

		if (tweenCallBack != null) tweenCallBack(index);

		LPUIListItem refill = null;
		if (item != null)
		{
			int next = Tail != null ? Tail.Index + 1 : 0;
			int before = Head != null ? Head.Index - 1 : -1;
			if (next < mItemCount)
			{
				item.SetIndex(next);
				mList.Add(item);
				refill = item;
			}
			else if (before >= 0)
			{
				// At the end of the list the window grows backwards instead.
				item.SetIndex(before);
				mList.Insert(0, item);
				refill = item;
			}
			else
			{
				DestroyItem(item);
			}
		}
		Relink();
		if (refill != null) Fill(refill);
		UpdatePosition();
		CheckScrollComplete();
	}

	/// <summary>Inserts an entry at insertIndex; the entries from there on move down one cell.</summary>
	public void AddItem(int insertIndex)
	{
		insertIndex = Mathf.Clamp(insertIndex, 0, mItemCount);
		mItemCount++;
		foreach (LPUIListItem other in mList)
		{
			if (other.Index >= insertIndex) other.SetIndex(other.Index + 1);
		}

		int head = Head != null ? Head.Index : 0;
		int tail = Tail != null ? Tail.Index : -1;
		bool full = mList.Count >= PoolSize();
		// Only an entry inside the live window (or right after it while there is room) gets an item.
		if (mList.Count == 0 || (insertIndex >= head && insertIndex <= (full ? tail : tail + 1)))
		{
			LPUIListItem item;
			if (!full)
			{
				item = CreateItem();
			}
			else
			{
				// The window is full: the item pushed past its end is reused.
				item = Tail;
				mList.RemoveAt(mList.Count - 1);
			}
			item.SetIndex(insertIndex);
			mList.Add(item);
			mList.Sort((a, b) => a.Index.CompareTo(b.Index));
			Relink();
			Fill(item);
		}
		UpdatePosition();
		CheckScrollComplete();
	}

	public void RemoveAll()
	{
		foreach (LPUIListItem item in mList)
		{
			DestroyItem(item);
		}
		mList.Clear();
		mRemoving.Clear();
		mItemCount = 0;
		mReachedEnd = false;
	}

	private void DestroyItem(LPUIListItem item)
	{
		if (item) DestroyImmediate(item.gameObject);
	}
}
