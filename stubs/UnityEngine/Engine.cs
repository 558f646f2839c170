/*
 * Stand-in for the Unity engine: Time, Physics, Random, Debug, Application and PlayerPrefs.
 * LoadLevel and OpenURL only print and record what was asked; PlayerPrefs live in memory.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float unscaledDeltaTime { get; internal set; }
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static bool isPlaying = true;
		public static bool isEditor;
		public static int loadedLevel = -1;
		public static string openedURL;

		/// <summary>
		/// Only logs and records the index; Unity loads the scene.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			loadedLevel = index;
		}

		/// <summary>
		/// Only logs and records the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			openedURL = url;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Does nothing; Unity writes the preferences to disk.
		/// </summary>
		public static void Save() { }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}
	}
}
