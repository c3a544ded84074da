// Stand-in for the Unity engine: PlayerPrefs, kept in <persistentDataPath>/PlayerPrefs.json (written on Save and on each Set).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// key → [kind, value]; kind is "int" or "string", as Unity keeps the kinds apart.
		static Dictionary<string, string[]> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string[]> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string[]>();
				try
				{
					if (File.Exists(FilePath)) prefs = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) ?? prefs;
				}
				catch (JsonException e)
				{
					Debug.LogException(e);
				}
				return prefs;
			}
		}

		static void Set(string key, string kind, string value)
		{
			Prefs[key] = new[] { kind, value };
			// Each Set and each DeleteKey that removes a key writes the whole file at once, unlike
			// Unity, which keeps changes in memory until Save or until the application quits.
			Save();
		}

		static string Get(string key, string kind)
		{
			return Prefs.TryGetValue(key, out string[] entry) && entry.Length == 2 && entry[0] == kind ? entry[1] : null;
		}

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString()); }
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return int.TryParse(Get(key, "int"), out int v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Prefs.Remove(key)) Save();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}

		internal static void Reset()
		{
			prefs = null;
		}
	}
}
