// Stand-in for EZ GUI's animation classes (EZAnimation, AnimatePosition, AnimateScale, FadeSprite,
// FadeTextAlpha, Shake, SmoothCrash) and EZAnimator, which runs them. Written from the callers in src/: an animation
// waits its delay, calls its start delegate, moves its value over its duration on the engine clock through
// the chosen easing, sets the end value and calls its completion delegate.
// Modes as the callers use them: with a start and an end value, every mode goes from start to end; with
// one value, To goes from the current value to it and By moves the position by it.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class EZAnimation
{
	public enum ANIM_MODE
	{
		To,
		By,
		FromTo
	}

	public enum EASING_TYPE
	{
		Linear,
		Start,
		SinusoidalIn,
		QuadraticIn,
		QuadraticEaseIn,
		StrongEaseOut,
		ExpoOut,
		BackOut,
		OutBack,
		BounceIn,
		Spring,
		OutVibration
	}

	public delegate float Interpolator(float time, float start, float delta, float duration);

	public delegate void CompletionDelegate(EZAnimation anim);

	public bool running;

	protected ANIM_MODE mode;
	protected Interpolator interpolator;
	protected float duration;
	protected float delay;
	protected float elapsed;
	protected bool started;
	protected CompletionDelegate startDelegate;
	protected CompletionDelegate completedDelegate;

	protected void Setup(ANIM_MODE m, Interpolator interp, float dur, float del, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		mode = m;
		interpolator = interp ?? GetInterpolator(EASING_TYPE.Linear);
		duration = dur;
		delay = del;
		startDelegate = startDel;
		completedDelegate = endDel;
		running = true;
		EZAnimator.instance.AddAnimation(this);
	}

	public void Stop()
	{
		running = false;
	}

	// The animated object is gone (destroyed).
	protected abstract bool TargetGone();

	// Reads the current value when the animation starts.
	protected abstract void Begin();

	// Sets the value at progress p (0 at start, 1 at end; easing may overshoot).
	protected abstract void Apply(float p);

	// Called by EZAnimator each frame; false once the animation is over.
	internal bool Step(float dt)
	{
		if (!running)
			return false;
		if (TargetGone())
		{
			running = false;
			return false;
		}
		elapsed += dt;
		if (elapsed < delay)
			return true;
		if (!started)
		{
			started = true;
			Begin();
			if (startDelegate != null)
				startDelegate(this);
			if (!running)
				return false;
		}
		float t = elapsed - delay;
		if (t < duration)
		{
			Apply(interpolator(t, 0f, 1f, duration));
			return true;
		}
		Apply(1f);
		running = false;
		if (completedDelegate != null)
			completedDelegate(this);
		return false;
	}

	public static Interpolator GetInterpolator(EASING_TYPE type)
	{
		switch (type)
		{
			case EASING_TYPE.SinusoidalIn:
				return (t, b, c, d) => -c * Mathf.Cos(t / d * (Mathf.PI / 2f)) + c + b;
			case EASING_TYPE.QuadraticIn:
			case EASING_TYPE.QuadraticEaseIn:
				return (t, b, c, d) => { t /= d; return c * t * t + b; };
			case EASING_TYPE.StrongEaseOut:
				return (t, b, c, d) => { t = t / d - 1f; return c * (t * t * t * t * t + 1f) + b; };
			case EASING_TYPE.ExpoOut:
				return (t, b, c, d) => t >= d ? b + c : c * (1f - Mathf.Pow(2f, -10f * t / d)) + b;
			case EASING_TYPE.BackOut:
			case EASING_TYPE.OutBack:
				return (t, b, c, d) => { const float s = 1.70158f; t = t / d - 1f; return c * (t * t * ((s + 1f) * t + s) + 1f) + b; };
			case EASING_TYPE.BounceIn:
				return (t, b, c, d) => c - BounceOut(d - t, 0f, c, d) + b;
			case EASING_TYPE.Spring:
			case EASING_TYPE.OutVibration:
				// Overshoots and settles on the end value.
				return (t, b, c, d) =>
				{
					float p = Mathf.Clamp01(t / d);
					return b + c * (1f - Mathf.Cos(p * Mathf.PI * 4.5f) * Mathf.Pow(1f - p, 2.2f));
				};
			default:
				return (t, b, c, d) => c * t / d + b;
		}
	}

	static float BounceOut(float t, float b, float c, float d)
	{
		t /= d;
		if (t < 1f / 2.75f)
			return c * (7.5625f * t * t) + b;
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return c * (7.5625f * t * t + 0.75f) + b;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return c * (7.5625f * t * t + 0.9375f) + b;
		}
		t -= 2.625f / 2.75f;
		return c * (7.5625f * t * t + 0.984375f) + b;
	}
}

