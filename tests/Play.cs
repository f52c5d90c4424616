using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Global;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example joins it, in a fresh folder that holds a copy of the shipped
/// configuration and levels.
/// </summary>
static class Play
{
	/// <summary>
	/// Works in a new folder with the shipped files, each setting ("key,value") in place of its key's.
	/// </summary>
	public static void Folder(params string[] settings)
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.*", SearchOption.AllDirectories).Where(f => f.EndsWith(".csv") || f.EndsWith(".txt"))) {
			string copy = Path.Combine(folder, Path.GetRelativePath(AppContext.BaseDirectory, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		Directory.SetCurrentDirectory(folder);
		List<string> config = File.ReadAllLines("config.csv").ToList();
		foreach (string setting in settings) {
			config[config.FindIndex(line => line.Split(',')[0] == setting.Split(',')[0])] = setting;
		}
		File.WriteAllLines("config.csv", config);
	}

	/// <summary>
	/// Loads the scene with a new Context, as at the program's start, and runs its first frame.
	/// </summary>
	public static void Load(string scene)
	{
		typeof(Context).GetField("ctx", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(Engine).GetProperty("HasQuit").SetValue(null, false);
		Scenes.Register();
		Engine.Out = new StringWriter();
		Application.LoadLevel(scene);
		Engine.RunFrames(1);
	}

	public static void Start(string scene, params string[] settings)
	{
		Folder(settings);
		Load(scene);
	}

	/// <summary>
	/// A level file: the given rows at its bottom, each filled up to 80 cells with air.
	/// </summary>
	public static void Level(string path, params string[] bottom)
	{
		IEnumerable<string> rows = Enumerable.Repeat("", 45 - bottom.Length).Concat(bottom);
		File.WriteAllLines(path, rows.Select(row => row.PadRight(80, '.')));
	}

	public static string Output => Engine.Out.ToString();
	public static GameLogic Logic => GameObject.Find("GameController").GetComponent<Context>().GameLogic;

	public static string Drawn(string text, int index = 0)
	{
		return Engine.Screen().Where(line => line.Contains(" \"" + text + "\" ")).ElementAt(index);
	}

	/// <summary>
	/// Clicks the middle of the element drawn with the text, then runs the frame that takes the
	/// click and the next, which carries out a scene load.
	/// </summary>
	public static void Click(string text, int index = 0)
	{
		string[] rect = Drawn(text, index).Split('(', ')')[1].Split(", ");
		Func<int, float> value = i => float.Parse(rect[i], System.Globalization.CultureInfo.InvariantCulture);
		Engine.Click(value(0) + value(2) / 2, value(1) + value(3) / 2);
		Engine.RunFrames(2);
	}

	public static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	/// <summary>
	/// The objects line of the one GameObject whose line starts so.
	/// </summary>
	public static string Line(string start)
	{
		return Engine.Objects().Single(line => line.StartsWith(start));
	}

	public static void Walk(string axis, float value, int frames)
	{
		Engine.Hold(axis, value);
		Engine.RunFrames(frames);
		Engine.Release(axis);
	}
}
