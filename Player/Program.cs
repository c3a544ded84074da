// The host: loads the first scene, runs frames and serves a player's input and screen through standard input and output.
using System;
using System.Collections.Generic;
using System.Linq;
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
					Click(Find(string.Join(" ", words.Skip(1))));
					Engine.Frame();
					break;
				case "drag":
					Drag(words[1], words[2]);
					break;
				case "type":
					SetText(Find(words[1]), words.Length > 2 ? words[2] : "");
					Engine.Frame();
					break;
				case "pause":
					Pause(true);
					break;
				case "resume":
					Pause(false);
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
		Quit();
		// The app's end ends its process, whatever threads the game still has.
		Environment.Exit(0);
	}

	/// Registers the scene table and the Android side, then loads the first scene as Unity does at launch.
	public static void Start()
	{
		Scenes.Register();
		JavaSide.Register();
		SceneManager.LoadScene("CorpLogo");
	}

	/// <summary>What Unity tells every object when the app goes to the background (true) or comes back (false).</summary>
	public static void Pause(bool paused)
	{
		if (paused)
			Tell("OnApplicationFocus", false);
		Tell("OnApplicationPause", paused);
		if (!paused)
			Tell("OnApplicationFocus", true);
	}

	/// <summary>The app's end, as Unity ends it: OnApplicationQuit to every object, then each is destroyed.</summary>
	public static void Quit()
	{
		Tell("OnApplicationQuit", null);
		Engine.Reset();
	}

	static void Tell(string message, object value)
	{
		foreach (GameObject root in Engine.Roots)
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
				t.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	static GameObject Find(string path)
	{
		GameObject go = Shown(path);
		if (go == null)
			Console.WriteLine("no object " + path);
		return go;
	}

	/// The click NGUI sends: its current camera is the one that draws the object's layer and its current touch the
	/// object's point on the screen (where a finger taps it), then OnClick. A UIButton's isEnabled false turns NGUI's
	/// collider off (its component's enabled alone does not): then no tap reaches the object, nor one whose collider the
	/// code turned off, nor one that is not shown.
	public static bool Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy || go.GetComponents<UIButton>().Any(b => b.enabled && !b.isEnabled) || go.GetComponents<Collider>().Any(c => !c.enabled))
			return false;
		if ((UICamera.currentCamera = NGUITools.FindCameraForLayer(go.layer)) != null)
			UICamera.currentTouch.pos = UICamera.currentCamera.WorldToScreenPoint(go.transform.position);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	const int DragFrames = 8;

	/// Presses the pointer at FROM's point on the screen, moves it to TO's over a few frames and releases it, as a finger
	/// drags (the main camera maps the objects' world points to the screen, else the one that draws FROM's layer, NGUI's);
	/// NGUI sends the pressed object its press, its drags and its release.
	public static void Drag(string from, string to)
	{
		GameObject a = Find(from), b = Find(to);
		if (a == null || b == null)
			return;
		Camera camera = Camera.main ?? NGUITools.FindCameraForLayer(a.layer);
		Vector3 start = camera.WorldToScreenPoint(a.transform.position), end = camera.WorldToScreenPoint(b.transform.position);
		start.z = end.z = 0f;
		UICamera.currentCamera = camera;
		Input.mousePosition = start;
		Input.SetMouseButton(0, true);
		Touch(a, "OnPress", true);
		Engine.Frame();
		for (int i = 1; i <= DragFrames; i++)
		{
			Vector3 last = Input.mousePosition;
			Input.mousePosition = Vector3.Lerp(start, end, (float)i / DragFrames);
			Touch(a, "OnDrag", (Vector2)(Input.mousePosition - last));
			Engine.Frame();
		}
		Input.SetMouseButton(0, false);
		Touch(a, "OnPress", false);
		Engine.Frame();
	}

	// NGUI's touch event to the pressed object, its touch at the pointer's point.
	static void Touch(GameObject go, string message, object value)
	{
		UICamera.currentTouch.pos = Input.mousePosition;
		go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The active object at the path, as the screen (`tree`) shows it. Where several objects on the way share a name
	/// (a list's rows, a map's levels), Name#N is the N-th of them as `tree` marks them, and Name the first along the path.</summary>
	public static GameObject Shown(string path)
	{
		return GameObject.Find(path) ?? Under(Engine.Roots.Select(root => root.transform), path.Split('/'), 0);
	}

	static GameObject Under(IEnumerable<Transform> ts, string[] names, int i)
	{
		string[] name = names[i].Split('#');
		IEnumerable<Transform> same = ts.Where(t => t.name == name[0] && t.gameObject.activeInHierarchy);
		foreach (Transform t in name.Length > 1 ? same.Skip(int.Parse(name[1]) - 1).Take(1) : same)
		{
			GameObject found = i == names.Length - 1 ? t.gameObject : Under(t.Cast<Transform>(), names, i + 1);
			if (found != null)
				return found;
		}
		return null;
	}

	/// Types the text where the player taps: into an input, which a disabled one refuses, and submits it when done; else
	/// on the on-screen keyboard that shows.
	public static void SetText(GameObject go, string text)
	{
		UIInput input = go == null ? null : go.GetComponents<UIInput>().FirstOrDefault();
		if (input != null && input.enabled)
		{
			input.value = text;
			input.Submit();
		}
		else if (input == null && go != null)
			TouchScreenKeyboard.Type(text);   // what the click there opened: the on-screen keyboard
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
		Transform[] same = (t.parent != null ? t.parent.Cast<Transform>() : Engine.Roots.Select(root => root.transform)).Where(s => s.name == t.name && s.gameObject.activeSelf).ToArray();
		if (same.Length > 1)
			line += "#" + (Array.IndexOf(same, t) + 1);
		foreach (Component c in t.GetComponents<Component>())
		{
			if (c is UILabel label)
				line += " [UILabel \"" + label.text + "\"]";
			else if (c is UISprite sprite)
				line += " [UISprite \"" + sprite.spriteName + "\"]";
			else if (c is UIInput input)
				line += " [UIInput \"" + input.value + "\"]";
			else if (c is SpriteText text)
				line += " [SpriteText \"" + text.Text + "\"]";
			else if (c is PackedSprite packed && packed.GetCurAnim() != null)
				line += " [PackedSprite \"" + packed.GetCurAnim().name + "\" " + (packed.IsAnimating() ? "playing" : packed.GetCurFrame().ToString())
					+ (packed.IsHidden() ? " hidden" : "") + "]";
			else if (!(c is Transform))
				line += " [" + c.GetType().Name + "]";
		}
		Console.WriteLine(line);
		foreach (Transform child in t)
			Print(child, depth + 1);
	}
}
