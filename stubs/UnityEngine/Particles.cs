// Stand-in for Unity's particle components (ParticleSystem, the legacy ParticleEmitter). Nothing is drawn: a played
// system is alive for its duration (a placeholder second) on the stand-in clock, so the code's waits end.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool _playing;
		float _startTime;

		public float duration { get; internal set; } = 1f;

		public int maxParticles { get; set; } = 1000;

		public bool enableEmission { get; set; } = true;

		public bool isPlaying
		{
			get
			{
				if (_playing && Time.time - _startTime >= duration) _playing = false;
				return _playing;
			}
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			_playing = true;
			_startTime = Time.time;
			if (withChildren) ForChildren(p => p.Play(false));
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			_playing = false;
			if (withChildren) ForChildren(p => p.Stop(false));
		}

		public bool IsAlive()
		{
			return isPlaying;
		}

		void ForChildren(System.Action<ParticleSystem> action)
		{
			foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
			{
				if (child != this) action(child);
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }

		public void ClearParticles()
		{
		}
	}
}
