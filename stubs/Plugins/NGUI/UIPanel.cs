// Stand-in for NGUI (the asset-store UI toolkit): panels with their clip region, the UI root and camera.
// Written from the game's callers; nothing is drawn or clipped, the values are kept for the layout code.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, AlphaClip }
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] int mSortingOrder = 0;
	[SerializeField] string mSortingLayerName;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha { get { return mAlpha; } set { mAlpha = value; } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }

	public string sortingLayerName { get { return mSortingLayerName; } set { mSortingLayerName = value; } }

	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }

	/// <summary>Clip centre (x, y) and size (z = width, w = height) in the panel's local space.</summary>
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

	public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }

	/// <summary>The clip region moved by the clip offset; without clipping, the screen in UI units.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == UIDrawCall.Clipping.None)
			{
				Vector2 size = GetViewSize();
				return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public float width { get { return GetViewSize().x; } }

	public float height { get { return GetViewSize().y; } }

	/// <summary>The visible size: the clip size less its soft edges, or the screen in UI units without clipping.</summary>
	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None)
			return new Vector2(mClipRange.z - mClipSoftness.x * 2f, mClipRange.w - mClipSoftness.y * 2f);
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		float h = (root != null) ? root.manualHeight : Screen.height;
		float w = (Screen.height > 0) ? h * Screen.width / Screen.height : h;
		return new Vector2(w, h);
	}

	public void SetDirty() { }
}

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	public int manualHeight = 720;

	protected virtual void OnEnable() { list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }
}

/// <summary>The click and touch state that NGUI's event system keeps; the host delivers clicks as messages.</summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();

	public static Camera currentCamera;

	public GameObject globalTouchListener;
}
