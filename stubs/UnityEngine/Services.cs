// Stand-in for the Unity engine's services: Application, Debug, Screen, Camera, Input, Time,
// PlayerPrefs (a file), Resources (XML beside the program), Analytics and Social (printed).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English, French, Spanish, Italian, German, Portuguese, Russian, Chinese, Japanese, Unknown }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Player.loading = name; }
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
		public static string persistentDataPath { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "trio"); } }

		public static SystemLanguage systemLanguage {
			get { return Enum.TryParse(CultureInfo.GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown; }
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here; Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 1136; } }
	}

	public static class Time
	{
		/// <summary>
		/// A fixed sixtieth of a second; Unity measures the last frame's time.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; public Vector2 position; }

	// The mouse only: a button is down or up for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool down, up;
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		internal static void press(float x) { mousePosition = new Vector3(x, Screen.height / 2f); down = true; }
		internal static void release() { up = true; }
		internal static void next() { down = up = false; }
	}

	// An orthographic camera, half a screen high in world units, centred on its position.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public RenderTexture targetTexture;
		/// <summary>
		/// The first camera found on an active object, enabled or not; Unity's main is the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		float unit { get { return orthographicSize * 2 / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}

		// Nothing draws here: the target's pixels stay blank.
		public void Render() { }
	}

	// Each value a line "key<TAB>value" in a file under persistentDataPath.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> prefs {
			get {
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static int GetInt(string key, int value = 0) { return prefs.TryGetValue(key, out string s) && int.TryParse(s, out int v) ? v : value; }
		public static void SetInt(string key, int value) { prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static string GetString(string key, string value = "") { return prefs.TryGetValue(key, out string s) ? s : value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { values = new Dictionary<string, string>(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>
		/// Only an XML file, read as a TextAsset, can load here; Unity loads any kind of asset from
		/// the Resources folders.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	public static class Social
	{
		/// <summary>
		/// The callback always gets true; Unity reports false when the report fails, as without a
		/// signed-in user.
		/// </summary>
		public static void ReportScore(long score, string board, Action<bool> callback) { Console.WriteLine("Leaderboard " + board + ": score " + score); callback?.Invoke(true); }
		public static void ReportProgress(string achievement, double progress, Action<bool> callback) { Console.WriteLine("Achievement " + achievement + ": " + progress.ToString("0.#", CultureInfo.InvariantCulture) + "%"); callback?.Invoke(true); }
		public static void ShowLeaderboardUI() { Console.WriteLine("Leaderboard shown"); }
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string name, IDictionary<string, object> data) { Console.WriteLine("Analytics " + name + ": " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value))); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
