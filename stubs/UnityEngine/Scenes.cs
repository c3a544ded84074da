// Stand-in for the Unity engine: UnityEngine.SceneManagement. Scenes are not shipped: the host fills `sceneTable` with an
// action per scene that builds its root objects; objects made while it runs stand for scene content.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		/// <summary>Stand-in only: scene name → action that builds the scene's root objects (filled by the host).</summary>
		public static readonly Dictionary<string, Action> sceneTable = new Dictionary<string, Action>();

		internal static string loadingScene;
		internal static string activeSceneName;
		static readonly List<AsyncOperation> pending = new List<AsyncOperation>();

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (sceneName == null || !sceneTable.TryGetValue(sceneName, out Action build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			if (mode == LoadSceneMode.Single)
			{
				// Unity's load ends after the frame's end, where the objects destroyed in it are gone: the scene's objects are new.
				Engine.RunDestroys();
				foreach (GameObject root in new List<GameObject>(Engine.Roots))
					if (!root.dontDestroyOnLoad) Engine.DestroyNow(root);
				activeSceneName = sceneName;
			}
			if (activeSceneName == null) activeSceneName = sceneName;
			string outer = loadingScene;
			loadingScene = sceneName;
			int outerDepth = Engine.BeginSceneBuild();
			try
			{
				build();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			finally
			{
				loadingScene = outer;
			}
			if (outer == null) Engine.AwakenScene(outerDepth);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			LoadScene(sceneName, mode);
			op.progressValue = 0.9f;
			pending.Add(op);
			return op;
		}

		// At the start of the next frame the asynchronous loads are done.
		internal static void FinishAsync()
		{
			foreach (AsyncOperation op in pending)
			{
				op.progressValue = 1f;
				op.done = true;
			}
			pending.Clear();
		}

		internal static void Reset()
		{
			pending.Clear();
			loadingScene = null;
			activeSceneName = null;
		}
	}
}
