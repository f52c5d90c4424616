/*
 * Stand-in for the Unity engine's immediate-mode GUI (Unity can't run here). Nothing is rendered:
 * each OnGUI pass records what it draws, for the typed command screen, and a button or toggle
 * answers the click given for that pass when its rect on the screen holds it.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Color backgroundColor = Color.white;
		public static bool enabled = true;

		internal static Vector2? click;
		internal static Vector2 origin;
		internal static List<string> drawn = new List<string>();

		/// <summary>
		/// Records the element at its rect on the screen; a button or toggle that holds the click
		/// takes it and answers true.
		/// </summary>
		internal static bool Draw(string kind, Rect position, string text, string state = "")
		{
			Rect onScreen = new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height);
			drawn.Add(kind + " " + onScreen + " \"" + text + "\" " + state + backgroundColor);
			bool control = kind == "button" && enabled || kind == "toggle";
			if (!control || !click.HasValue || !onScreen.Contains(click.Value)) {
				return false;
			}
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text)
		{
			return Draw("button", position, text);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Draw("button", position, image.name);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			return Draw("toggle", position, text, value ? "on " : "off ") != value;
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Draw("box", position, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture", position, image.name);
		}

		/// <summary>
		/// Calls the window's function with its controls' rects counted from the window's corner.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("window", clientRect, text);
			origin = new Vector2(clientRect.x, clientRect.y);
			func(id);
			origin = Vector2.zero;
			return clientRect;
		}

		/// <summary>
		/// The stand-in has no drag input, so a window stays where it is.
		/// </summary>
		public static void DragWindow(Rect position)
		{
		}
	}

	public class GUILayoutOption
	{
		internal string kind;
		internal float value;
	}

	/// <summary>
	/// Places each element below the one before it, or beside it inside BeginHorizontal, from the
	/// top left corner of each OnGUI call.
	/// </summary>
	public static class GUILayout
	{
		internal static Vector2 cursor;
		private static bool horizontal;
		private static float rowHeight;

		public static GUILayoutOption Width(float width) { return new GUILayoutOption { kind = "width", value = width }; }
		public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption { kind = "maxWidth", value = maxWidth }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { kind = "height", value = height }; }

		private static Rect Next(GUILayoutOption[] options)
		{
			float width = Screen.width, height = 20;
			foreach (GUILayoutOption option in options) {
				if (option.kind == "height") {
					height = option.value;
				} else {
					width = option.kind == "width" ? option.value : Math.Min(width, option.value);
				}
			}
			Rect rect = new Rect(cursor.x, cursor.y, width, height);
			if (horizontal) {
				cursor.x += width;
				rowHeight = Math.Max(rowHeight, height);
			} else {
				cursor.y += height;
			}
			return rect;
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Label(Next(options), text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Button(Next(options), text);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Button(Next(options), text);
		}

		public static void BeginHorizontal()
		{
			horizontal = true;
			rowHeight = 0;
		}

		public static void EndHorizontal()
		{
			horizontal = false;
			cursor = new Vector2(0, cursor.y + rowHeight);
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			return Array.Find(customStyles, style => style.name == styleName);
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class GUITexture : Component
	{
		public Color color = Color.white;
	}
}
