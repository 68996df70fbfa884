using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the engine stand-in, as a run does.
static class Game
{
	static int mark;

	static Game() { Scenes.Register(); }

	public static void Load(string scene, int show = 1, int soundOff = 0, int level = 1, int levels = 0)
	{
		PlayerPrefs.SetInt("show", show);
		PlayerPrefs.SetInt("SoundOff", soundOff);
		PlayerPrefs.SetInt("KnockOutLevel", level);
		PlayerPrefs.SetInt("levels", levels);
		handleArrow.start = false;
		tutorialScript.oppoAttack = false;
		tutorialScript.lifebar = false;
		Engine.LoadScene(scene);
		Engine.Frame();
		mark = Engine.Log.Count;
	}

	public static void Frames(int n)
	{
		for (; n > 0; n--) Engine.Frame();
	}

	public static void Escape() { Engine.Frame(key: KeyCode.Escape); }

	public static void Touch(TouchPhase phase, Vector2 at)
	{
		Engine.Frame(new[] { new Touch { phase = phase, position = new Vector2(at.x, Screen.height - at.y) } });
	}

	public static void Tap(Vector2 at)
	{
		Engine.Frame(new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(at.x, Screen.height - at.y) } }, at);
	}

	// A lifted touch first puts every button at its normal rect; then a tap at the button's centre.
	public static void Press(string style)
	{
		Touch(TouchPhase.Ended, new Vector2(0, 0));
		Tap(Centre(style));
	}

	public static Rect Button(string style)
	{
		string line = Engine.Drawn.FirstOrDefault(d => d.StartsWith("button " + style + " "));
		Assert.True(line != null, style + " is not on the screen: " + string.Join(" | ", Engine.Drawn));
		float[] n = line.Split(' ').Skip(2).Take(4).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		return new Rect(n[0], n[1], n[2], n[3]);
	}

	public static Vector2 Centre(string style)
	{
		Rect r = Button(style);
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static bool Shows(string start) { return Engine.Drawn.Any(d => d.StartsWith(start)); }

	public static List<string> Labels()
	{
		return Engine.Drawn.Where(d => d.StartsWith("label ")).Select(d => d.Split(' ', 6)[5]).ToList();
	}

	// What happened since the scene's first frame, or since the last call.
	public static List<string> Happened()
	{
		List<string> since = Engine.Log.Skip(mark).ToList();
		mark = Engine.Log.Count;
		return since;
	}

	// A static field of a control class, named as the run's `set` names it.
	public static void Set(Type type, string field, object value) { type.GetField(field).SetValue(null, value); }

	public static object Get(Type type, string field) { return type.GetField(field).GetValue(null); }
}
