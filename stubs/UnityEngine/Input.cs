// Stands in for the Unity engine: input, stored prefs, levels and settings, as plain static state
// that the player (example/) sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { W, S, F12, Escape }

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static HashSet<KeyCode> pressed = new HashSet<KeyCode>();	// this frame's presses

		/// <summary>
		/// An axis that was never set reads 0 here; Unity throws for an axis name missing from its
		/// input settings.
		/// </summary>
		public static float GetAxis(string name) { return axes.GetValueOrDefault(name); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Enum.Parse<KeyCode>(name, true)); }
	}

	public static class PlayerPrefs
	{
		public static SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return ints.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int levelToLoad = -1;	// loaded by the player after the frame
		public static bool quit;

		public static void LoadLevel(int level) { levelToLoad = level; }
		public static void Quit() { quit = true; }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here; Unity measures it each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class AudioListener { public static bool pause; }
}
