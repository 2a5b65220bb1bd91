// Stand-in for the Unity engine's player services: Time, Input, Screen, Camera, Application,
// PlayerPrefs (kept in a file), Resources, Debug, GUILayout and the scene manager namespace.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	/// <summary>
	/// Only four keys exist, and their numbers are 0 to 3, unlike Unity's KeyCode values, so casts
	/// to or from int give other keys.
	/// </summary>
	public enum KeyCode { None, Escape, Space, Return }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Host.touches.ToArray(); } }
		public static Vector3 mousePosition { get { return Host.touches.Count > 0 ? (Vector3)Host.touches[0].position : Vector3.zero; } }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		float? fixedAspect;
		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

		public static Camera main
		{
			get
			{
				GameObject go = Host.Objects().FirstOrDefault(g => g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = 2f * orthographicSize, w = h * aspect;
			Vector3 c = transform.position;
			// The camera is always treated as orthographic, its rotation is ignored and p.z is
			// simply added to its z, unlike Unity's projection.
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * w, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		public static void OpenURL(string url)
		{
			Host.openedUrls.Add(url);
			Console.WriteLine("[open url] " + url);
		}
		public static void Quit() { Host.quit = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>The file the preferences are kept in; the host may point it elsewhere or delete it.</summary>
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints()
		{
			if (ints != null) return ints;
			ints = new Dictionary<string, int>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) ints[line.Substring(0, eq)] = v;
				}
			return ints;
		}

		internal static void Reload() { ints = null; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Ints().TryGetValue(key, out int v) ? v : defaultValue; }
		/// <summary>
		/// Every SetInt rewrites the whole file at once, while Unity keeps changes in memory until
		/// Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { Ints()[key] = value; Save(); }
		public static bool HasKey(string key) { return Ints().ContainsKey(key); }
		public static void Save() { File.WriteAllLines(path, Ints().Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.resources.TryGetValue(path, out Object o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class GUILayout
	{
		public static void Label(string text) { Host.guiLabels.Add(text); }
		public static bool Button(string text) { return Host.guiClick == text; }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Only the namespace is used (a using directive); levels load through Application.LoadLevel.</summary>
	public static class SceneManager { }
}
