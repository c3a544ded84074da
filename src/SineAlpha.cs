/*
 * Fades a sprite's alpha along a shared sine wave. Play subscribes UpdateAlpha to the
 * SineGenerator channel picked by _speed, and UpdateAlpha maps each value in [-1, 1] onto [_min,
 * _max]. Stop unsubscribes and restores _def. _isForEZGUI picks whether the PackedSprite or the
 * UISprite on this object is driven.
 */
using UnityEngine;

public class SineAlpha : MonoBehaviour {
	private PackedSprite _packedSprite;
	private UISprite _uiSprite;
	[SerializeField] private SinSpeed _speed = SinSpeed.Normal;
	[SerializeField] private float _min = 0.5f;
	[SerializeField] private float _max = 1f;
	[SerializeField] private float _def = 0.8f;
	[SerializeField] private bool _auto = true;
	private bool _playing = false;
	[SerializeField] private bool _isForEZGUI = false;

	#region MonoBehaviour

	private void OnDestroy() {
		Stop();
		_packedSprite = null;
		_uiSprite = null;
	}

	private void Start() {
		if (_isForEZGUI) {
			_packedSprite = gameObject.GetComponent<PackedSprite>();
		}
		else {
			_uiSprite = gameObject.GetComponent<UISprite>();
		}
		if (_auto) {
			Play();
		}
	}

	/// <summary>
	/// On the first enable this runs before Start, so both sprite references are still null and
	/// Stop cannot change alpha yet.
	/// </summary>
	private void OnEnable() {
		if (_playing) {
			Play();
		}
		else {
			Stop();
		}
	}

	#endregion

	#region public

	public void Play() {
		if (!SineGenerator.instance) {
			return;
		}
		// Unsubscribing first keeps the same handler from being added to a channel twice when Play
		// is called repeatedly.
		Stop();
		switch (_speed) {
			case SinSpeed.Fast:
				SineGenerator.instance.AddFast(UpdateAlpha);
				break;
			case SinSpeed.Normal:
				SineGenerator.instance.AddNormal(UpdateAlpha);
				break;
			case SinSpeed.Slow:
				SineGenerator.instance.AddSlow(UpdateAlpha);
				break;
		}
		_playing = true;
	}

	public bool isPlaying {
		get { return _playing; }
	}

	public void Stop() {
		if (!SineGenerator.instance) {
			return;
		}
		switch (_speed) {
			case SinSpeed.Fast:
				SineGenerator.instance.RemoveFast(UpdateAlpha);
				break;
			case SinSpeed.Normal:
				SineGenerator.instance.RemoveNormal(UpdateAlpha);
				break;
			case SinSpeed.Slow:
				SineGenerator.instance.RemoveSlow(UpdateAlpha);
				break;
		}
		// Stopping resets the sprite's alpha to _def.
		if (_isForEZGUI && _packedSprite) {
			var color = _packedSprite.Color;
			color.a = _def;
			_packedSprite.Color = color;
		}
		else if (_uiSprite) {
			_uiSprite.alpha = _def;
		}
		_playing = false;
	}

	/// <summary>
	/// Maps the wave onto midpoint c and half-range d. With _min 0.5 and _max 1, d is 0.25 and c is
	/// 0.75, so -1 gives 0.5 and 1 gives 1. Results above 1 are capped.
	/// </summary>
	public void UpdateAlpha(float alpha, bool isRising) {
		var d = (_max - _min) * 0.5f;
		var c = (_max + _min) * 0.5f;
		if (_isForEZGUI && _packedSprite) {
			var color = _packedSprite.Color;
			color.a = Mathf.Min(c + alpha * d, 1f);
			_packedSprite.Color = color;
		}
		else if (_uiSprite) {
			_uiSprite.alpha = Mathf.Min(c + alpha * d, 1f);
		}
	}

	#endregion

	#region public enum

	public enum SinSpeed {
		Slow,
		Normal,
		Fast
	}

	#endregion
}
