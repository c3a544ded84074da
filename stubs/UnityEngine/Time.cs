// Stand-in for the Unity engine: Time, read from the stand-in clock that Engine.Frame advances by 1/60 s a frame.
namespace UnityEngine
{
	public static class Time
	{
		internal const float frameStep = 1f / 60f;
		internal static double scaledTime, unscaledTime;
		internal static int frames;
		static float _timeScale = 1f;

		public static float time { get { return (float)scaledTime; } }
		public static float deltaTime { get { return frameStep * _timeScale; } }
		public static float unscaledDeltaTime { get { return frameStep; } }
		/// <summary>
		/// This counts 1/60 s per frame rather than wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)unscaledTime; } }
		public static int frameCount { get { return frames; } }
		public static float timeScale { get { return _timeScale; } set { _timeScale = value < 0f ? 0f : value; } }

		internal static void Advance()
		{
			scaledTime += frameStep * _timeScale;
			unscaledTime += frameStep;
			frames++;
		}

		internal static void Reset()
		{
			scaledTime = unscaledTime = 0;
			frames = 0;
			_timeScale = 1f;
		}
	}
}
