// Stand-in for the Spine runtime (spine-csharp / spine-unity) with the 2.x-style AnimationState events the
// code uses. Written from the callers in src/. No skeleton data is loaded: every animation lasts
// AnimationInfo.DefaultDuration seconds on the engine clock. Each time a track's animation reaches its end,
// Complete fires (with the loop count); a non-looping animation then fires End and stays on its track.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public delegate void StartEndDelegate(AnimationState state, int trackIndex);

	public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

	public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

	public class EventData
	{
		public string Name { get; private set; }

		public EventData(string name)
		{
			Name = name;
		}
	}

	public class Event
	{
		public EventData Data { get; private set; }

		public Event(EventData data)
		{
			Data = data;
		}
	}

	// Spine's Animation. Callers only read TrackEntry.Animation, never name the type; under its own name it
	// would clash with UnityEngine.Animation in files that import both namespaces (Background.cs).
	public class AnimationInfo
	{
		public const float DefaultDuration = 1f;

		public string Name { get; private set; }
		public float Duration { get; private set; }

		public AnimationInfo(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}
	}

	public class TrackEntry
	{
		public AnimationInfo Animation { get; internal set; }
		public bool Loop { get; internal set; }
		public float Time { get; internal set; }
		internal int loopCount;
		internal bool ended;

		public event CompleteDelegate Complete;

		internal void OnComplete(AnimationState state, int trackIndex)
		{
			if (Complete != null)
				Complete(state, trackIndex, loopCount);
		}
	}

	public class Skeleton
	{
		public void SetToSetupPose() { }
	}

	public class AnimationState
	{
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public event StartEndDelegate Start;
		public event StartEndDelegate End;
		public event EventDelegate Event;
		public event CompleteDelegate Complete;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			while (tracks.Count <= trackIndex)
				tracks.Add(null);
			TrackEntry entry = new TrackEntry
			{
				Animation = new AnimationInfo(animationName, AnimationInfo.DefaultDuration),
				Loop = loop
			};
			tracks[trackIndex] = entry;
			if (Start != null)
				Start(this, trackIndex);
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public void ClearTrack(int trackIndex)
		{
			if (trackIndex < tracks.Count)
				tracks[trackIndex] = null;
		}

		public void ClearTracks()
		{
			tracks.Clear();
		}

		public void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null || entry.ended)
					continue;
				entry.Time += delta;
				float duration = entry.Animation.Duration;
				if (entry.Time < duration * (entry.loopCount + 1))
					continue;
				entry.loopCount++;
				if (!entry.Loop)
					entry.ended = true;
				entry.OnComplete(this, i);
				if (Complete != null)
					Complete(this, i, entry.loopCount);
				if (entry.ended && End != null && GetCurrent(i) == entry)
					End(this, i);
			}
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		// Created per component, so a copy made by Instantiate gets its own state and skeleton.
		Spine.AnimationState m_state;
		Skeleton m_skeleton;
		SkeletonAnimation m_owner;

		void Own()
		{
			if (m_owner != this)
			{
				m_owner = this;
				m_state = new Spine.AnimationState();
				m_skeleton = new Skeleton();
			}
		}

		public Spine.AnimationState state
		{
			get { Own(); return m_state; }
		}

		public Skeleton skeleton
		{
			get { Own(); return m_skeleton; }
		}

		void Update()
		{
			state.Update(Time.deltaTime);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpineAnimation : Attribute
	{
		public SpineAnimation() { }
	}
}
