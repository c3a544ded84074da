// Stand-in for the Unity engine: Resources and TextAsset. TextAssets come from the repo's Resources/ folder when the file
// is there; a prefab path gives a blank template that stands for prefab content (with what the host's prefab table
// says it holds); missing art gives a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset() : this(new byte[0]) { }
		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }

		/// <summary>Stand-in only: a TextAsset holding these bytes (for asset bundles and the like).</summary>
		public TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }

		public byte[] bytes { get { return data; } }

		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}

		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes" };
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>Stand-in only, filled by the host: what the prefab at a path holds. It is built on each copy made of the
		/// prefab, before the copy wakes, so that references inside the prefab point into the copy as Unity's copy has them.</summary>
		public static readonly Dictionary<string, Action<GameObject>> prefabTable = new Dictionary<string, Action<GameObject>>();
		static string folder;
		static bool searched;

		/// <summary>The repo's Resources folder: the first folder above the program that holds it beside Assembly-CSharp.csproj.</summary>
		static string Folder
		{
			get
			{
				if (searched) return folder;
				searched = true;
				for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Resources")) && File.Exists(Path.Combine(d.FullName, "Assembly-CSharp.csproj")))
						return folder = Path.Combine(d.FullName, "Resources");
				return null;
			}
		}

		static string FindFile(string path)
		{
			if (Folder == null) return null;
			foreach (string ext in textExtensions)
			{
				string file = Path.Combine(Folder, path + ext);
				if (File.Exists(file)) return file;
			}
			return null;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			if (loaded.TryGetValue(key, out Object cached) && cached) return cached;
			Object result = Make(path, systemTypeInstance);
			if ((object)result != null) loaded[key] = result;
			return result;
		}

		static Object Make(string path, Type type)
		{
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = FindFile(path);
				if (file != null)
				{
					TextAsset asset = new TextAsset(File.ReadAllBytes(file));
					asset.name = last;
					return asset;
				}
				if (type == typeof(TextAsset)) return null;
			}
			if (type == typeof(GameObject)) return NewPrefab(last, path);
			if (type == typeof(Object)) return Load(path, typeof(GameObject));
			if (typeof(Component).IsAssignableFrom(type)) return ((GameObject)Load(path, typeof(GameObject))).GetComponent(type);
			if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
			Object placeholder = (Object)Activator.CreateInstance(type);
			placeholder.name = last;
			return placeholder;
		}

		static GameObject NewPrefab(string name, string path)
		{
			GameObject prefab = new GameObject(name);
			prefab.isAsset = true;
			prefab.isContent = true;
			prefabTable.TryGetValue(path, out prefab.content);
			return prefab;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.done = true;
			op.progressValue = 1f;
			return op;
		}

		internal static void Reset()
		{
			loaded.Clear();
		}
	}
}
