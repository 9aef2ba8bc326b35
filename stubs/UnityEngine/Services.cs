// Stand-in for Unity's static services: Time, Screen, Input (fed by the host), PlayerPrefs (a
// dictionary saved to the file the host names), Resources and Application (what the host
// registers), Debug, QualitySettings, WWW and the Profiler.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.sTime; } }
		/// <summary>
		/// deltaTime and fixedDeltaTime both return the one fixed frame time. In Unity deltaTime is
		/// the measured frame time and fixedDeltaTime is a separate setting.
		/// </summary>
		public static float deltaTime { get { return Engine.FRAME_TIME; } }
		public static float fixedDeltaTime { get { return Engine.FRAME_TIME; } }
		public static int frameCount { get { return Engine.sFrameCount; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 750 by 1334. Unity reports the real window or display size.
		/// </summary>
		public static int width { get { return 750; } }
		public static int height { get { return 1334; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public enum KeyCode
	{
		None,
		C,
		Escape,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.sKeysDown.Contains(key); }

		public static int touchCount { get { return Engine.sTouches.Count; } }

		public static Touch GetTouch(int index) { return Engine.sTouches[index]; }

		internal static void EndFrame()
		{
			List<Touch> touches = Engine.sTouches;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				touches[i] = t;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Print("[error] " + message); }
	}

	/// <summary>
	/// Settings as a dictionary. Save writes them to the file that the host named with Open;
	/// without one they stay in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();
		static string sPath;

		public static void Open(string path)
		{
			sPath = path;
			sValues.Clear();
			if (path == null || !File.Exists(path)) { return; }
			foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
			{
				sValues[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
			}
		}

		public static IEnumerable<KeyValuePair<string, object>> All { get { return sValues; } }

		public static int GetInt(string key, int defaultValue)
		{
			return sValues.TryGetValue(key, out object v) && v is int ? (int)v : defaultValue;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static string GetString(string key, string defaultValue)
		{
			return sValues.TryGetValue(key, out object v) && v is string ? (string)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static void SetInt(string key, int value) { sValues[key] = value; }

		public static void SetString(string key, string value) { sValues[key] = value; }

		public static void Save()
		{
			if (sPath != null) { File.WriteAllText(sPath, JsonSerializer.Serialize(sValues)); }
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.LoadPrefab(path); }

		public static void UnloadUnusedAssets() { }
	}

	public enum SystemLanguage
	{
		English,
		Japanese,
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; }
		public static bool isQuitting { get; private set; }

		public static int loadedLevel { get { return Engine.sLoadedLevel; } }

		/// <summary>Where the app may write files; the host or a test points it elsewhere.</summary>
		public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();

		internal static void Reset() { isQuitting = false; }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		public static void LoadLevel(int index) { Engine.LoadLevel(Engine.LevelName(index)); }

		public static void OpenURL(string url) { Engine.Print("[url] " + url); }

		public static void Quit()
		{
			Engine.Print("[app] quit");
			PlayerPrefs.Save();
			isQuitting = true;
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return EscapeURL(s, System.Text.Encoding.UTF8); }

		public static string EscapeURL(string s, System.Text.Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}
}

namespace UnityEngine.Profiling
{
	/// <summary>Memory figures read from the .NET runtime.</summary>
	public static class Profiler
	{
		static uint Clamp(long v) { return v > uint.MaxValue ? uint.MaxValue : (uint)Math.Max(0L, v); }

		public static uint GetMonoUsedSize() { return Clamp(GC.GetTotalMemory(false)); }
		public static uint GetMonoHeapSize() { return Math.Max(GetMonoUsedSize(), Clamp(GC.GetGCMemoryInfo().HeapSizeBytes)); }
		public static uint GetTotalAllocatedMemory() { return Clamp(Environment.WorkingSet); }
		public static uint GetTotalReservedMemory() { return Math.Max(GetTotalAllocatedMemory(), Clamp(System.Diagnostics.Process.GetCurrentProcess().PeakWorkingSet64)); }
		public static uint usedHeapSize { get { return GetMonoUsedSize(); } }
	}
}

namespace UnityEngine.UI { }

namespace UnityEngine.SceneManagement { }
