// Stand-in for NGUI (the asset-store UI toolkit): the scroll view, its drag forwarder, the spring that moves a
// panel, the centring helper and the grid. Written from the game's callers (the project's scroll views derive
// from UIScrollView and use its protected fields). Dragging moves the content and the panel's clip offset
// together; the content is kept within the clip region by RestrictWithinBounds.
using System.Collections.Generic;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }

	public enum DragEffect { None, MomentumAndSpring }

	public delegate void OnDragNotification(bool isAutoScroll);

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;

	public OnDragNotification onDragFinished;

	protected Transform mTrans;
	protected UIPanel mPanel;
	protected Vector3 mMomentum = Vector3.zero;
	protected float mScroll = 0f;
	protected bool mShouldMove = false;
	bool mPressed = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public bool isDragging { get { return mPressed; } }

	public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; mShouldMove = true; } }

	/// <summary>The content's bounds in the scroll view's local space.</summary>
	public virtual Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
	}

	public virtual void Awake()
	{
		mTrans = transform;
		mPanel = GetComponent<UIPanel>();
	}

	public virtual void Start() { }

	public virtual void OnDestroy() { }

	/// <summary>
	/// The offset that brings the content inside the clip region: content smaller than the region
	/// goes to its top (or left) edge; larger content may not leave a gap at either edge.
	/// </summary>
	protected Vector3 CalculateConstraint(Vector3 min, Vector3 max)
	{
		Vector4 clip = panel.finalClipRegion;
		Vector2 soft = panel.clipping == UIDrawCall.Clipping.None ? Vector2.zero : panel.clipSoftness;
		float left = clip.x - clip.z * 0.5f + soft.x;
		float right = clip.x + clip.z * 0.5f - soft.x;
		float bottom = clip.y - clip.w * 0.5f + soft.y;
		float top = clip.y + clip.w * 0.5f - soft.y;

		Vector3 offset = Vector3.zero;
		if (max.x - min.x < right - left) offset.x = left - min.x;
		else if (min.x > left) offset.x = left - min.x;
		else if (max.x < right) offset.x = right - max.x;

		if (max.y - min.y < top - bottom) offset.y = top - max.y;
		else if (max.y < top) offset.y = top - max.y;
		else if (min.y > bottom) offset.y = bottom - min.y;
		return offset;
	}

	public bool RestrictWithinBounds(bool instant)
	{
		return RestrictWithinBounds(instant, true, true);
	}

	public virtual bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector3 constraint = CalculateConstraint(b.min, b.max);
		if (!horizontal || movement == Movement.Vertical) constraint.x = 0f;
		if (!vertical || movement == Movement.Horizontal) constraint.y = 0f;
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

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Moves the content; the clip offset moves the other way so the clip stays put on screen.</summary>
	public virtual bool MoveRelative(Vector3 relative)
	{
		if (mTrans == null) mTrans = transform;
		mTrans.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
		return true;
	}

	/// <summary>
	/// Scrolls so that the given fraction of the content is at the clip region: (0,0) shows the
	/// top-left end, (1,1) the bottom-right end.
	/// </summary>
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (mTrans == null) mTrans = transform;
		DisableSpring();
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		Vector2 soft = panel.clipping == UIDrawCall.Clipping.None ? Vector2.zero : panel.clipSoftness;
		float hx = clip.z * 0.5f - soft.x;
		float hy = clip.w * 0.5f - soft.y;

		// The clip centre that puts the content's left/top edge (0) or right/bottom edge (1) in view.
		float cx = Mathf.Lerp(b.min.x + hx, b.max.x - hx, x);
		float cy = Mathf.Lerp(b.max.y - hy, b.min.y + hy, y);
		if (b.max.x - b.min.x < hx * 2f) cx = b.min.x + hx;
		if (b.max.y - b.min.y < hy * 2f) cy = b.max.y - hy;

		// An axis without content extent is left where it is.
		Vector3 relative = Vector3.zero;
		if (movement != Movement.Vertical && b.min.x != b.max.x) relative.x = clip.x - cx;
		if (movement != Movement.Horizontal && b.min.y != b.max.y) relative.y = clip.y - cy;
		MoveRelative(relative);
	}

	/// <summary>Back to the start of the content.</summary>
	public void ResetPosition()
	{
		mMomentum = Vector3.zero;
		mScroll = 0f;
		SetDragAmount(0f, 0f, false);
	}

	internal void Press(bool pressed)
	{
		mPressed = pressed;
		if (pressed)
		{
			mMomentum = Vector3.zero;
			mScroll = 0f;
			DisableSpring();
		}
		else
		{
			if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
			// A drag that ends on release is the player's, not an automatic scroll.
			if (onDragFinished != null) onDragFinished(false);
		}
	}

	internal void Drag(Vector2 delta)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		Vector3 offset = new Vector3(delta.x, delta.y, 0f);
		// The touch's move on the screen, taken into the content's space as far as the finger went (NGUI's plane raycast).
		Camera cam = UICamera.currentCamera;
		if (cam != null)
		{
			Vector2 pos = UICamera.currentTouch.pos;
			offset = mTrans.InverseTransformPoint(cam.ScreenToWorldPoint(pos)) - mTrans.InverseTransformPoint(cam.ScreenToWorldPoint(pos - delta));
		}
		if (movement == Movement.Horizontal) offset.y = 0f;
		else if (movement == Movement.Vertical) offset.x = 0f;
		mMomentum = offset;
		mShouldMove = true;
		MoveRelative(offset);
	}
}

