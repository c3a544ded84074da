// Stand-in for the Unity engine: Application (an Android player: paths from GAME_DATA_PATH, reachability, quit flag for
// the host), RuntimePlatform, NetworkReachability and SystemLanguage.
using System;
using System.IO;
using System.Net.Sockets;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, Thai = 36, Unknown = 42 }

	public static class Application
	{
		/// <summary>Stand-in only: set by Quit; the host reads it and stops.</summary>
		public static bool quitRequested;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		// The stand-in device's network is its link to the game server (GAME_SERVER_URL): not reachable while nothing
		// answers at that address, as a phone without a connection; looked at once a frame.
		internal static int reachabilityFrame = -1;
		static bool reachable;

		public static NetworkReachability internetReachability
		{
			get
			{
				if (reachabilityFrame != Time.frameCount)
				{
					reachabilityFrame = Time.frameCount;
					reachable = ServerAnswers();
				}
				return reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}

		static bool ServerAnswers()
		{
			if (!Uri.TryCreate(Environment.GetEnvironmentVariable("GAME_SERVER_URL"), UriKind.Absolute, out Uri server))
				return true;
			try
			{
				using (TcpClient client = new TcpClient())
					return client.ConnectAsync(server.Host, server.Port).Wait(TimeSpan.FromSeconds(1));
			}
			catch (Exception e) when (e is AggregateException || e is SocketException)
			{
				return false;
			}
		}
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Chinese; } }

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string temporaryCachePath
		{
			get
			{
				string path = Path.Combine(persistentDataPath, "cache");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string dataPath { get { return Path.Combine(persistentDataPath, "data"); } }

		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static void CaptureScreenshot(string filename) { }
	}
}
