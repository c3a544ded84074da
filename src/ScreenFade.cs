using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen colour fade. Fade moves the overlay's alpha from one value to another over a
/// duration on the engine clock, after an optional delay, then calls onDone. A new Fade replaces
/// the one running. The fade lives on its own object, so it goes on when its caller is destroyed.
/// </summary>
public class ScreenFade : MonoBehaviour
{
	private static ScreenFade _instance;

	private Color _color = new Color(0f, 0f, 0f, 0f);

	public static Color CurrentColor
	{
		get
		{
			if (_instance == null)
			{
				return new Color(0f, 0f, 0f, 0f);
			}
			return _instance._color;
		}
	}

	public static void Fade(Color color, float from, float to, float duration, float delay, bool realtime, Action onDone)
	{
		if (_instance == null)
		{
			GameObject go = new GameObject("ScreenFade");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<ScreenFade>();
		}
		_instance.StopAllCoroutines();
		_instance.StartCoroutine(_instance.Run(color, from, to, duration, delay, realtime, onDone));
	}

	private IEnumerator Run(Color color, float from, float to, float duration, float delay, bool realtime, Action onDone)
	{
		SetAlpha(color, from);
		float waited = 0f;
		while (waited < delay)
		{
			yield return null;
			waited += realtime ? Time.unscaledDeltaTime : Time.deltaTime;
		}
		float elapsed = 0f;
		while (elapsed < duration)
		{
			SetAlpha(color, Mathf.Lerp(from, to, elapsed / duration));
			yield return null;
			elapsed += realtime ? Time.unscaledDeltaTime : Time.deltaTime;
		}
		SetAlpha(color, to);
		if (onDone != null)
		{
			onDone();
		}
	}

	private void SetAlpha(Color color, float alpha)
	{
		_color = new Color(color.r, color.g, color.b, alpha);
	}
}
