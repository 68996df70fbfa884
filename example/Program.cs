// The engine's part: loads a scene, runs its frames from typed input and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Numbers parse and print with a dot whatever the machine's culture, so "1.5" means the same
	/// everywhere.
	/// </summary>
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static int Main(string[] args)
	{
		Scenes.Register();
		// The arguments are joined with spaces because a scene name may hold one, as
		// "bikeSelectLevel 2" does; with no arguments the first registered scene runs.
		string scene = args.Length > 0 ? string.Join(" ", args) : Scenes.Names[0];
		if (!Scenes.Names.Contains(scene))
		{
			Console.WriteLine("unknown scene " + scene + "; scenes: " + string.Join(", ", Scenes.Names));
			return 1;
		}
		Engine.LoadScene(scene);
		// How many Log lines are already printed, so each report shows only the lines added since.
		int mark = 0;
		// One frame runs before the first report, so every Start and the first OnGUI have already
		// run.
		Engine.Frame();
		string line;
		do
		{
			Console.WriteLine("frame " + Engine.FrameCount + " " + Application.loadedLevelName + " timeScale=" + Number(Time.timeScale) + " volume=" + Number(AudioListener.volume));
			foreach (string drawn in Engine.Drawn) Console.WriteLine(drawn);
			foreach (string happened in Engine.Log.Skip(mark)) Console.WriteLine(happened);
			mark = Engine.Log.Count;
			line = Console.ReadLine();
			// An empty line runs nothing; a missing word, a bad number, an unknown key name or a
			// value the field cannot take is reported, and the loop goes on until input ends.
			try
			{
				if (line != null && line.Trim().Length > 0) Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidCastException)
			{
				Console.WriteLine("cannot run " + line.Trim() + ": " + e.Message);
			}
		} while (line != null);
		return 0;
	}

	static void Run(string[] words)
	{
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "frames":
				for (int n = int.Parse(words[1]); n > 0; n--) Engine.Frame();
				break;
			case "tap":
				// tap X Y takes GUI coordinates with y down from the top, while the touch counts y
				// from the bottom: on the 720-high screen, tap 100 20 gives click (100, 20) and
				// touch (100, 700).
				Vector2 point = new Vector2(float.Parse(words[1], Invariant), float.Parse(words[2], Invariant));
				Engine.Frame(new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(point.x, Screen.height - point.y) } }, point);
				break;
			case "key":
				// The name must match a KeyCode member exactly, such as Space; anything else
				// throws ArgumentException, which Main reports.
				Engine.Frame(key: (KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "pref":
				if (words.Length > 2) PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				else Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
				break;
			case "set":
			case "get":
				Field(words[0] == "set", words[1], string.Join(" ", words.Skip(2)));
				break;
			case "move":
				Move(words);
				break;
			case "where":
				// FindAny also finds inactive objects and those under an inactive parent, which
				// GameObject.Find skips.
				GameObject o = Engine.FindAny(rest);
				if (o == null) { Console.WriteLine("no object " + rest); break; }
				Transform t = o.transform;
				Console.WriteLine(rest + " position " + Vector(t.position) + " euler " + Vector(t.eulerAngles) + " scale " + Vector(t.localScale) + (o.active ? " active" : " inactive"));
				break;
			case "load":
				if (!Scenes.Names.Contains(rest)) { Console.WriteLine("unknown scene " + rest); break; }
				Application.LoadLevel(rest);
				// Engine.Frame performs a pending load only after OnGUI, so a second frame is
				// needed for the new scene's Start and first draw.
				Engine.Frame();
				Engine.Frame();
				break;
			default:
				Console.WriteLine("unknown command " + words[0] + "; commands: frames, tap, key, pref, set, get, move, where, load");
				break;
		}
	}

	// A static field of the class, or the field of the scene's first component of that class.
	static void Field(bool set, string name, string value)
	{
		string[] parts = name.Split('.');
		// The name must split into exactly two parts at its dots, so only classes outside any
		// namespace can be reached.
		Type type = parts.Length != 2 ? null : typeof(MotorCamera).Assembly.GetType(parts[0]);
		FieldInfo field = type == null ? null : type.GetField(parts[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
		if (field == null) { Console.WriteLine("unknown class or field " + name); return; }
		object target = field.IsStatic ? null : Engine.FindComponent(type);
		if (!field.IsStatic && target == null) { Console.WriteLine("no " + parts[0] + " in this scene"); return; }
		if (set) field.SetValue(target, Convert.ChangeType(value, field.FieldType, Invariant));
		else
		{
			object v = field.GetValue(target);
			Console.WriteLine(name + " = " + (v is float ? Number((float)v) : v is bool ? v.ToString().ToLower() : v));
		}
	}

	// move NAME X Y Z [YAW]: the name may hold spaces and digits, so the longest tail of numbers that leaves a known object wins.
	static void Move(string[] words)
	{
		// For "move Fatguy-on-harley_animated-FBX 1 0 0 5", count 4 parses "1 0 0 5" but finds no
		// object named without the " 1", so count 3 takes "0 0 5" and moves the rider to (0, 0, 5)
		// with no yaw.
		for (int count = 4; count >= 3; count--)
		{
			if (words.Length < count + 2) continue;
			float[] n = new float[count];
			if (!Enumerable.Range(0, count).All(i => float.TryParse(words[words.Length - count + i], NumberStyles.Float, Invariant, out n[i]))) continue;
			GameObject o = GameObject.Find(string.Join(" ", words.Skip(1).Take(words.Length - 1 - count)));
			if (o == null) continue;
			o.transform.position = new Vector3(n[0], n[1], n[2]);
			if (count == 4) o.transform.eulerAngles = new Vector3(o.transform.eulerAngles.x, n[3], o.transform.eulerAngles.z);
			return;
		}
		Console.WriteLine("no object or position in: " + string.Join(" ", words));
	}

	/// <summary>
	/// Rounds to two places and drops trailing zeros: 3.14159 gives 3.14, 2.5 gives 2.5 and 2 gives
	/// 2.
	/// </summary>
	static string Number(float v)
	{
		// Adding 0 turns a rounded -0 into 0.
		return ((float)Math.Round(v, 2) + 0f).ToString("0.##", Invariant);
	}

	static string Vector(Vector3 v)
	{
		return Number(v.x) + " " + Number(v.y) + " " + Number(v.z);
	}
}