// Moves one of a GameObject's local vectors from its start (given, or the current value) to its end.
public abstract class AnimateVector3 : EZAnimation
{
	protected GameObject subject;
	bool hasStart;
	Vector3 start;
	Vector3 end;
	Vector3 dest;

	protected abstract Vector3 Current { get; set; }

	// The end that a By animation reaches from the start.
	protected abstract Vector3 By(Vector3 start, Vector3 amount);

	protected override bool TargetGone()
	{
		return subject == null;
	}

	protected override void Begin()
	{
		if (hasStart)
		{
			end = dest;
			return;
		}
		start = Current;
		end = mode == ANIM_MODE.By ? By(start, dest) : dest;
	}

	protected override void Apply(float p)
	{
		Current = start + (end - start) * p;
	}

	protected void Set(GameObject sub, Vector3? from, Vector3 to)
	{
		subject = sub;
		hasStart = from.HasValue;
		start = from.GetValueOrDefault();
		dest = to;
	}
}

// Moves a GameObject's local position.
public class AnimatePosition : AnimateVector3
{
	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		AnimatePosition a = new AnimatePosition();
		a.Set(sub, null, dest);
		a.Setup(mode, interp, dur, delay, startDel, endDel);
		return a;
	}

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 start, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		AnimatePosition a = new AnimatePosition();
		a.Set(sub, start, dest);
		a.Setup(mode, interp, dur, delay, startDel, endDel);
		return a;
	}

	protected override Vector3 Current
	{
		get { return subject.transform.localPosition; }
		set { subject.transform.localPosition = value; }
	}

	protected override Vector3 By(Vector3 start, Vector3 amount)
	{
		return start + amount;
	}
}

// Scales a GameObject's local scale.
public class AnimateScale : AnimateVector3
{
	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		AnimateScale a = new AnimateScale();
		a.Set(sub, null, dest);
		a.Setup(mode, interp, dur, delay, startDel, endDel);
		return a;
	}

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 start, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		AnimateScale a = new AnimateScale();
		a.Set(sub, start, dest);
		a.Setup(mode, interp, dur, delay, startDel, endDel);
		return a;
	}

	protected override Vector3 Current
	{
		get { return subject.transform.localScale; }
		set { subject.transform.localScale = value; }
	}

	protected override Vector3 By(Vector3 start, Vector3 amount)
	{
		return Vector3.Scale(start, amount);
	}
}

// Fades a sprite's colour toward a colour.
public class FadeSprite : EZAnimation
{
	SpriteRoot sprite;
	Color start;
	Color end;

