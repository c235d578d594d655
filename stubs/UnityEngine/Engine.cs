// Stand-in for Unity's engine services: Debug, Time, Application, Screen, SystemInfo, Input, Mathf, Random, PlayerPrefs, Resources and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum KeyCode { None, Escape, Alpha1, Alpha2 }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Debug
	{
		public static Action<string> output = Console.WriteLine;
		/// <summary>The host runs as a release player.</summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { output(Convert.ToString(message)); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Application
	{
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string version { get { return "1.0.0"; } }
		public static string bundleIdentifier { get { return "com.example.puzzle"; } }
		public static int targetFrameRate { get; set; }
		public static bool isQuitting { get; private set; }
		public static void Quit() { Debug.Log("Application.Quit"); isQuitting = true; }
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "local-device"; } }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>(), s_up = new HashSet<KeyCode>();
		/// <summary>The host presses a key: down on the next frame, up on the one after.</summary>
		public static void Press(KeyCode key) { s_down.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }
		internal static void EndFrame()
		{
			s_up.Clear();
			s_up.UnionWith(s_down);
			s_down.Clear();
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Abs(int a) { return Math.Abs(a); }
		public static float Abs(float a) { return Math.Abs(a); }
	}

	public static class Random
	{
		public static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
		public static float value { get { return (float)generator.NextDouble(); } }
	}

	// Kept in a file in the working folder, a key=value line each, so progress survives a restart.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> s_values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (null == s_values)
				{
					s_values = new Dictionary<string, string>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int i = line.IndexOf('=');
							if (0 < i) s_values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
						}
					}
				}
				return s_values;
			}
		}
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
		}
		/// <summary>Forgets what was read, so the next read loads the file again (a restart).</summary>
		public static void Reload() { s_values = null; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		/// <summary>The Resources folder beside the program.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>Prefabs the host registers: a path and the builder of its object.</summary>
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> s_loaded = new Dictionary<string, GameObject>();
		static GameObject s_assets;

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static Object Load(string path)
		{
			foreach (string ext in new[] { ".txt", ".csv", ".bytes", "" })
			{
				string file = Path.Combine(root, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			if (s_loaded.TryGetValue(path, out GameObject loaded) && loaded) return loaded;
			// A prefab lives inactive under a hidden holder, so it is neither found nor updated.
			if (!s_assets)
			{
				s_assets = new GameObject("(assets)");
				s_assets.SetActive(false);
				Object.DontDestroyOnLoad(s_assets);
			}
			GameObject go;
			using (Runtime.Suspend())
			{
				// A prefab the host did not register is missing, as in Unity; other assets (art, sounds) are blank placeholders.
				if (prefabs.TryGetValue(path, out Func<GameObject> build)) go = build();
				else if (path.StartsWith("Prefabs/")) { Debug.LogWarning("Resources.Load: no prefab at " + path); return null; }
				else go = new GameObject(Path.GetFileName(path));
				go.transform.SetParent(s_assets.transform);
			}
			s_loaded[path] = go;
			return go;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The builders the host registers, by scene name.</summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static string activeScene { get; private set; }
		static string s_pending;
		internal static bool pending { get { return null != s_pending; } }

		// As in Unity, the scene changes at the start of the next frame, not inside the caller.
		public static void LoadScene(string name)
		{
			if (!builders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered with the host.");
			s_pending = name;
		}

		internal static void LoadPending()
		{
			if (null == s_pending) return;
			string name = s_pending;
			s_pending = null;
			Action build = builders[name];
			Debug.Log("LoadScene " + name);
			// Every unloading object gets OnDisable while the scene is still whole, then all are destroyed.
			GameObject[] unload = Runtime.roots.Where(r => !r.m_dontDestroy).ToArray();
			foreach (GameObject root in unload) Runtime.Deactivate(root);
			foreach (GameObject root in unload) Object.Destroy(root);
			activeScene = name;
			using (Runtime.Suspend()) build();
		}
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert { }
}
