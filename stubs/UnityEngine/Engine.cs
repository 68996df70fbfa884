// Stand-in for the Unity engine (not the engine): the host's side, which holds the scene and runs the frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static string pendingLoad;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// What happened, as it happened: sound, play, load, print and exception lines.
		public static readonly List<string> Log = new List<string>();
		// What OnGUI drew in the last frame, in draw order.
		public static readonly List<string> Drawn = new List<string>();
		public static int FrameCount { get; private set; }

		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		// The scene list, in build order: a scene is the code that lays out its objects.
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static GameObject FindAny(string name)
		{
			return objects.Find(o => o.name == name);
		}

		// The scene's first component of that class.
		public static Component FindComponent(Type type)
		{
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// The new scene's objects replace the old ones, with their pending Invokes.
		public static void LoadScene(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("no scene " + name);
			objects.Clear();
			invokes.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			scenes[index].Value();
			Log.Add("load " + name);
		}

		// One frame: Start where due, FixedUpdate, Update, the Invokes now due, OnGUI, then a pending scene load.
		public static void Frame(Touch[] touches = null, Vector2? click = null, KeyCode? key = null)
		{
			FrameCount++;
			Input.touches = touches ?? new Touch[0];
			Input.keyDown = key;
			GUI.click = click;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Step;
			Drawn.Clear();
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			if (Time.timeScale > 0)
				foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live()) Call(b, "Update");
			Pending due;
			while ((due = invokes.Find(p => p.due <= Time.time)) != null)
			{
				invokes.Remove(due);
				Call(due.target, due.method);
			}
			foreach (MonoBehaviour b in Live())
			{
				GUI.Begin();
				Call(b, "OnGUI");
			}
			Input.touches = new Touch[0];
			Input.keyDown = null;
			GUI.click = null;
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				try { LoadScene(name); }
				catch (ArgumentException e) { Log.Add("exception " + e.Message); }
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) live.Add((MonoBehaviour)c);
			return live;
		}

		// Reaches private methods by name, as the engine does; a method that throws is reported and the frame goes on.
		internal static void Call(MonoBehaviour target, string method)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info))
			{
				for (Type t = type; info == null && t != null; t = t.BaseType)
					info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = info;
			}
			if (info == null) return;
			try { info.Invoke(target, null); }
			catch (TargetInvocationException e)
			{
				Log.Add("exception " + type.Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
