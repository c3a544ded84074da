/*
 * Draggable panel that springs back when dragged past its bounds and can trigger paging.
 * OnCheckPagingHandler decides whether a page turn happens. If it returns true, the spring target
 * is shifted up by distance and OnPagingHandler runs when the spring finishes. isFront becomes
 * true after any move with positive x or y, and nothing here clears it.
 */
using UnityEngine;

public class UIDragPanelWithPaging : UIDraggablePanel2{
	public float distance = 20.0f;
	public bool isFront { get; private set; }
	public delegate bool ActionPage();

	public Vector3 _constraintTemp = new Vector3(0f, 0f, 0f);
	
	private SpringPanel.OnFinished OnPaging;
	public SpringPanel.OnFinished OnPagingHandler{
		private get{return OnPaging;}
		set{OnPaging = value;}
	}
	
	private UIDragPanelWithPaging.ActionPage OnCheckPaging;
	public UIDragPanelWithPaging.ActionPage OnCheckPagingHandler{
		private get{return OnCheckPaging;}
		set{OnCheckPaging = value;}
	}

	protected override bool RestrictWithinBoundsHandler(Vector3 constraint, bool instant){
		// Compares the squared length against distance: with distance 20, a constraint of (0,5,0)
		// gives 25 and is handled here.
		if(constraint.sqrMagnitude > distance){
			if(!instant && dragEffect == UIScrollView.DragEffect.MomentumAndSpring){
				_constraintTemp = constraint;
				bool flag = OnCheckPagingHandler != null && OnCheckPagingHandler();
				Vector3 pos = mTrans.localPosition + constraint;
				pos.x = Mathf.Round(pos.x);
				// Rounding keeps the spring target on whole units; the paging offset is added
				// before rounding.
				pos.y = Mathf.Round(pos.y + (flag ? distance:0));
				if(flag){
					SpringPanel.Begin(mPanel.gameObject, pos, 13f, OnEasingFinished);
				}
				else
				{
					SpringPanel.Begin(mPanel.gameObject, pos, 13f);
				}
				
			} else {
				// Instant or non-spring cases snap back directly and drop any remaining momentum
				// and scroll.
				MoveRelative(constraint);
				mMomentum = Vector3.zero;
				mScroll = 0f;
			}
			return true;
		}
		return false;
	}
	
	void OnEasingFinished()
	{
		// Stops the panel before the paging callback so no leftover movement shifts the new page.
		this.enabled = false;
		mShouldMove = false;
		//正常滚动也需要判断一下当前页码
		if (OnPagingHandler != null){
			OnPagingHandler();
		}
	}

	public override bool MoveRelative(Vector3 relative)
	{
		bool result = base.MoveRelative(relative);
		if (relative.y > 0.0f) {
			isFront = true;
		}
		if (relative.x > 0.0f) {
			isFront = true;
		}
		return result;
	}
}
