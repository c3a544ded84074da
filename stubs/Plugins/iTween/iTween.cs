// Stand-in for iTween, written from the callers in src/. Each tween is an iTween component on the moved
// GameObject: after "delay" it calls "onstart", moves its value over "time" seconds of the engine clock
// through "easetype", calls "onupdate" each frame, sets the end value, calls "oncomplete" and removes
// itself. Callbacks are a method name (sent with SendMessage to the "...target" object, the moved object by
// default, with the "...params" value) or a System.Action<object>. Keys are read case-insensitively.
// A path is followed point to point. CameraFadeTo has nothing to fade: nothing renders.
// iTween itself is abstract (each tween is its private subclass), so an object that stands for scene content
// does not make up a running tween when the code asks it for GetComponent<iTween>().
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class iTween : MonoBehaviour
{
	sealed class Tween : iTween
	{
	}

	public enum EaseType
	{
		linear,
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeOutCubic,
		easeOutQuint,
		easeInSine,
		easeOutBack,
		easeOutElastic,
		easeInOutExpo
	}

	/// <summary>
	/// No tween reads a "looptype" key, so each tween here runs once and removes itself; iTween
	/// repeats a tween set to loop or pingPong.
	/// </summary>
	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	enum Kind { Move, MoveBy, Scale, ScaleBy, ScaleFrom, Rotate, RotateBy, Value, Fade }

	Kind kind;
	Hashtable args;
	bool configured;
	float time = 1f;
	float delay;
	float elapsed;
	bool started;
	bool isLocal;
	Func<float, float> ease = t => t;
	Vector3 from, to;
	Vector3[] path;
	object valueFrom, valueTo;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleBy); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.ScaleFrom); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateBy); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void CameraFadeTo(float amount, float time) { }

	// Waits the given seconds, then runs the action; for use as a coroutine step.
	public static IEnumerator Timer(float seconds, Action action)
	{
		yield return new WaitForSeconds(seconds);
		if (action != null)
			action();
	}

	public static void Stop(GameObject target)
	{
		if (target == null)
			return;
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.configured = false;
			Destroy(tween);
		}
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null)
			return;
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry e in args)
			clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
		iTween tween = (iTween)target.AddComponent(typeof(Tween));
		tween.kind = kind;
		tween.args = clean;
		// Only "time" sets the length; iTween also accepts "speed" in its place, which is ignored
		// here.
		tween.time = clean.Contains("time") ? ToFloat(clean["time"]) : 1f;
		tween.delay = clean.Contains("delay") ? ToFloat(clean["delay"]) : 0f;
		tween.isLocal = clean.Contains("islocal") && (bool)clean["islocal"];
		// With no easetype the tween runs linear here, while iTween's default ease is easeOutExpo.
		tween.ease = Ease(clean["easetype"]);
		tween.configured = true;
	}

	static float ToFloat(object o)
	{
		return Convert.ToSingle(o);
	}

	void Update()
	{
		if (!configured)
		{
			Destroy(this);
			return;
		}
		// Tweens always follow the scaled Time.deltaTime; an "ignoretimescale" key, which iTween
		// honors, is not read.
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!started)
		{
			started = true;
			Begin();
			Callback("onstart");
			if (!configured)
				return;
		}
		float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		Apply(t >= 1f ? 1f : ease(t));
		Callback("onupdate");
		if (t < 1f || !configured)
			return;
		configured = false;
		Destroy(this);
		Callback("oncomplete");
	}

	Vector3 Axes(Vector3 current, string vectorKey)
	{
		Vector3 v = args.Contains(vectorKey) ? (Vector3)args[vectorKey] : current;
		if (args.Contains("x")) v.x = ToFloat(args["x"]);
		if (args.Contains("y")) v.y = ToFloat(args["y"]);
		if (args.Contains("z")) v.z = ToFloat(args["z"]);
		return v;
	}

	Vector3 Position
	{
		get { return isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (isLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Begin()
	{
		switch (kind)
		{
			case Kind.Move:
				from = Position;
				if (args.Contains("path"))
				{
					Vector3[] points = (Vector3[])args["path"];
					bool moveToPath = !args.Contains("movetopath") || (bool)args["movetopath"];
					List<Vector3> list = new List<Vector3>();
					if (moveToPath)
						list.Add(from);
					list.AddRange(points);
					path = list.ToArray();
				}
				else
					to = Axes(from, "position");
				break;
			case Kind.MoveBy:
				from = transform.localPosition;
				// The amount is added in the parent's axes; iTween's MoveBy translates in the
				// object's own space by default, so on a rotated object the two differ.
				to = from + Axes(Vector3.zero, "amount");
				break;
			case Kind.Scale:
				from = transform.localScale;
				to = Axes(from, "scale");
				break;
			case Kind.ScaleBy:
				from = transform.localScale;
				to = Vector3.Scale(from, Axes(Vector3.one, "amount"));
				break;
			case Kind.ScaleFrom:
				to = transform.localScale;
				from = Axes(to, "scale");
				transform.localScale = from;
				break;
			case Kind.Rotate:
				from = isLocal ? transform.localEulerAngles : transform.rotation.eulerAngles;
				to = Axes(from, "rotation");
				break;
			case Kind.RotateBy:
				from = isLocal ? transform.localEulerAngles : transform.rotation.eulerAngles;
				to = from + Axes(Vector3.zero, "amount") * 360f;
				break;
			case Kind.Value:
				valueFrom = args["from"];
				valueTo = args["to"];
				break;
			case Kind.Fade:
				from = new Vector3(Alpha(), 0f, 0f);
				// Only "alpha" is read: iTween's FadeTo also takes "amount", which here leaves the
				// target alpha at 0.
				to = new Vector3(args.Contains("alpha") ? ToFloat(args["alpha"]) : 0f, 0f, 0f);
				break;
		}
	}

	void Apply(float p)
	{
		switch (kind)
		{
			case Kind.Move:
				if (path != null)
					Position = OnPath(p);
				else
					Position = Lerp(from, to, p);
				break;
			case Kind.MoveBy:
				transform.localPosition = Lerp(from, to, p);
				break;
			case Kind.Scale:
			case Kind.ScaleBy:
			case Kind.ScaleFrom:
				transform.localScale = Lerp(from, to, p);
				break;
			case Kind.Rotate:
			case Kind.RotateBy:
				Vector3 angles = Lerp(from, to, p);
				if (isLocal)
					transform.localEulerAngles = angles;
				else
					transform.rotation = Quaternion.Euler(angles);
				break;
			case Kind.Fade:
				SetAlpha(LerpF(from.x, to.x, p));
				break;
		}
	}

	/// <summary>
	/// Straight segments, spaced by length; iTween follows a Catmull-Rom curve through the points,
	/// so in-between positions differ.
	/// </summary>
	Vector3 OnPath(float p)
	{
		if (path.Length == 1)
			return path[0];
		float lengths = 0f;
		for (int i = 1; i < path.Length; i++)
			lengths += Vector3.Distance(path[i - 1], path[i]);
		float along = lengths * p;
		for (int i = 1; i < path.Length; i++)
		{
			float seg = Vector3.Distance(path[i - 1], path[i]);
			if (along <= seg || i == path.Length - 1)
				return seg > 0f ? Lerp(path[i - 1], path[i], along / seg) : path[i];
			along -= seg;
		}
		return path[path.Length - 1];
	}

	object CurrentValue(float p)
	{
		if (valueFrom is Vector3)
			return Lerp((Vector3)valueFrom, (Vector3)valueTo, p);
		if (valueFrom is Vector2)
			return Lerp2((Vector2)valueFrom, (Vector2)valueTo, p);
		if (valueFrom is Color)
			return LerpColor((Color)valueFrom, (Color)valueTo, p);
		if (valueFrom is int)
			return (int)Math.Round(LerpF((int)valueFrom, Convert.ToSingle(valueTo), p));
		if (valueFrom == null)
			return LerpF(0f, valueTo == null ? 0f : Convert.ToSingle(valueTo), p);
		return LerpF(Convert.ToSingle(valueFrom), Convert.ToSingle(valueTo), p);
	}

	float Alpha()
	{
		Renderer r = GetComponent<Renderer>();
		return r != null && r.material != null ? r.material.color.a : 1f;
	}

	void SetAlpha(float a)
	{
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
		{
			if (r.material == null)
				continue;
			Color c = r.material.color;
			c.a = a;
			r.material.color = c;
		}
	}

	void Callback(string name)
	{
		if (!args.Contains(name))
			return;
		object callback = args[name];
		object param = args[name + "params"];
		if (name == "onupdate" && kind == Kind.Value)
		{
			float t = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
			param = CurrentValue(t >= 1f ? 1f : ease(t));
		}
		Action<object> action = callback as Action<object>;
		if (action != null)
		{
			action(param);
			return;
		}
		GameObject target = args[name + "target"] as GameObject;
		if (target == null)
			target = gameObject;
		if (param != null)
			target.SendMessage((string)callback, param, SendMessageOptions.DontRequireReceiver);
		else
			target.SendMessage((string)callback, SendMessageOptions.DontRequireReceiver);
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float p) { return a + (b - a) * p; }
	static Vector2 Lerp2(Vector2 a, Vector2 b, float p) { return a + (b - a) * p; }
	static Color LerpColor(Color a, Color b, float p) { return a + (b - a) * p; }
	static float LerpF(float a, float b, float p) { return a + (b - a) * p; }

	static Func<float, float> Ease(object easeType)
	{
		EaseType type = EaseType.linear;
		if (easeType is EaseType)
			type = (EaseType)easeType;
		else if (easeType is string)
			Enum.TryParse((string)easeType, true, out type);
		switch (type)
		{
			case EaseType.easeInQuad: return t => t * t;
			case EaseType.easeOutQuad: return t => -t * (t - 2f);
			case EaseType.easeInOutQuad: return t => t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.easeOutCubic: return t => { t -= 1f; return t * t * t + 1f; };
			case EaseType.easeOutQuint: return t => { t -= 1f; return t * t * t * t * t + 1f; };
			case EaseType.easeInSine: return t => 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case EaseType.easeOutBack: return t => { const float s = 1.70158f; t -= 1f; return t * t * ((s + 1f) * t + s) + 1f; };
			case EaseType.easeOutElastic: return t => t <= 0f ? 0f : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
			case EaseType.easeInOutExpo:
				return t =>
				{
					if (t <= 0f) return 0f;
					if (t < 0.5f) return 0.5f * Mathf.Pow(2f, 20f * t - 10f);
					return 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
				};
			default: return t => t;
		}
	}
}
