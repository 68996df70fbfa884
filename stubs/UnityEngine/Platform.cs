// Stand-in for the Unity engine (not the engine): time, screen, input, saved settings and scene loads.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	// The position has its origin at the bottom left of the screen.
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
		internal static KeyCode? keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void Save() { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		// The load happens when the frame ends.
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }

		public static void LoadLevel(int index) { Engine.pendingLoad = Engine.scenes[index].Key; }
	}
}