	public static FadeSprite Do(SpriteRoot sprite, ANIM_MODE mode, Color dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		FadeSprite a = new FadeSprite { sprite = sprite, end = dest };
		a.Setup(mode, interp, dur, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone()
	{
		return sprite == null;
	}

	protected override void Begin()
	{
		start = sprite.color;
	}

	protected override void Apply(float p)
	{
		sprite.SetColor(start + (end - start) * p);
	}
}

// Fades a SpriteText's colour from one colour to another.
public class FadeTextAlpha : EZAnimation
{
	SpriteText text;
	Color start;
	Color end;

	public static FadeTextAlpha Do(SpriteText text, ANIM_MODE mode, Color start, Color dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		FadeTextAlpha a = new FadeTextAlpha { text = text, start = start, end = dest };
		a.Setup(mode, interp, dur, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone()
	{
		return text == null;
	}

	protected override void Begin() { }

	protected override void Apply(float p)
	{
		text.Color = start + (end - start) * p;
	}
}

// Shakes a GameObject around its local position by magnitude, oscillations times over the duration,
// and puts it back at the end.
public class Shake : EZAnimation
{
	GameObject subject;
	Vector3 origin;
	Vector3 magnitude;
	float oscillations;

	public static Shake Do(GameObject sub, Vector3 magnitude, float oscillations, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		Shake a = new Shake { subject = sub, magnitude = magnitude, oscillations = oscillations };
		a.Setup(ANIM_MODE.By, null, dur, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone()
	{
		return subject == null;
	}

	protected override void Begin()
	{
		origin = subject.transform.localPosition;
	}

	protected override void Apply(float p)
	{
		float wave = p >= 1f ? 0f : Mathf.Sin(p * oscillations * 2f * Mathf.PI) * (1f - p);
		subject.transform.localPosition = origin + magnitude * wave;
	}
}

// Jolts a GameObject away from its local position by magnitude and lets it swing back, each axis
// oscillating its own number of times over the duration and dying out; it is back in place at the end.
public class SmoothCrash : EZAnimation
{
	GameObject subject;
	Vector3 origin;
	Vector3 magnitude;
	Vector3 oscillations;

	public static SmoothCrash Do(GameObject sub, Vector3 magnitude, Vector3 oscillations, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		SmoothCrash a = new SmoothCrash { subject = sub, magnitude = magnitude, oscillations = oscillations };
		a.Setup(ANIM_MODE.By, null, dur, delay, startDel, endDel);
		return a;
	}

	protected override bool TargetGone()
	{
		return subject == null;
	}

	protected override void Begin()
	{
		origin = subject.transform.localPosition;
	}

	protected override void Apply(float p)
	{
		if (p >= 1f)
		{
			subject.transform.localPosition = origin;
			return;
		}
		float fade = 1f - p;
		Vector3 offset = new Vector3(
			magnitude.x * Mathf.Sin(p * oscillations.x * 2f * Mathf.PI) * fade,
			magnitude.y * Mathf.Sin(p * oscillations.y * 2f * Mathf.PI) * fade,
			magnitude.z * Mathf.Sin(p * oscillations.z * 2f * Mathf.PI) * fade);
		subject.transform.localPosition = origin + offset;
	}
}

// Runs the EZ animations and the sprites' frame animations each frame.
public class EZAnimator : MonoBehaviour
{
	static EZAnimator s_instance;

	readonly List<EZAnimation> m_animations = new List<EZAnimation>();
	readonly List<SpriteBase> m_sprites = new List<SpriteBase>();

	public static EZAnimator instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("EZAnimator");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<EZAnimator>();
			}
			return s_instance;
		}
	}

	internal void AddAnimation(EZAnimation anim)
	{
		m_animations.Add(anim);
	}

	internal void Register(SpriteBase sprite)
	{
		if (!m_sprites.Contains(sprite))
			m_sprites.Add(sprite);
	}

	internal static void Unregister(SpriteBase sprite)
	{
		if (s_instance != null)
			s_instance.m_sprites.Remove(sprite);
	}

	public void StopAll()
	{
		foreach (EZAnimation anim in m_animations)
			anim.Stop();
		m_animations.Clear();
	}

	void Update()
	{
		float dt = Time.deltaTime;
		List<EZAnimation> anims = new List<EZAnimation>(m_animations);
		foreach (EZAnimation anim in anims)
		{
			if (!anim.Step(dt))
				m_animations.Remove(anim);
		}
		List<SpriteBase> sprites = new List<SpriteBase>(m_sprites);
		foreach (SpriteBase sprite in sprites)
		{
			if (sprite == null || !sprite.StepAnim(dt))
				m_sprites.Remove(sprite);
		}
	}
}
