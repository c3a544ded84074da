// Stand-in for NGUI (the asset-store UI toolkit): the rect and widget base classes, labels, sprites and textures.
// Written from the game's callers; nothing renders, widgets only keep their values.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }

	public abstract float alpha { get; set; }

	/// <summary>The nearest rect above this one in the hierarchy.</summary>
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect[] rects = t.GetComponents<UIRect>();
				if (rects.Length > 0) return rects[0];
			}
			return null;
		}
	}

	/// <summary>The hierarchy above this rect changed; the stand-in has no panel cache to refresh.</summary>
	public virtual void ParentHasChanged() { }

	protected virtual void OnDisable() { }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	/// <summary>
	/// The setter stores any value, and the height setter likewise; NGUI's setters raise a size
	/// below minWidth or minHeight to that minimum, so a zero or negative size NGUI would refuse
	/// stays as given here.
	/// </summary>
	public int width { get { return mWidth; } set { mWidth = value; } }

	public int height { get { return mHeight; } set { mHeight = value; } }

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>The offset of the pivot within the rect: (0,0) bottom-left to (1,1) top-right.</summary>
	public Vector2 pivotOffset
	{
		get
		{
			float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f :
				(mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
			float y = (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f :
				(mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f : 0.5f;
			return new Vector2(x, y);
		}
	}

	/// <summary>The widget's rect in its own local space: left, bottom, right, top.</summary>
	public virtual Vector4 drawingDimensions
	{
		get
		{
			Vector2 p = pivotOffset;
			float x0 = -p.x * mWidth;
			float y0 = -p.y * mHeight;
			return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
		}
	}

	public virtual Texture mainTexture { get; set; }

	public virtual Material material { get; set; }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		transform.localPosition = pos;
	}

	/// <summary>
	/// Empty here; in NGUI this flags the widget so its panel rebuilds the geometry.
	/// </summary>
	public virtual void MarkAsChanged() { }
}

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	public enum FillDirection { Horizontal, Vertical, Radial90, Radial90RT, Radial90RB, Radial90LT }

	[SerializeField] protected Flip mFlip = Flip.Nothing;
	[SerializeField] protected FillDirection mFillDirection = FillDirection.Horizontal;
	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected bool mInvert = false;

	public Flip flip { get { return mFlip; } set { mFlip = value; } }
	public FillDirection fillDirection { get { return mFillDirection; } set { mFillDirection = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public bool invert { get { return mInvert; } set { mInvert = value; } }
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	public UISpriteData GetAtlasSprite()
	{
		if (mAtlas == null || string.IsNullOrEmpty(mSpriteName)) return null;
		return mAtlas.GetSprite(mSpriteName);
	}

	/// <summary>Sizes the sprite to its atlas entry when that entry has a size.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && sp.width > 0 && sp.height > 0) SetDimensions(sp.width, sp.height);
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;

	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public override Material material { get { return mMat; } set { mMat = value; } }

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
	}
}

public static class NGUIText
{
	/// <summary>
	/// Only three members; NGUI's Alignment also has Right and Justified.
	/// </summary>
	public enum Alignment { Automatic, Left, Center }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;

	public string text { get { return mText; } set { mText = value ?? ""; } }

	public int fontSize { get { return mFontSize; } set { mFontSize = value; } }

	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

	public NGUIText.Alignment alignment { get { return mAlignment; } set { mAlignment = value; } }

	public int spacingX { get { return mSpacingX; } set { mSpacingX = value; } }

	public int spacingY { get { return mSpacingY; } set { mSpacingY = value; } }

	/// <summary>
	/// The size the text takes when printed. Without a font renderer each character counts as
	/// fontSize wide (plus spacing), each line fontSize high (plus spacing).
	/// </summary>
	public Vector2 printedSize
	{
		get
		{
			string[] lines = mText.Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Mathf.Max(longest, line.Length);
			float w = longest * (mFontSize + mSpacingX);
			float h = lines.Length * mFontSize + (lines.Length - 1) * mSpacingY;
			return new Vector2(w, h);
		}
	}

	public void AssumeNaturalSize()
	{
		Vector2 size = printedSize;
		SetDimensions(Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		AssumeNaturalSize();
	}
}
