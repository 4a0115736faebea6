// Stand-in for the Unity engine's services: Time, Input, Application, PlayerPrefs, Resources, Screen, Debug,
// and the device's Handheld movie player, Android Java bridge and Texture2D.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
		internal static float fixedAccumulator;
		internal static void Reset() { time = 0; deltaTime = 0; unscaledDeltaTime = 0; timeScale = 1; fixedDeltaTime = 0.02f; fixedAccumulator = 0; }
	}

	public enum KeyCode { None, Escape, JoystickButton0 }

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool tap, tapPending;
		public static Vector3 mousePosition;
		internal static void SetTap(float x, float y) { mousePosition = new Vector3(x, y, 0); tap = true; tapPending = true; }
		internal static void EndFrame() { keys.Clear(); tap = false; }
		internal static void Clear() { EndFrame(); axes.Clear(); tapPending = false; mousePosition = Vector3.zero; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && tap; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool isEditor { get { return false; } }
		static string dataPath;
		/// <summary>A folder on this machine; a run or a test may set it.</summary>
		public static string persistentDataPath
		{
			get { return dataPath ?? Path.Combine(Path.GetTempPath(), "game-data"); }
			set { dataPath = value; Directory.CreateDirectory(value); }
		}
		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		/// <summary>
		/// Unity opens the URL in the browser; this stub only prints it with a [url] prefix.
		/// </summary>
		public static void OpenURL(string url) { Host.Print("[url] " + url); }
		public static void Quit()
		{
			Host.Print("[app] quit");
			foreach (GameObject g in Host.objects.ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Host.Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
			Host.Quit = true;
		}
	}

	/// <summary>Saved values, kept in a file under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { return values.TryGetValue(key, out object v) && v is int i ? i : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return values.TryGetValue(key, out object v) && v is string s ? s : def; }
		public static void SetInt(string key, int v) { values[key] = v; }
		public static void SetString(string key, string v) { values[key] = v; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static IEnumerable<KeyValuePair<string, object>> All() { return values.OrderBy(p => p.Key, StringComparer.Ordinal); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t"
				+ Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] f = line.Split('\t');
				if (f.Length < 3) continue;
				values[f[0]] = f[1] == "i" ? int.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
			}
		}
	}

	/// <summary>Missing art and sound: each load hands out a blank placeholder named after its path.</summary>
	public static class Resources
	{
		public const int SheetSize = 40;
		/// <summary>
		/// Unity loads the asset stored at the path, or gives null if there is none. This stub
		/// never reads anything: it makes a new empty AudioClip or Sprite named after the last path
		/// segment, and gives null for every other type.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string n = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(AudioClip)) return new AudioClip { name = n };
			if (type == typeof(Sprite)) return new Sprite { name = n };
			return null;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		/// <summary>
		/// Unlike Unity, which returns only the assets found at the path, this always returns
		/// SheetSize placeholders, named path_0 to path_39.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Enumerable.Range(0, SheetSize).Select(i => (T)Load(path + "_" + i, typeof(T))).ToArray();
		}
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print("[log] " + message); }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	/// <summary>Device stand-in: the movie player prints what it would play.</summary>
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode control, FullScreenMovieScalingMode scaling)
		{
			Host.Print("[movie] " + path);
			return true;
		}
	}

	/// <summary>Device stand-in for the Java bridge: keeps the calls made on it; startActivity prints its intent.</summary>
	public class AndroidJavaObject
	{
		public string className;
		public List<string> calls = new List<string>();
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		/// <summary>
		/// Unity's bridge invokes the Java method. This stub only records the call as text.
		/// </summary>
		public void Call(string method, params object[] args)
		{
			calls.Add(method + "(" + string.Join(", ", args) + ")");
			if (method == "startActivity" && args.Length > 0 && args[0] is AndroidJavaObject intent)
				Host.Print("[android] startActivity " + intent.className + " " + string.Join("; ", intent.calls));
		}

		public T Call<T>(string method, params object[] args)
		{
			calls.Add(method + "(" + string.Join(", ", args) + ")");
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)this : default(T);
		}

		public T GetStatic<T>(string field)
		{
			if (typeof(T) == typeof(string)) return (T)(object)(className + "." + field);
			return (T)(object)new AndroidJavaObject(className + "." + field);
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			return (T)(object)new AndroidJavaObject(className + "." + method + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public enum TextureFormat { RGB24 }

	/// <summary>Keeps its pixels; ReadPixels gives blank ones, as there is no renderer. EncodeToPNG writes a real PNG.</summary>
	public class Texture2D : Object
	{
		public int width, height;
		byte[] pixels;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height;
			pixels = new byte[width * height * 3];
		}
		/// <summary>
		/// Unity copies the given screen area into the texture. This stub ignores its arguments and
		/// blanks every pixel, and its Apply does nothing.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { Array.Clear(pixels, 0, pixels.Length); }
		public void Apply() { }
		public byte[] EncodeToPNG()
		{
			using (MemoryStream ms = new MemoryStream())
			{
				new StbImageWriteSharp.ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, ms);
				return ms.ToArray();
			}
		}
	}
}
