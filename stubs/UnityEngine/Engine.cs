// Stand-in for the Unity engine (not the real engine): time, input, screen, application,
// PlayerPrefs, resources, logging and the immediate-mode GUI, as the scripts and the start use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public const float step = 1f / 60f;
		public static float time { get; internal set; }
		/// <summary>
		/// Always one fixed step of 1/60 second, and realtimeSinceStartup below is the game time;
		/// Unity measures real elapsed time for both.
		/// </summary>
		public static float deltaTime { get { return step; } }
		public static float fixedDeltaTime { get { return step; } }
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get { return time; } }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, Menu
	}

	/// <summary>Set only by the start, from typed commands.</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseHeld;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

		internal static void Reset()
		{
			keysDown.Clear();
			axes.Clear();
			mouseHeld = false;
			mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The fullscreen flag is ignored, while Unity switches to or from fullscreen.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>The level is built at the end of the frame.</summary>
		public static void LoadLevel(int index) { UnityPlayer.pendingLevel = index; }
		public static void Quit() { UnityPlayer.quit = true; Console.WriteLine("player: quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Kept in a file (UNITY_PLAYERPREFS, default playerprefs.txt) so values last between runs.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string Path { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt"; } }

		internal static void Load()
		{
			values = new Dictionary<string, string>();
			if (!File.Exists(Path)) return;
			foreach (string line in File.ReadAllLines(Path))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
			}
		}

		static void Save()
		{
			var sb = new StringBuilder();
			foreach (var pair in values) sb.Append(Uri.EscapeDataString(pair.Key)).Append('\t').Append(Uri.EscapeDataString(pair.Value)).Append('\n');
			File.WriteAllText(Path, sb.ToString());
		}

		static string Get(string key, char type)
		{
			if (values == null) Load();
			return values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null;
		}
		static void Set(string key, char type, string value)
		{
			if (values == null) Load();
			values[key] = type + value;
			// Every set rewrites the whole file at once; Unity writes its preferences on Save or
			// when the application quits.
			Save();
		}

		public static int GetInt(string key) { string v = Get(key, 'i'); return v == null ? 0 : int.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return Get(key, 's') ?? ""; }
		public static void SetString(string key, string value) { Set(key, 's', value); }
		public static bool HasKey(string key) { if (values == null) Load(); return values.ContainsKey(key); }
		public static void DeleteAll() { values = new Dictionary<string, string>(); Save(); }
	}

	/// <summary>Prefabs that the scene set-up registered by name.</summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;

		/// <summary>True on the pass after the start pressed this label.</summary>
		public static bool Button(Rect position, string text)
		{
			UnityPlayer.guiLines.Add("button \"" + text + "\"");
			if (UnityPlayer.pressedButton != text) return false;
			UnityPlayer.pressedButton = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			// Logs a line instead of drawing, and scaleMode is ignored, unlike Unity, which draws
			// the texture scaled by that mode.
			UnityPlayer.guiLines.Add(string.Format(CultureInfo.InvariantCulture, "draw {0} at ({1:F0}, {2:F0}) alpha {3:F2} depth {4}",
				image ? image.name : "nothing", position.x, position.y, color.a, depth));
		}
		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
	}

	public static class GUILayout
	{
		public static void Label(string text) { UnityPlayer.guiLines.Add("label \"" + text + "\""); }
	}
}
