// Stand-in for Unity's input and device (Input, KeyCode, Screen, SystemInfo, TouchScreenKeyboard). The screen has a
// fixed size; there is no keyboard input; the pointer (mouse button 0 and its position) is what the host sets with
// SetMouseButton and mousePosition (the Player's drag; its clicks send OnClick); no on-screen keyboard shows.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum KeyCode
	{
		Backspace = 8,
		Escape = 27,
		Comma = 44,
		Period = 46,
		A = 97,
		C = 99,
		D = 100,
		S = 115,
		W = 119,
		Delete = 127,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }

		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return false;
		}

		static readonly bool[] buttons = new bool[3];
		static readonly int[] changed = { -1, -1, -1 };

		/// <summary>Stand-in only: the host presses or releases a mouse button; Down and Up answer in the frame that follows.</summary>
		public static void SetMouseButton(int button, bool pressed)
		{
			if (buttons[button] == pressed)
				return;
			buttons[button] = pressed;
			changed[button] = Time.frameCount;
		}

		internal static void Reset()
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = false;
				changed[i] = -1;
			}
			mousePosition = Vector3.zero;
		}

		public static bool GetMouseButton(int button)
		{
			return button >= 0 && button < buttons.Length && buttons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetMouseButton(button) && changed[button] == Time.frameCount;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button >= 0 && button < buttons.Length && !buttons[button] && changed[button] == Time.frameCount;
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 720; }
		}

		public static int height
		{
			get { return 1280; }
		}
	}

	public static class SystemInfo
	{
		/// <summary>Stable for one machine and data folder, so each GAME_DATA_PATH is its own device.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Application.persistentDataPath));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}

		public static string deviceModel
		{
			get { return "Stand-in device"; }
		}

		public static string operatingSystem
		{
			get { return "Android OS (stand-in on " + System.Runtime.InteropServices.RuntimeInformation.OSDescription + ")"; }
		}

		public static string graphicsDeviceName
		{
			get { return "Stand-in renderer"; }
		}

		public static int graphicsDeviceVendorID
		{
			get { return 0; }
		}

		public static string graphicsDeviceVersion
		{
			get { return "OpenGL ES 2.0 (stand-in)"; }
		}
	}

	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard Open(string text)
		{
			return new TouchScreenKeyboard { text = text };
		}

		/// <summary>No on-screen keyboard shows on the stand-in device.</summary>
		public static bool visible
		{
			get { return false; }
		}

		public string text { get; set; }
	}
}
