/*
 * Drives three sine waves of different frequency and calls their subscribed callbacks once per
 * frame from one static instance. Each Add or Remove runs UpdateEnable, which keeps Update running
 * only while some channel has a listener. Each callback gets the wave value in [-1, 1] and whether
 * it rose since the last frame.
 */
using System.Diagnostics;
using System;
using UnityEngine;

public class SineGenerator : MonoBehaviour {
	[DebuggerBrowsable(DebuggerBrowsableState.Never)] 
	private static SineGenerator _instance;

	private Action<float, bool> _fast;
	private Action<float, bool> _normal;
	private Action<float, bool> _slow;

	private const float SINE_PERIOD = 1f;
	private const float SINE_SPEED = (2f * Mathf.PI) / SINE_PERIOD;
	private const float SINE_OFFSET = 4.712391f;

	private float _elapsedTime = 0;
	/// <summary>
	/// These hold the previous frame's value per channel for the isRising comparison. UpdateEnable
	/// puts them back to -1 when the component stops.
	/// </summary>
	private float _fastValue = -1f;
	private float _normalValue = -1f;
	private float _slowValue = -1f;

	#region properties

	public static SineGenerator instance {
		get { 
			return _instance;
		}
		private set {
			_instance = value;
		}
	}

	#endregion

	#region MonoBehaviour

	private void Awake() {
		instance = this;
	}

	private void Start() {
		UpdateEnable();
	}

	private void OnDestroy() {
		instance = null;
		_fast = null;
		_normal = null;
		_slow = null;
	}

	void Update() {
		_elapsedTime += Time.deltaTime;
		// Keeps time within one period, so x stays in [0, 2π).
		if (_elapsedTime >= SINE_PERIOD) {
			_elapsedTime -= SINE_PERIOD;
		}

		float x = SINE_SPEED * _elapsedTime;
		float val = 0f;
		bool isRising = false;

		// Multipliers 3, 2 and 1 give the fast, normal and slow channels three, two and one full
		// cycles per one-second period.
		val = Mathf.Sin(3 * x + SINE_OFFSET);
		isRising = val > _fastValue;
		_fastValue = val;
		if (_fast != null) {
			_fast(_fastValue, isRising);
		}

		val = Mathf.Sin(2 * x + SINE_OFFSET);
		isRising = val > _normalValue;
		_normalValue = val;
		if (_normal != null) {
			_normal(_normalValue, isRising);
		}

		val = Mathf.Sin(x + SINE_OFFSET);
		isRising = val > _slowValue;
		_slowValue = val;
		if (_slow != null) {
			_slow(_slowValue, isRising);
		}
	}

	#endregion

	#region private

	/// <summary>
	/// Toggling enabled starts and stops Unity's Update calls, so the waves advance only while
	/// listeners exist. Resetting state on disable makes the next start begin from time zero.
	/// </summary>
	private void UpdateEnable() {
		if (_fast != null || _normal != null || _slow != null) {
			if (!enabled) {
				enabled = true;
			}
		}
		else {
			if (enabled) {
				enabled = false;
				_elapsedTime = 0;
				_fastValue = -1f;
				_normalValue = -1f;
				_slowValue = -1f;
			}
		}
	}

	#endregion

	#region public

	public void AddFast(Action<float, bool> fast) {
		_fast += fast;
		UpdateEnable();
	}

	public void RemoveFast(Action<float, bool> fast) {
		_fast -= fast;
		UpdateEnable();
	}

	public void AddNormal(Action<float, bool> normal) {
		_normal += normal;
		UpdateEnable();
	}

	public void RemoveNormal(Action<float, bool> normal) {
		_normal -= normal;
		UpdateEnable();
	}

	public void AddSlow(Action<float, bool> slow) {
		_slow += slow;
		UpdateEnable();
	}

	public void RemoveSlow(Action<float, bool> slow) {
		_slow -= slow;
		UpdateEnable();
	}

	#endregion
}
