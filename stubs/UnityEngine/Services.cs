// Stand-in for the Unity engine's services (not Unity's code): input, the on-screen keyboard,
// PlayerPrefs, Screen, Application and WWW, with only the members the game's scripts call. The
// host (Player, the tests) sets the input and types through Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host's finger is read as the mouse: a pointer and one button.
	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held;
		internal static List<KeyCode> nextKeys = new List<KeyCode>();
		static bool wasHeld;
		static bool heldNow;
		static List<KeyCode> keys = new List<KeyCode>();
		static Touch[] touches = new Touch[0];

		internal static void NextFrame()
		{
			wasHeld = heldNow;
			heldNow = held;
			keys = nextKeys;
			nextKeys = new List<KeyCode>();
		}

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static Vector3 mousePosition { get { return pointer; } }

		public static bool GetMouseButtonDown(int button)
		{
			return heldNow && !wasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !heldNow && wasHeld;
		}

		public static bool GetMouseButton(int button)
		{
			return heldNow;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public enum TouchScreenKeyboardType
	{
		Default,
		URL
	}

	public class TouchScreenKeyboard
	{
		public static bool hideInput;
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			Engine.keyboard = new TouchScreenKeyboard();
			Engine.keyboard.text = text;
			return Engine.keyboard;
		}
	}

	// Kept in a file of key<TAB>value lines, written at each change.
	public static class PlayerPrefs
	{
		// The host's setting: where the file is.
		public static string file = "playerprefs.txt";
		static Dictionary<string, string> values;
		static string loaded;

		static Dictionary<string, string> Values()
		{
			if (loaded != file)
			{
				loaded = file;
				values = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
						values[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
			}
			return values;
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return int.Parse(GetString(key, defaultValue.ToString()));
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Application
	{
		// The level is built at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}
	}

	// Asks at once and waits for the answer (five seconds at most), so it is done when made.
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string url;
		public string text;
		public string error;
		public bool isDone;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				HttpResponseMessage response = client.GetAsync(url).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = ((int)response.StatusCode).ToString();
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}
	}
}
