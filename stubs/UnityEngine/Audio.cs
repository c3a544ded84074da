// Stand-in for Unity's audio (AudioSource, AudioClip). Nothing is heard: a played clip is "playing" until its length
// (a placeholder second when no asset gave one) has passed on the stand-in clock, or until stopped when looping.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		bool _playing;
		float _startTime;

		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool loop { get; set; }

		public bool mute { get; set; }

		public bool playOnAwake { get; set; } = true;

		public bool isPlaying
		{
			get
			{
				if (_playing && !loop && (clip == null || Time.realtimeSinceStartup - _startTime >= clip.length)) _playing = false;
				return _playing;
			}
		}

		public void Play()
		{
			_playing = clip != null;
			_startTime = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			_playing = false;
		}

		public void Pause()
		{
			_playing = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}
}
