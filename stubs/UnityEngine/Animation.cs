// Stand-in for Unity's animation components (Animation, AnimationState, AnimationClip, WrapMode, Animator). Nothing is
// drawn: a played clip is "playing" until its length has passed on the stand-in clock (looping ones until stopped), so
// the code's waits end. A clip that no asset gave is a placeholder one second long.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
	}

	public class AnimationClip : Object
	{
		public float length { get; internal set; } = 1f;
	}

	public sealed class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing;
		internal float startTime;

		public string name { get; internal set; }

		public float length
		{
			get { return clip.length; }
		}

		public float speed { get; set; } = 1f;

		internal void Play()
		{
			playing = true;
			startTime = Time.time;
		}

		internal bool IsPlaying(WrapMode mode)
		{
			if (!playing) return false;
			if (mode == WrapMode.Loop || speed == 0f) return true;
			if (Time.time - startTime >= length / Math.Abs(speed)) playing = false;
			return playing;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> _states = new List<AnimationState>();
		AnimationClip _clip;

		/// <summary>The default clip; a placeholder one when none was given.</summary>
		public AnimationClip clip
		{
			get
			{
				if (_clip == null) _clip = State(name).clip;
				return _clip;
			}
			set { _clip = value; }
		}

		public WrapMode wrapMode { get; set; }

		/// <summary>
		/// Asking for a name that has no state creates one with a placeholder clip in this stub,
		/// where Unity returns null.
		/// </summary>
		public AnimationState this[string name]
		{
			get { return State(name); }
		}

		public bool isPlaying
		{
			get
			{
				bool any = false;
				foreach (AnimationState state in _states)
				{
					any |= state.IsPlaying(wrapMode);
				}
				return any;
			}
		}

		public bool Play()
		{
			return Play(clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState played = State(animation);
			foreach (AnimationState state in _states)
			{
				if (state != played) state.playing = false;
			}
			played.Play();
			return true;
		}

		/// <summary>
		/// Switches to the clip at once with no fade in this stub, where Unity fades it in over
		/// time.
		/// </summary>
		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = _states.Find(s => s.name == name);
			return state != null && state.IsPlaying(wrapMode);
		}

		public void Stop()
		{
			foreach (AnimationState state in _states)
			{
				state.playing = false;
			}
		}

		public void Stop(string name)
		{
			AnimationState state = _states.Find(s => s.name == name);
			if (state != null) state.playing = false;
		}

		/// <summary>
		/// Gives a placeholder clip for an unknown name in this stub, where Unity returns null.
		/// </summary>
		public AnimationClip GetClip(string name)
		{
			return State(name).clip;
		}

		public IEnumerator GetEnumerator()
		{
			return _states.ToArray().GetEnumerator();
		}

		AnimationState State(string name)
		{
			AnimationState state = _states.Find(s => s.name == name);
			if (state == null)
			{
				AnimationClip clip = _clip != null && _clip.name == name ? _clip : new AnimationClip { name = name };
				state = new AnimationState { name = name, clip = clip };
				_states.Add(state);
			}
			return state;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;

		public void Play(string stateName)
		{
			Play(stateName, -1, float.NegativeInfinity);
		}

		/// <summary>
		/// Empty in this stub, so nothing changes state, where Unity switches to the named state.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
		}

		public void SetBool(string name, bool value)
		{
			_parameters[name] = value;
		}

		public void SetInteger(string name, int value)
		{
			_parameters[name] = value;
		}

		public int GetInteger(string name)
		{
			object value;
			return _parameters.TryGetValue(name, out value) && value is int ? (int)value : 0;
		}
	}
}
