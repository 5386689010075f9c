// Stand-in for the Unity engine's services: Time, Input, Screen, Application, PlayerPrefs (kept in a file), QualitySettings, Debug, Handheld, yield instructions and WWW (real HTTP).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None, A, B, C, D, E, Escape, Space, Return }

	/// <summary>Input as the host sets it; down and up states last one frame.</summary>
	public static class Input
	{
		static bool mouseHeld;
		internal static bool mouseDown, mouseUp;
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }

		/// <summary>
		/// Only button 0 is ever pressed in this stub, so buttons 1 and 2 always read false; Unity
		/// reports those mouse buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		/// <summary>
		/// An unset button here is simply not down and an unset axis reads 0; Unity throws an
		/// ArgumentException for a button or axis the input settings do not define.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		// The host's side.
		public static void Touch(float x, float y) { mousePosition = new Vector3(x, y, 0); if (!mouseHeld) mouseDown = true; mouseHeld = true; }
		public static void Untouch() { if (mouseHeld) mouseUp = true; mouseHeld = false; }
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }
		public static void PressButton(string buttonName) { buttonsDown.Add(buttonName); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame() { mouseDown = mouseUp = false; keysUp.Clear(); buttonsDown.Clear(); }
		internal static void Reset() { EndFrame(); mouseHeld = false; axes.Clear(); mousePosition = Vector3.zero; acceleration = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes that change only by assignment; in Unity these report the current window or
		/// screen.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isLoadingLevel { get { return Engine.isLoading; } }
		/// <summary>
		/// Quit only raises Engine.quitRequested and reports it, where a built Unity player exits.
		/// </summary>
		public static void Quit() { Engine.quitRequested = true; Engine.Report("quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Report("log: " + message); }
		public static void LogError(object message) { Engine.Report("error: " + message); }
	}

	/// <summary>The phone's vibrator: a device, so it is only reported.</summary>
	public static class Handheld
	{
		public static void Vibrate() { Engine.Report("vibrate"); }
	}

	public static class QualitySettings
	{
		internal static int level;
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, names.Length - 1); }
		public static int GetQualityLevel() { return level; }
	}

	/// <summary>Values kept in a JSON file (path from the PLAYERPREFS_FILE setting), written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> values;
		static string loadedFrom;

		public static string path
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(p) ? Path.Combine(Path.GetTempPath(), "playerprefs.json") : p;
			}
		}

		static Dictionary<string, string[]> Values
		{
			get
			{
				if (values == null || loadedFrom != path)
				{
					loadedFrom = path;
					values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path)) : new Dictionary<string, string[]>();
				}
				return values;
			}
		}

		static void Set(string key, string type, string value) { Values[key] = new[] { type, value }; Save(); }
		static string Get(string key, string type) { string[] v; return Values.TryGetValue(key, out v) && v[0] == type ? v[1] : null; }

		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "string", value); }
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "string") ?? defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Values)); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>Real HTTP; a coroutine that yields it goes on once the answer is in.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		string failure;
		public string url { get; private set; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			request = form == null ? client.GetStringAsync(url) : Post(url, form);
		}

		static async Task<string> Post(string url, WWWForm form)
		{
			HttpResponseMessage r = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			r.EnsureSuccessStatusCode();
			return await r.Content.ReadAsStringAsync();
		}

		internal void Finish()
		{
			try { request.Wait(); }
			catch (AggregateException e) { failure = e.InnerException.Message; }
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { if (!isDone) return null; Finish(); return failure; } }
		public string text { get { if (!isDone) return string.Empty; Finish(); return failure == null ? request.Result : string.Empty; } }
		public void Dispose() { }
	}
}
