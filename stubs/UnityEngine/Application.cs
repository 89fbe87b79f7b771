// Stand-in for the Unity engine: Application, Debug, Screen, SystemInfo, Input, Physics, PlayerPrefs, settings classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WP8Player = 20 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Home = 278, Menu = 319, Mouse0 = 323, Mouse1 = 324 }

	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback sLogCallback;
		internal static string sLevelName = "";
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(StandIn.PersistentDataPath); return StandIn.PersistentDataPath; } }
		public static string dataPath { get { return StandIn.DataPath; } }
		public static string streamingAssetsPath { get { return StandIn.StreamingAssetsPath; } }
		public static string loadedLevelName { get { return sLevelName; } }
		public static bool isLoadingLevel { get { return Engine.sAsync.Exists(o => o is LevelLoad); } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }

		public static void RegisterLogCallback(LogCallback handler) { sLogCallback = handler; }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
		public static bool CanStreamedLevelBeLoaded(int levelIndex) { return true; }
		public static void LoadLevel(string name) { Engine.sAsync.Add(new LevelLoad(name)); }
		public static AsyncOperation LoadLevelAsync(string levelName) { LevelLoad op = new LevelLoad(levelName); Engine.sAsync.Add(op); return op; }
		public static void Quit()
		{
			if (PlayerLoop.QuitRequested) return;
			PlayerLoop.QuitRequested = true;
			Engine.Broadcast("OnApplicationQuit");
		}
		internal static void Reset() { sLevelName = ""; targetFrameRate = -1; sLogCallback = null; }

		// Scenes are not rebuilt: loading clears the scene (except DontDestroyOnLoad roots) and sets the name.
		sealed class LevelLoad : AsyncOperation
		{
			readonly string mName;
			public LevelLoad(string name) { mName = name; }
			internal override void Tick()
			{
				if (!allowSceneActivation) { mProgress = 0.9f; return; }
				Engine.LoadLevelNow(mName);
				base.Tick();
			}
		}
	}

	public static class Debug
	{
		[ThreadStatic] static bool sInCallback;
		static void Write(LogType type, object message)
		{
			string s = message == null ? "Null" : message.ToString();
			string prefix = type == LogType.Log ? "" : (type == LogType.Warning ? "[Warning] " : "[" + type + "] ");
			Console.WriteLine(prefix + s);
			if (Application.sLogCallback == null || sInCallback) return;
			sInCallback = true;
			try { Application.sLogCallback(s, type == LogType.Log ? "" : Environment.StackTrace, type); }
			catch (Exception e) { Console.WriteLine("[Exception] in log callback: " + e); }
			finally { sInCallback = false; }
		}
		public static void Log(object message) { Write(LogType.Log, message); }
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public sealed class Screen
	{
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
		public static float dpi { get { return 326f; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true, autorotateToPortrait, autorotateToPortraitUpsideDown;
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return "StandIn Phone"; } }
		public static string deviceName { get { return "standin"; } }
		public static string deviceUniqueIdentifier { get { return "00000000000000000000000000000001"; } }
		public static string operatingSystem { get { return "Android OS 4.4.2 / API-19"; } }
	}

	public sealed class QualitySettings { public static int antiAliasing; }

	public sealed class Input
	{
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == StandIn.KeyDown; }
		public static bool GetKeyDown(string name) { return false; }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && StandIn.MouseDown; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = new RaycastHit(); return false; }
	}

	public sealed class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("Handheld.PlayFullScreenMovie: " + path);
			return true;
		}
	}
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	// Kept in PlayerPrefs.txt under the persistent folder: one "i|s|f <key>\t<value>" line per entry, \-escaped.
	public sealed class PlayerPrefs
	{
		static Dictionary<string, object> sData;
		static string FilePath { get { return Path.Combine(StandIn.PersistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Data
		{
			get
			{
				if (sData != null) return sData;
				sData = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return sData;
				foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
				{
					int tab = line.IndexOf('\t');
					if (line.Length < 2 || tab < 0) continue;
					string k = Unescape(line.Substring(2, tab - 2)), v = Unescape(line.Substring(tab + 1));
					int i; float f;
					if (line[0] == 'i' && int.TryParse(v, out i)) sData[k] = i;
					else if (line[0] == 'f' && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) sData[k] = f;
					else if (line[0] == 's') sData[k] = v;
				}
				return sData;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		static T Get<T>(string key, T def) { object v; return Data.TryGetValue(key, out v) && v is T ? (T)v : def; }
		static void Set(string key, object v) { Data[key] = v; Save(); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Data)
			{
				char t = kv.Value is int ? 'i' : kv.Value is float ? 'f' : 's';
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				b.Append(t).Append(' ').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			Directory.CreateDirectory(StandIn.PersistentDataPath);
			File.WriteAllText(FilePath, b.ToString(), new UTF8Encoding(false));
		}
		internal static void Clear() { sData = null; }
	}
}
