// Stand-in for EZ GUI / SpriteManager 2 (AnBSoft), sprite classes: SpriteRoot, SpriteBase, AutoSpriteBase,
// PackedSprite, Sprite and the frame animation they play. Written from the callers in src/; nothing renders.
// A frame animation has no frame data here, so it lasts DefaultAnimLength seconds on the engine clock,
// then the sprite's completion delegate is called.
using System.Collections.Generic;
using UnityEngine;

public interface ISpriteMesh
{
	void UpdateColors(Color color);
}

public abstract class SpriteRoot : MonoBehaviour
{
	class ColorMesh : ISpriteMesh
	{
		public Color color = Color.white;
		public void UpdateColors(Color c) { color = c; }
	}

	public Color color = Color.white;
	public float width;
	public float height;

	protected bool m_hidden;
	ISpriteMesh m_spriteMesh;
	Rect m_truncation = new Rect(0f, 0f, 1f, 1f);

	public ISpriteMesh spriteMesh
	{
		get
		{
			if (m_spriteMesh == null)
				m_spriteMesh = new ColorMesh();
			return m_spriteMesh;
		}
	}

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	protected virtual void Awake() { }
	public virtual void Start() { }
	protected virtual void OnEnable() { }
	protected virtual void OnDisable() { }
	public virtual void OnDestroy() { }

	public virtual void SetColor(Color c)
	{
		color = c;
		spriteMesh.UpdateColors(c);
	}

	public virtual void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public virtual void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public virtual void Copy(SpriteRoot s)
	{
		if (s == null)
			return;
		width = s.width;
		height = s.height;
		SetColor(s.color);
		m_truncation = s.m_truncation;
	}

	public virtual void TruncateRight(float pct) { m_truncation.width = Mathf.Clamp01(pct); }
	public virtual void TruncateLeft(float pct) { m_truncation.x = 1f - Mathf.Clamp01(pct); }
	public virtual void TruncateTop(float pct) { m_truncation.y = 1f - Mathf.Clamp01(pct); }
	public virtual void TruncateBottom(float pct) { m_truncation.height = Mathf.Clamp01(pct); }
	public virtual void Untruncate() { m_truncation = new Rect(0f, 0f, 1f, 1f); }
}

// One named frame animation of a sprite.
public class UVAnimation
{
	public string name;
	public int index;
	// The art (and so the frame count) is not loaded; a stand-in animation has as many frames as asked for.
	public int frameCount = int.MaxValue;

	public int GetFrameCount()
	{
		return frameCount;
	}
}

public abstract class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);

	// How long a frame animation plays on the engine clock.
	public const float DefaultAnimLength = 0.5f;

	protected AnimCompleteDelegate animCompleteDelegate;
	protected bool animating;
	protected float animTime;
	protected int curFrame;

	public bool isPlaying
	{
		get { return animating; }
	}

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		animCompleteDelegate = del;
	}

	public bool IsAnimating()
	{
		return animating;
	}

	public virtual void StopAnim()
	{
		animating = false;
		EZAnimator.Unregister(this);
	}

	protected void StartAnim()
	{
		animTime = 0f;
		animating = true;
		EZAnimator.instance.Register(this);
	}

	public virtual void SetCurFrame(int index)
	{
		curFrame = index;
	}

	public int GetCurFrame()
	{
		return curFrame;
	}

	// Called by EZAnimator each frame; false once the animation has ended.
	internal bool StepAnim(float dt)
	{
		if (!animating)
			return false;
		animTime += dt;
		if (animTime < DefaultAnimLength)
			return true;
		animating = false;
		if (animCompleteDelegate != null)
			animCompleteDelegate(this);
		return animating;
	}
}

public abstract class AutoSpriteBase : SpriteBase
{
	protected List<UVAnimation> animations = new List<UVAnimation>();
	// The animations asked for by name. The art's list, which gives each name its number, is not loaded, so a name takes
	// no number: a numbered animation and a named one never stand for each other.
	Dictionary<string, UVAnimation> namedAnimations = new Dictionary<string, UVAnimation>();
	protected UVAnimation curAnim;

	public UVAnimation GetCurAnim()
	{
		return curAnim;
	}

	public UVAnimation GetAnim(string name)
	{
		UVAnimation anim;
		if (!namedAnimations.TryGetValue(name, out anim))
			namedAnimations[name] = anim = new UVAnimation { name = name, index = -1 };
		return anim;
	}

	public UVAnimation GetAnim(int index)
	{
		while (animations.Count <= index)
			animations.Add(new UVAnimation { name = animations.Count.ToString(), index = animations.Count });
		return animations[index];
	}

	public void PlayAnim(int index)
	{
		curAnim = GetAnim(index);
		curFrame = 0;
		StartAnim();
	}

	public void PlayAnim(string name)
	{
		curAnim = GetAnim(name);
		curFrame = 0;
		StartAnim();
	}

	public void SetFrame(int anim, int frame)
	{
		StopAnim();
		curAnim = GetAnim(anim);
		curFrame = frame;
	}

	public void SetFrame(string anim, int frame)
	{
		StopAnim();
		curAnim = GetAnim(anim);
		curFrame = frame;
	}
}

public class PackedSprite : AutoSpriteBase
{
}

// EZ GUI's plain (single-texture) sprite; it hides UnityEngine.Sprite in files of the global namespace.
public class Sprite : SpriteBase
{
	Vector2 m_lowerLeftPixel;
	Vector2 m_pixelDimensions;

	public void SetLowerLeftPixel(float x, float y)
	{
		m_lowerLeftPixel = new Vector2(x, y);
	}

	public void SetPixelDimensions(float x, float y)
	{
		m_pixelDimensions = new Vector2(x, y);
		SetSize(x, y);
	}
}
