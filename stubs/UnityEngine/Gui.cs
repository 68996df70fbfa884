// Stand-in for the Unity engine (not the engine): immediate-mode GUI that records each call of the frame with its rect on the screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static bool enabled = true;
		public static int depth;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 corner;
		internal static Vector2? click;

		// Each OnGUI call starts enabled, outside any group.
		internal static void Begin()
		{
			enabled = true;
			groups.Clear();
			corner = new Vector2(0, 0);
		}

		static Rect OnScreen(Rect r)
		{
			return new Rect(r.x + corner.x, r.y + corner.y, r.width, r.height);
		}

		static void Record(string kind, string name, Rect r, string text)
		{
			r = OnScreen(r);
			Engine.Drawn.Add(string.Format("{0}{1} {2} {3} {4} {5}{6}{7}", kind, name == null ? "" : " " + name,
				Math.Round(r.x), Math.Round(r.y), Math.Round(r.width), Math.Round(r.height),
				text == null ? "" : " " + text, enabled ? "" : " disabled"));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", image == null ? "none" : image.name, position, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", null, position, text ?? "");
		}

		// True in the frame of a click inside its rect, while the GUI is enabled.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", style == null ? "none" : style.name, position, null);
			return enabled && click != null && OnScreen(position).Contains(click.Value);
		}

		// What is drawn inside a group is moved by its corner.
		public static void BeginGroup(Rect position)
		{
			groups.Push(corner);
			corner = new Vector2(corner.x + position.x, corner.y + position.y);
		}

		public static void EndGroup()
		{
			if (groups.Count > 0) corner = groups.Pop();
		}
	}
}