/// <summary>Forwards presses and drags on an item to its scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
	// A row's prefab leaves it empty (the list it will be a row of is not in the prefab): the row finds the scroll view it
	// is in, so the engine fills in no blank one for it.
	[HideInInspector] public UIScrollView scrollView;

	void OnPress(bool pressed)
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (scrollView != null && enabled) scrollView.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (scrollView != null && enabled) scrollView.Drag(delta);
	}
}

/// <summary>Moves a panel's content toward a target on the engine clock, then reports that it got there.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;
	OnFinished mOnStep;

	UIPanel mPanel;
	UIScrollView mDrag;

	void Awake()
	{
		mPanel = GetComponent<UIPanel>();
		mDrag = GetComponent<UIScrollView>();
	}

	void Update()
	{
		Transform trans = transform;
		Vector3 before = trans.localPosition;
		float t = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
		Vector3 after = Vector3.Lerp(before, target, t);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;

		Vector3 offset = after - before;
		trans.localPosition = after;
		if (mPanel != null)
		{
			Vector2 co = mPanel.clipOffset;
			co.x -= offset.x;
			co.y -= offset.y;
			mPanel.clipOffset = co;
		}
		if (mOnStep != null) mOnStep();

		if (done)
		{
			enabled = false;
			OnFinished call = onFinished;
			if (call != null) call();
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, OnFinished onFinished = null, OnFinished onStep = null)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = onFinished;
		sp.mOnStep = onStep;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>When a drag ends, springs the scroll view so that the child nearest the clip centre is centred.</summary>
public class UICenterOnChild : MonoBehaviour
{
	const float springStrength = 8f;

	UIScrollView mScrollView;

	public virtual UIScrollView GetScrollView()
	{
		return NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void Start()
	{
		Recenter();
	}

	void OnDragFinished(bool isAutoScroll)
	{
		Recenter();
	}

	public void Recenter()
	{
		if (mScrollView == null)
		{
			mScrollView = GetScrollView();
			if (mScrollView == null) return;
			mScrollView.onDragFinished += OnDragFinished;
		}
		UIPanel panel = mScrollView.panel;
		if (panel == null) return;

		Vector4 clip = panel.finalClipRegion;
		Vector3 center = new Vector3(clip.x, clip.y, 0f);
		Transform trans = transform;
		Transform panelTrans = panel.transform;
		float best = float.MaxValue;
		Transform closest = null;
		for (int i = 0; i < trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 p = NGUIMath.RelativePosition(panelTrans, t);
			float d = (p - center).sqrMagnitude;
			if (d < best)
			{
				best = d;
				closest = t;
			}
		}
		if (closest == null) return;

		Vector3 offset = center - NGUIMath.RelativePosition(panelTrans, closest);
		if (mScrollView.movement == UIScrollView.Movement.Horizontal) offset.y = 0f;
		if (mScrollView.movement == UIScrollView.Movement.Vertical) offset.x = 0f;
		offset.z = 0f;
		SpringPanel.Begin(panel.gameObject, panelTrans.localPosition + offset, springStrength);
	}
}

/// <summary>Lays its active children out in cells, row by row (or column by column).</summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public void Reposition()
	{
		Transform myTrans = transform;
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (t.gameObject.activeSelf) children.Add(t);
		}

		int x = 0;
		int y = 0;
		foreach (Transform t in children)
		{
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
