// Stand-in for NGUI (the asset-store UI toolkit): tweens, the tween/animation players and the sprite
// animation. Written from the game's callers. A tween moves its value on the engine clock (Time.deltaTime in
// Update) and runs its onFinished delegates when it reaches the end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mStartTime = 0f;
	float mFactor = 0f;
	bool mForward = true;

	/// <summary>Moves the factor toward 1 (or back to 0) over duration, after delay; at the end runs onFinished once.</summary>
	protected virtual void Update()
	{
		float time = Time.time;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor += mForward ? step : -step;
		if (mFactor >= 1f || mFactor <= 0f || duration <= 0f)
		{
			mFactor = mForward ? 1f : 0f;
			Sample(mFactor, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void SetOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Set(onFinished, del);
	}

	protected void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	void Play(bool forward)
	{
		mForward = forward;
		mStarted = false;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>Starts a tween of type T on the object from its start, over the duration.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mForward = true;
		comp.mFactor = 0f;
		comp.duration = duration;
		comp.enabled = true;
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;

	public float value
	{
		get
		{
			if (mRect == null) mRect = GetComponent<UIRect>();
			return mRect != null ? mRect.alpha : 1f;
		}
		set
		{
			if (mRect == null) mRect = GetComponent<UIRect>();
			if (mRect != null) mRect.alpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}

/// <summary>Plays the tweens on its object.</summary>
public class UIPlayTween : MonoBehaviour
{
	public void Play(bool forward)
	{
		foreach (UITweener tw in GetComponents<UITweener>())
		{
			if (forward) tw.PlayForward();
			else tw.PlayReverse();
		}
	}
}

public class UIPlayAnimation : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();
}

/// <summary>Shows the atlas sprites whose names start with a prefix one after another.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;
	[SerializeField] protected int mLoopCount = 0;

	protected UISprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	protected int mLoops = 0;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	/// <summary>With loop on, the clip stops after this many runs (0: never).</summary>
	public int loopCount { get { return mLoopCount; } set { mLoopCount = value; } }

	public bool isPlaying { get { return mActive; } }

	public virtual void Start()
	{
		RebuildSpriteList();
	}

	protected virtual void Update()
	{
		if (!mActive || mFPS <= 0) return;
		if (mSpriteNames.Count == 0)
		{
			// A clip without frames (its art is not shipped) ends at once unless it loops forever.
			if (!mLoop || mLoopCount > 0) mActive = false;
			return;
		}
		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;
		while (rate < mDelta && mActive)
		{
			mDelta -= rate;
			if (++mIndex >= mSpriteNames.Count)
			{
				++mLoops;
				if (!mLoop || (mLoopCount > 0 && mLoops >= mLoopCount))
				{
					mIndex = mSpriteNames.Count - 1;
					mActive = false;
					break;
				}
				mIndex = 0;
			}
		}
		if (mSprite != null) mSprite.spriteName = mSpriteNames[mIndex];
	}

	void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();
		if (mSprite != null && mSprite.atlas != null)
		{
			foreach (UISpriteData sd in mSprite.atlas.spriteList)
			{
				if (string.IsNullOrEmpty(mPrefix) || sd.name.StartsWith(mPrefix)) mSpriteNames.Add(sd.name);
			}
			mSpriteNames.Sort();
		}
	}

	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mLoops = 0;
		mDelta = 0f;
		if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[mIndex];
	}

	public void StopAnimation()
	{
		mActive = false;
	}
}
