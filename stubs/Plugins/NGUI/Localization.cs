// Stand-in for NGUI (the asset-store UI toolkit): Localization, the language table behind Localization.Get,
// and UILocalize, which puts a key's text on its label. Written from the game's callers: the game's
// LPLocalization derives from Localization and overrides LoadTextAsset.
// A table is a text of "key = value" lines; a literal \n in a value is a line break.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;
	static string mLanguage;
	static Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	/// <summary>The component in the scene (a subclass too); one is made when there is none.</summary>
	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = Object.FindObjectOfType<Localization>();
				if (mInstance == null)
				{
					GameObject go = new GameObject("Localization");
					Object.DontDestroyOnLoad(go);
					mInstance = go.AddComponent<Localization>();
				}
			}
			return mInstance;
		}
	}

	/// <summary>The name of the loaded language. Setting it loads that language's table.</summary>
	public static string language
	{
		get { return mLanguage; }
		set
		{
			if (mLanguage == value) return;
			mLanguage = value;
			if (!string.IsNullOrEmpty(value)) instance.LoadTextAsset(value);
		}
	}

	/// <summary>Loads the named table from Resources; false when there is none.</summary>
	public virtual bool LoadTextAsset(string name)
	{
		TextAsset asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
		if (asset == null) return false;
		Load(asset);
		return true;
	}

	public static void Load(TextAsset asset)
	{
		if (asset == null) return;
		Load(asset.name, Parse(asset.text));
	}

	public static void Load(string languageName, Dictionary<string, string> dictionary)
	{
		mLanguage = languageName;
		mDictionary = dictionary ?? new Dictionary<string, string>();
	}

	static Dictionary<string, string> Parse(string text)
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(text)) return dict;
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			int eq = line.IndexOf('=');
			if (eq <= 0) continue;
			string key = line.Substring(0, eq).Trim();
			if (key.Length == 0) continue;
			dict[key] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
		return dict;
	}

	/// <summary>The text of the key in the loaded language, or the key itself when it has none.</summary>
	public static string Get(string key)
	{
		if (key == null) return null;
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}

	public static List<string> GetKeys()
	{
		return new List<string>(mDictionary.Keys);
	}

	void Awake()
	{
		if (mInstance == null) mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this) mInstance = null;
	}
}

/// <summary>Puts the text of its key on the label of its object.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;

	public string value
	{
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			UILabel lbl = GetComponent<UILabel>();
			if (lbl != null) lbl.text = value;
		}
	}

	void OnEnable()
	{
		if (!string.IsNullOrEmpty(key)) value = Localization.Get(key);
	}
}
