// The host: loads the first scene, runs frames and serves a player's input and screen through standard input and output.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		Start();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			switch (words[0])
			{
				case "frames":
					for (int i = int.Parse(words[1]); i > 0 && !Application.quitRequested; i--)
						Engine.Frame();
					break;
				case "tree":
					Tree(words.Length > 1 ? string.Join(" ", words.Skip(1)) : null);
					break;
				case "click":
					Find(string.Join(" ", words.Skip(1)))?.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					Engine.Frame();
					break;
				case "type":
					SetText(Find(words[1]), words.Length > 2 ? words[2] : "");
					Engine.Frame();
					break;
				case "quit":
					return;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}

	/// Registers the scene table and the Android side, then loads the first scene as Unity does at launch.
	public static void Start()
	{
		Scenes.Register();
		JavaSide.Register();
		SceneManager.LoadScene("CorpLogo");
	}

	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
			Console.WriteLine("no object " + path);
		return go;
	}

	static void SetText(GameObject go, string text)
	{
		Component input = go == null ? null : go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == "UIInput");
		input?.GetType().GetProperty("value")?.SetValue(input, text);
	}

	static void Tree(string path)
	{
		if (path == null)
		{
			foreach (GameObject root in Engine.Roots)
				Print(root.transform, 0);
		}
		else if (Find(path) is GameObject go)
		{
			Print(go.transform, 0);
		}
	}

	static void Print(Transform t, int depth)
	{
		if (!t.gameObject.activeSelf)
			return;
		string line = new string(' ', depth * 2) + t.name;
		foreach (Component c in t.GetComponents<Component>())
		{
			string shown = Shown(c, "UILabel", "text") ?? Shown(c, "UISprite", "spriteName") ?? Shown(c, "UIInput", "value");
			line += shown ?? (c is Transform ? "" : " [" + c.GetType().Name + "]");
		}
		Console.WriteLine(line);
		foreach (Transform child in t)
			Print(child, depth + 1);
	}

	static string Shown(Component c, string typeName, string member)
	{
		if (c == null || c.GetType().Name != typeName)
			return null;
		object value = c.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance)?.GetValue(c);
		return " [" + typeName + " \"" + value + "\"]";
	}
}
