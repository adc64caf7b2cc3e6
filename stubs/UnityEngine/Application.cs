// Stand-in of the Unity engine: application, screen, input, time, logging, saved settings, resources, files and GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum SystemLanguage
	{
		English = 10,
		Russian = 30
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		LandscapeLeft = 3
	}

	public class Application
	{
		static string assets;

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index >= 0 && index < Engine.sceneNames.Count ? Engine.sceneNames[index] : "#" + index); }

		public static int loadedLevel { get { return Engine.sceneNames.IndexOf(Engine.sceneName); } }
		public static string loadedLevelName { get { return Engine.sceneName; } }

		public static void ExternalCall(string functionName, params object[] args)
		{
			// This stub only logs the call, unlike Unity, which passes it to the page's
			// JavaScript.
			Debug.Log("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>
		/// This stub only logs the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		/// <summary>The repository's Assets folder, looked for from the working folder and from the program's own.</summary>
		public static string dataPath
		{
			get
			{
				if (assets == null)
				{
					foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
						for (DirectoryInfo d = new DirectoryInfo(start); d != null && assets == null; d = d.Parent)
							if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) assets = Path.Combine(d.FullName, "Assets");
					if (assets == null) assets = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
					assets = assets.Replace('\\', '/');
				}
				return assets;
			}
		}

		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

		/// <summary>GAME_DATA_PATH, else a folder under the user's local application data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "game-data");
				Directory.CreateDirectory(path);
				return path.Replace('\\', '/');
			}
		}

		public static RuntimePlatform platform
		{
			// Only the three desktop values come back here, never Android or IPhonePlayer as Unity
			// reports on those devices.
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>Follows the machine's language setting: Russian for ru, else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LC_ALL");
				if (string.IsNullOrEmpty(lang)) lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
				return lang.StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
			}
		}
	}

	public class Screen
	{
		/// <summary>
		/// The size stays at 1024 by 768 unless the host sets it, unlike Unity, which reports the
		/// real screen.
		/// </summary>
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
		public static ScreenOrientation orientation { get { return height > width ? ScreenOrientation.Portrait : ScreenOrientation.LandscapeLeft; } }
	}

	public struct Touch
	{
		public Vector2 deltaPosition { get; set; }
	}

	public class Input
	{
		internal static bool down;
		internal static bool up;

		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		/// <summary>
		/// Only button 0 is ever down or up here; Unity also reports the other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Console.Error.WriteLine(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Keeps ints, floats and strings by key; Save writes them to PlayerPrefs.txt in the saved-data folder.</summary>
	public class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		/// <summary>One setting a line: its type, its key and its value, with \n for a line break and \\ for a backslash.</summary>
		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] parts = line.Split(new[] { ' ' }, 3);
							if (parts.Length < 2) continue;
							string text = parts.Length == 3 ? parts[2] : string.Empty;
							if (parts[0] == "int") values[parts[1]] = int.Parse(text, CultureInfo.InvariantCulture);
							else if (parts[0] == "float") values[parts[1]] = float.Parse(text, CultureInfo.InvariantCulture);
							else if (parts[0] == "string") values[parts[1]] = Unescape(text);
						}
				}
				return values;
			}
		}

		static string Unescape(string text)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length) b.Append(text[++i] == 'n' ? '\n' : text[i]);
				else b.Append(text[i]);
			}
			return b.ToString();
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : string.Empty; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				if (pair.Value is int) b.Append("int ").Append(pair.Key).Append(' ').Append(((int)pair.Value).ToString(CultureInfo.InvariantCulture));
				else if (pair.Value is float) b.Append("float ").Append(pair.Key).Append(' ').Append(((float)pair.Value).ToString(CultureInfo.InvariantCulture));
				else b.Append("string ").Append(pair.Key).Append(' ').Append(((string)pair.Value).Replace("\\", "\\\\").Replace("\n", "\\n"));
				b.Append('\n');
			}
			File.WriteAllText(FilePath, b.ToString());
		}
	}

	public class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>A texture from Assets/Resources/name.png, named after it; null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			// Only a Texture2D from a PNG is found here, and any other type gives null, unlike
			// Unity, which loads any asset type. A null result is cached too, and a path is cached
			// whatever type was asked for.
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(Application.dataPath, "Resources", path + ".png");
			if (systemTypeInstance == typeof(Texture2D) && File.Exists(file))
			{
				Texture2D texture = new Texture2D(0, 0);
				texture.LoadImage(File.ReadAllBytes(file));
				texture.name = path;
				asset = texture;
			}
			loaded[path] = asset;
			return asset;
		}
	}

	/// <summary>Reads file:// addresses at once: text, a PNG's size as a texture, a WAV's length as a clip.</summary>
	public class WWW
	{
		string file;
		byte[] bytes;

		public WWW(string url)
		{
			file = url.StartsWith("file://") ? url.Substring(7) : url;
			if (File.Exists(file)) bytes = File.ReadAllBytes(file);
			else error = "Couldn't open file " + file;
		}

		public string error { get; private set; }
		public string text { get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(8, 8);
				if (bytes != null) t.LoadImage(bytes);
				return t;
			}
		}

		public AudioClip audioClip
		{
			get
			{
				AudioClip clip = new AudioClip();
				clip.name = Path.GetFileNameWithoutExtension(file);
				// A PCM WAV: bytes per second at offset 28, then chunks after the header until "data".
				if (bytes != null && bytes.Length >= 44)
				{
					int rate = BitConverter.ToInt32(bytes, 28);
					for (int i = 12; i + 8 <= bytes.Length; i += 8 + BitConverter.ToInt32(bytes, i + 4))
						if (Encoding.ASCII.GetString(bytes, i, 4) == "data")
						{
							if (rate > 0) clip.seconds = (float)BitConverter.ToInt32(bytes, i + 4) / rate;
							break;
						}
				}
				return clip;
			}
		}
	}

	public sealed class GUILayoutOption
	{
	}

	public class GUI
	{
		internal static List<string> drawn = new List<string>();

		/// <summary>
		/// Records the text but draws nothing, unlike Unity.
		/// </summary>
		public static void Label(Rect position, string text) { drawn.Add(text); }
		public static string TextArea(Rect position, string text) { drawn.Add(text); return text; }
		public static string TextField(Rect position, string text) { drawn.Add(text); return text; }
	}

	public class GUILayout
	{
		internal static string clicked;

		public static void Space(float pixels) { }
		public static void Label(string text) { GUI.drawn.Add(text); }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }

		/// <summary>True in the pass after the player clicked the button of that label.</summary>
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			GUI.drawn.Add(text);
			return text == clicked;
		}
	}
}
