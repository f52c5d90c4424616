/*
 * Stand-in for the Unity engine's runtime classes (Unity can't run here): Time, Input, Screen,
 * Application and Debug, backed by the stand-in's player loop in Engine.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public enum SystemLanguage
	{
		French,
		German,
		Italian
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		WindowsPlayer,
		WindowsEditor
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	/// <summary>
	/// Keys, buttons and axes are held by name with the typed commands hold and release.
	/// </summary>
	public static class Input
	{
		internal static Dictionary<string, float> held = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key)
		{
			return held.ContainsKey(key.ToString());
		}

		public static bool GetButton(string buttonName)
		{
			return held.ContainsKey(buttonName);
		}

		public static float GetAxisRaw(string axisName)
		{
			float value;
			return held.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Application
	{
		public static bool runInBackground;

		/// <summary>
		/// The folder the program runs in.
		/// </summary>
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }

		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>
		/// Loads the scene at the start of the next frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}

		/// <summary>
		/// Quits at the end of this frame.
		/// </summary>
		public static void Quit()
		{
			Engine.quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("log: " + message);
		}

		public static void LogWarning(object message)
		{
			Engine.Print("warning: " + message);
		}

		public static void LogError(object message)
		{
			Engine.Print("error: " + message);
		}
	}
}
