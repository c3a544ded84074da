/*
 * Runs a recycled scrolling list on top of NGUI's UIScrollView: only a small pool of LPUIListItem
 * views exists, kept both in mList and as a doubly linked chain through Prev/Next. Init builds the
 * pool and fills each view through mCallback. Each drag, scrollbar move or MoveRelative call then
 * reaches UpdateCurrentPosition. That method finds the scroll direction, rotates views between
 * head and tail, gives them new consecutive indices (calling mCallback for views whose index
 * changed) and repositions them with UpdatePosition. In vertical mode, positions and bounds are
 * running sums of the per-index heights in mapHeightDic.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDraggablePanel : UIScrollView
{
	/// <summary>
	/// Maps item index to that item's height; an item's y is the sum of the heights of all lower
	/// indices.
	/// </summary>
	public Dictionary<int, float> mapHeightDic = new Dictionary<int, float>();
	/// <summary>
	/// Used both as the half-screen look-ahead offset in UpdateCurrentPosition and in the scale
	/// offset in UpdatePosition.
	/// </summary>
	public int screenHeight = 1136;
	/// <summary>
	/// Extra height added to the lower scroll bound computed by getMinY.
	/// </summary>
	public int totalHeightIncrement;
    public enum EArrangement
    {
        Vertical,
        Horizontal,
    }

	public delegate void ChangeIndexDelegate(LPUIListItem item, int index);
	public delegate void SaveIndexDelegate(LPUIListItem item, int index);
	
	public EArrangement Arrangement;
	public float	CellWidth;
	public float	CellHeight;
	public int      LineCount;
	public bool      topToButtom = true;
	public GameObject TemplatePrefab;

	/// <summary>
	/// Lets the first UpdateCurrentPosition pass refresh views even if no index changed; set true
	/// once mCallback has run.
	/// </summary>
	private bool hasLoadData;
	private int ItemCount;
	private Transform	mFirstTemplate;	
	private Transform	mLastTemplate;
	private Vector3 mFirstPosition = Vector3.zero;
	
	private Vector3			mPrevPosition = Vector3.zero;
	private float				mDragFristPos;
	private float				mDragLastPos;

	public List<LPUIListItem> mList = new List<LPUIListItem>();
	
	/// <summary>
	/// Size of the view pool: cells across, times visible lines plus one spare line.
	/// </summary>
	private int mMinShowCount;
	public ChangeIndexDelegate mCallback;
	private SaveIndexDelegate mSaveCallback;
	
	private LPUIListItem Head
	{
		get { return mList.Count <= 0 ? null : mList[0]; }
	}
	
	private LPUIListItem Tail
	{
		get { return mList.Count <= 0 ? null : mList[mList.Count - 1]; }
	}
	
	private int maxCol
	{
		get
		{
            if (Arrangement == EArrangement.Vertical)
            { 
                return LineCount;
            }
            else
            { 
                Vector4 finalClipRegion = panel.finalClipRegion;
                return Mathf.CeilToInt(finalClipRegion.z / CellWidth);
            }
		}
	}
	
	private int maxRow
	{
		get
		{
            if (Arrangement == EArrangement.Vertical)
            { 
                Vector4 baseClipRegion = panel.baseClipRegion;
                // Example: a clip height of 1136 with CellHeight 400 gives ceil(2.84) = 3 rows.
                return Mathf.CeilToInt(baseClipRegion.w / (float)CellHeight);
            }
            else
            {
                return LineCount;
            }
		}
	}
	
	public override void Start()
	{
		base.Start();
		// Turned off so NGUI does not spring the content back; MoveRelative clamps the position
		// itself.
		restrictWithinPanel = false;	
		mFirstPosition = mTrans.localPosition;
		mPrevPosition = mTrans.localPosition;
	}
		
	public override void OnDestroy()
	{
		base.OnDestroy();
		RemoveAll();
	}

	public void Init(int count,float curScale,ChangeIndexDelegate callback,SaveIndexDelegate savecallback = null)
	{
		mCallback = callback;
		mSaveCallback = savecallback;
		mFirstPosition = mTrans.localPosition;
		mPrevPosition = mTrans.localPosition;
		ItemCount = count;
		hasLoadData = false;   // the new items hold no data yet
		
		// Destroys the old views before the new pool is built, so calling Init again does not
		// stack duplicates.
		RemoveAll();
		SetTemplate(count);
        if (Arrangement == EArrangement.Vertical)
        {
            // With LineCount 1 and maxRow 3 this gives 4 views, so one spare row can scroll in
            // before recycling.
            mMinShowCount = maxCol * (maxRow + 1);
        }
        else
        {
            mMinShowCount = (maxCol + 1) * maxRow;
        }
		int Count = Mathf.Min(count,mMinShowCount);
		GameObject go = null;
		LPUIListItem prevItem = null;
		for(int i = 0; i < Count; ++i)
		{
			go = NGUITools.AddChild(gameObject,TemplatePrefab);
			// Each view gets a UIDragScrollView pointing at this panel, so dragging on the item
			// scrolls the list.
			if(go.GetComponent<UIDragScrollView>() == null)
			{
				UIDragScrollView dragScrollView = go.AddComponent<UIDragScrollView>();
				dragScrollView.scrollView = this;
			}
			go.transform.localScale = new Vector3(curScale, curScale, 1);
		    
		    LPUIListItem currentItem = go.GetComponent<LPUIListItem>();
			
			currentItem.SetIndex(i);
			mList.Add(currentItem);
			
			currentItem.Prev = prevItem;
			currentItem.Next = null;
			// Builds the Prev/Next chain in list order; TailToHead and HeadToTail rely on it
			// matching mList.
			if(prevItem != null) prevItem.Next = currentItem;
			prevItem = currentItem;
			
			if(mCallback != null)
			{
				hasLoadData = true;
				mCallback(currentItem,i);
			}
		}
		UpdatePosition();
	}
	
	public override void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		base.SetDragAmount(x, y, updateScrollbars);
		// Scrollbar-driven moves also need views recycled, not just finger drags.
		UpdateCurrentPosition();
	}
	
	public override bool MoveRelative (Vector3 relative)
	{
		if(mList.Count == 0) return false;
		float min_x = 0;
		float min_y = getMinY() - min_x;
		
		Vector3 cur_pos = mTrans.localPosition;
		cur_pos = cur_pos + relative;
		// Keeps y between 25 above zero and -getMinY(). Example: at y 10 a move of +30 is cut to
		// +15, ending at 25; with a bound of 2200 at y -2190, a move of -20 is cut to -10.
		if(cur_pos.y > min_x + 25)
		{
			relative = new Vector3(relative.x, min_x + 25 - mTrans.localPosition.y,relative.z);
		}
		else if(cur_pos.y < -min_y)
		{
			relative = new Vector3(relative.x, -min_y - mTrans.localPosition.y,relative.z );
		}
		bool isDrag = base.MoveRelative(relative);
		if(isDrag)
		{
			UpdateCurrentPosition();
		}
		return isDrag;
	}
	//计算底部Y坐标
	public float getMinY()
	{
		int maxOpenChapter = LPCommon.instance.maxOpenChapter;
		float newBgHeight = 0f;
		foreach(var i in mapHeightDic)
		{
			if(i.Key < maxOpenChapter || maxOpenChapter == -1)
			{
				newBgHeight += i.Value;
			}
		}
		return newBgHeight + totalHeightIncrement;
	}
	public void TailToHead()
	{
		// Moves one line of views per call: LineCount when vertical, LineCount rows when
		// horizontal.
		int Count = Arrangement == EArrangement.Vertical ? maxCol : maxRow;
		for(int i = 0; i < Count; i++)
		{			
			LPUIListItem Tail = this.Tail;
			if(Tail == null) return;
			// Stops with zero or one view, where there is nothing to rotate.
			if(Tail == Head) return;

			// Detaches the tail from its predecessor and links it in front of the old head, then
			// mirrors the move in mList.
			if(Tail.Prev != null) Tail.Prev.Next = null;
			Tail.Next = Head;
			Tail.Prev = null;
			Head.Prev = Tail;

			mList.RemoveAt(mList.Count - 1);
			mList.Insert(0,Tail);
		}
	}
	
	public void HeadToTail()
	{
		int Count = Arrangement == EArrangement.Vertical ? maxCol : maxRow;
		for(int i = 0; i < Count; i++)
		{
			LPUIListItem Head = this.Head;
			if(Head == null) return;
			// Same guard as TailToHead; the relinking below assumes the head has a Next.
			if(Head == Tail) return;
			
			Head.Next.Prev = null;
			Head.Next = null;
			Head.Prev = Tail;
			Tail.Next = Head;
			
			mList.RemoveAt(0);
			mList.Insert(mList.Count,Head);
		}	
	}

	private void SetTemplate(int count, bool easing = true)
	{
		// The two hidden template copies are made once and reused; they mark the first and last
		// positions of the content.
		if(mFirstTemplate == null)
		{
			GameObject go = NGUITools.AddChild(gameObject,TemplatePrefab);
			go.SetActive(false);
			mFirstTemplate = go.transform;
			mFirstTemplate.name = "first rect";
		}
		if(mLastTemplate == null)
		{
			GameObject go = NGUITools.AddChild(gameObject,TemplatePrefab);
			go.SetActive(false);
			mLastTemplate = go.transform;
			mLastTemplate.name = "last rect";
		}
        if (Arrangement == EArrangement.Vertical)
        { 
            float firstPos_x = 0;
            float firstPos_y = panel.baseClipRegion.y;
            mDragFristPos = mTrans.localPosition.y;
            mDragLastPos = mTrans.localPosition.y;
            mFirstTemplate.localPosition = new Vector3(firstPos_x, firstPos_y, 0);
            float allheight = getAllHeight(count);
            mLastTemplate.localPosition = new Vector3(firstPos_x, firstPos_y + allheight, 0);
            // Turns the scroll view off when the total content height is smaller than the clip
            // centre y.
            if (allheight < panel.baseClipRegion.y)
            {
                enabled = false;
            }
            else
            {
                enabled = true;
            }
        }
        else
        {
            float firstPos_x = panel.baseClipRegion.x - (panel.baseClipRegion.z - CellWidth) * 0.5f;
            float firstPos_y = panel.baseClipRegion.y + (panel.baseClipRegion.w - CellHeight + panel.clipSoftness.y) * 0.5f;
            mDragFristPos = mTrans.localPosition.x;
            // count / LineCount is integer division, so a partial last column is not counted here.
            mDragLastPos = mTrans.localPosition.x + CellWidth * (count / LineCount) - panel.baseClipRegion.z;
            mFirstTemplate.localPosition = new Vector3(firstPos_x, firstPos_y, 0);
            // Example with LineCount 3: for 7 items the remainder is 1, so the last column index
            // is 2; for 6 items it is 0, and (6-3)/3 gives column 1.
            int currentIndex = count % LineCount;
            if (currentIndex != 0)
            {
                mLastTemplate.localPosition = new Vector3(firstPos_x + CellWidth * (count / LineCount), firstPos_y - (LineCount - 1) * CellHeight, 0);
            }
            else
            {
                mLastTemplate.localPosition = new Vector3(firstPos_x + CellWidth * ((count - LineCount) / LineCount), firstPos_y - (LineCount - 1) * CellHeight, 0);
            }
            // 7 items at LineCount 3 need ceil(2.33) = 3 columns; scrolling is disabled if they
            // are narrower than the clip.
            if (CellWidth * Mathf.CeilToInt(count / (float)LineCount) < panel.baseClipRegion.z)
            {
                enabled = false;
            }
            else
            {
                enabled = true;
            }
        }
    }
	
	public void UpdateCurrentPosition()
	{
		// Positive growth of pos.y means the content moved down compared with its position at
		// Init.
		Vector3 pos = mFirstPosition - mTrans.localPosition;

		if(mList.Count <= 0) return;

		// Integer division: 1136 / 2 = 568, a half-screen look-ahead added to the scroll offset.
		float offsetScreen_x = screenHeight / 2;
		if(Arrangement == EArrangement.Vertical)	//top to bottom
		{
			bool isTailToHead = pos.y > mPrevPosition.y;
			int Count = maxCol;
			// Capped at Count-2 so CurrentIndex+1 stays a key when mapHeightDic holds indices
			// 0..Count-1.
			int CurrentIndex = Mathf.Min(getCurrentIndexByY(pos.y+offsetScreen_x),mapHeightDic.Count-2);					
			if(isTailToHead)
			{	
				int ScreenMinIndex = Mathf.Max(ItemCount - Count,0);
				// Without NewStageLevelTool, the highest head index is limited by maxOpenChapter
				// instead of ItemCount minus one line.
				if(NewStageLevelTool.instance == null)
					ScreenMinIndex = LPCommon.instance.maxOpenChapter == -1 ? ItemCount-1 : Mathf.Min(ItemCount-1,LPCommon.instance.maxOpenChapter-1) ;
				if(mapHeightDic.ContainsKey(CurrentIndex+1))
				{
					float currentHeight = mapHeightDic[CurrentIndex+1];
					// Looks half the next item's height, plus 100, behind the current offset to
					// choose the new head index.
					int checkCurrentIndex = getCurrentIndexByY(pos.y - currentHeight/2f + offsetScreen_x - 100);
					checkCurrentIndex = Mathf.Clamp(checkCurrentIndex,0,ScreenMinIndex);
					if(Head != null)
					{
						//判断将TailToHead--ScreenMinIndex的值是不超过检测值checkCurrentIndex
						if(Head.Index < checkCurrentIndex && checkCurrentIndex <= ItemCount - mList.Count || !hasLoadData)
						{
							TailToHead();
							// Renumbers the whole pool consecutively from checkCurrentIndex, so
							// the head gets exactly that index.
							SetIndexHeadtoTail(checkCurrentIndex);
							UpdatePosition();
							hasLoadData = true;
						}
                    }
				}
			}
			else 
			{
				if(mapHeightDic.ContainsKey(CurrentIndex+1))
				{
					float CurrentHeight = mapHeightDic[CurrentIndex+1];

					int checkCurrentIndex = getCurrentIndexByY(pos.y + CurrentHeight/2f + offsetScreen_x+100);
					checkCurrentIndex = Mathf.Clamp(checkCurrentIndex,0,ItemCount-1);
					// Never below 1, even if ItemCount is 1.
					checkCurrentIndex = Mathf.Max(checkCurrentIndex,1);
					if(Tail != null && Tail.Index > checkCurrentIndex && checkCurrentIndex >= mList.Count-1 || !hasLoadData)
					{						
						HeadToTail();
						// The tail ends on checkCurrentIndex. Example: 3 views and check 5 give
						// indices 3, 4, 5.
						SetIndexTailtoHead(checkCurrentIndex - (mList.Count - 1));
						UpdatePosition();
						hasLoadData = true;
					}
				}
			}
		}
		else	//left to right
		{
			
		}
		// Saved so the next call can compare against it to tell the scroll direction.
		mPrevPosition = pos;
	}
	//根据dy求出当按index
	public int getCurrentIndexByY(float dy)
	{
		if (mList.Count < 0)
			return 0;
		int index = 0;
		float top = 0;
		// Counts entries whose running top is at or below dy. Example: heights 1000, 1200 and dy
		// 1500 return 1; a dy past all heights returns the entry count.
		foreach(var kvp in mapHeightDic)
		{
			top += kvp.Value;
			if(dy < top)
			{
				break;
			}
			index ++;
		}
		return index;
	}
	public void SetIndexHeadtoTail( int headIndex)
	{
		int temp = -1;
		int tIndex = -1;
		int index = 0;
		
		foreach(LPUIListItem item in mList)
		{
			tIndex = item.Index;
			temp = index+headIndex;
			item.SetIndex(temp);
			// Skips the callback for views that kept their index, unless data has never been
			// loaded.
			if(tIndex != temp || !hasLoadData)
			{
				if(mCallback != null)
				{
					mCallback(item,temp);
				}
			}
			index++;
		}
	}

	public void SetIndexTailtoHead(int headIndex)
	{
		int temp = -1;
		int tIndex = -1;
		int index = 0;
		
		foreach(LPUIListItem item in mList)
		{
			tIndex = item.Index;
			temp = index+headIndex;
			item.SetIndex(temp);
			// mCallback is checked for null here, as in SetIndexHeadtoTail.
			if(tIndex != temp && mCallback != null) 
				mCallback(item,temp);
			
			index++;
		}
	}
	public void SaveItem()
	{
		// Without a save callback the method does nothing.
		if(mSaveCallback == null)
			return;
		foreach(LPUIListItem item in mList)
		{
			mSaveCallback(item,item.Index);
		}
	}

    public bool isInitialized
    {
        get
        {
            // True once Init has received a non-null change callback.
            return mCallback != null;
        }
    }

	public void UpdateItem()
	{
		if(mCallback == null) return;
		foreach(LPUIListItem item in mList)
		{
			mCallback(item,item.Index);
		}
	}
	
	/// <summary>
	/// Update Item at runtime
	/// </summary>
	/// <param name="Count">Count.</param>
	public void UpdateItem(int Count,float curScale, bool easing = true)
	{
		if(mCallback == null) return;
		ItemCount = Count;
	    // The pool is only resized while it is not larger than mMinShowCount.
	    if (mMinShowCount >= mList.Count && ItemCount != mList.Count)
	    { 
		    // The target is the smaller of the pool limit and the new count. Example: limit 4, 2
		    // views and 10 items give +2; 1 item gives -1.
		    int difference = Mathf.Min(mMinShowCount,ItemCount) - mList.Count;

		    while(true)
		    {
			    if(difference > 0)
			    {
				    GameObject go = NGUITools.AddChild(gameObject,TemplatePrefab);
				    go.transform.localScale = new Vector3(curScale, curScale, 1);
				    if(go.GetComponent<UIDragScrollView>() == null)
				    {
					    UIDragScrollView dragScrollView = go.AddComponent<UIDragScrollView>();
					    dragScrollView.scrollView = this;
				    }
					    LPUIListItem currentItem = go.GetComponent<LPUIListItem>();
				    currentItem.Prev = Tail;
				    currentItem.Next = null;
				    if(Tail != null)
				    {
					    // New views continue the tail's numbering, or start at 0 in an empty pool.
					    currentItem.SetIndex(Tail.Index+1);
					    Tail.Next = currentItem;
				    }
				    else
				    {
					    currentItem.SetIndex(0);
				    }
				    mList.Add(currentItem);
				    difference--;			
			    }
			    else if(difference < 0)
			    {
				    if(mList.Count > 0)
				    {
					    LPUIListItem tooTallItem = Tail;
					    // Removes from the tail, cutting the chain link first so Tail then points
					    // to the previous view.
					    if(tooTallItem.Prev != null) tooTallItem.Prev.Next = null;
					    mList.Remove(tooTallItem);
					    DestroyImmediate(tooTallItem.gameObject);
				    }
				    difference++;
			    }
			    else
			    {
				    break;
			    }
		    }
        }
        foreach (LPUIListItem item in mList)
		{
			mCallback(item,item.Index);
		}

		// Recomputes the bounds and enabled state for the new item count before the views are
		// placed.
		SetTemplate(ItemCount,easing);
		UpdatePosition();
	}
	
	public void UpdateItemByIndex(int index)
	{
		if(mCallback == null) return;
		foreach(LPUIListItem item in mList)
		{
			// Only a view currently showing that index is refreshed; otherwise nothing happens.
			if(item.Index == index)
			{
				mCallback(item,item.Index);
				break;
			}
		}
	}
	
	private void UpdatePosition()
	{
		float firstPos_x = 0;
		float firstPos_y = 0;
		
		if(Arrangement == EArrangement.Vertical)
		{	//竖向ui开始的坐标计算方法
			firstPos_x = 0;
			if(mList.Count > 0)
				firstPos_y = (-screenHeight * (1 - mList[0].transform.localScale.y))/2;
			int Count = maxCol;
			for(int i = 0; i < mList.Count; i++)
			{
				Transform T = mList[i].transform;
				Vector3 pos = Vector3.zero;
			    // Places the view by its data index, not its pool slot, so recycled views land at
			    // their own item's height.
			    float allHeight = getAllHeight(mList[i].Index);
				pos.x = 0;
				pos.y = firstPos_y + allHeight;
                T.localPosition = pos;
			}

		}
		else // Horizonal  //横向ui开始的坐标计算方法
		{
			firstPos_x = panel.baseClipRegion.x - (panel.baseClipRegion.z - CellWidth) * 0.5f;
			firstPos_y = panel.baseClipRegion.y + (panel.baseClipRegion.w - CellHeight + panel.clipSoftness.y) * 0.5f;
			int Count = maxRow;
			for(int i = 0; i < mList.Count; i++)
			{
				Transform T = mList[i].transform;
				Vector3 pos = Vector3.zero;
				// Items fill columns top to bottom. Example: 3 rows and Index 7 give column 2, row
				// 1.
				int index_x = mList[i].Index / Count;
				int index_y = mList[i].Index - Count * index_x;
				
				pos.x += firstPos_x + index_x * CellWidth;
				// Equivalent to y = firstPos_y - index_y * CellHeight.
				pos.y -= -firstPos_y + index_y * CellHeight;
				T.localPosition = pos;
			}
		}
	}

	public void RemoveAll()
	{
		LPUIListItem Item = null;
		Logger.Log("RemoveAll():");
		for(int i = 0; i < mList.Count; i++)
		{
			Item = mList[i];
			// The Unity bool check skips entries whose objects were already destroyed.
			if(Item)
			{
				DestroyImmediate(Item.gameObject);
			}
		}
		mList.Clear();
		// The template copies are kept; only the item views are destroyed.
		UpdatePosition();
	}

	private float getAllHeight(int count)
	{
		float height = 0f;
		// Indices missing from mapHeightDic add no height.
		for(int i=0;i<count;++i)
		{
		    if (mapHeightDic.ContainsKey(i))
		    {
		        height += mapHeightDic[i];
		    }
		}
		return height;
	}
}
