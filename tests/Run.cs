using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs of the game on the example's scenes, driven through the host API as a player would.
/// </summary>
static class Run
{
	// Screen pixels of the menu's buttons once it has settled
	public const float LevelY = 648, Level1X = 312, Level2X = 852, Level3X = 1392;
	public const float ButtonY = 184, BuyX = 420, UnlockX = 960, ExitX = 1500;

	static Dictionary<FieldInfo, object> firstValues;
	static string prefs;
	static StringWriter output;

	/// <summary>
	/// A new run: the engine stand-in reset, the game's statics as a fresh start has them, a new
	/// PlayerPrefs file unless the saved game is kept, and the version check pointed at a closed
	/// local port.
	/// </summary>
	public static void New(bool keepSaved = false)
	{
		Host.Reset();
		if (!keepSaved)
		{
			if (prefs != null)
				File.Delete(prefs);
			prefs = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt");
		}
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		if (firstValues == null)
			firstValues = typeof(GlobalScript).Assembly.GetTypes()
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in firstValues)
			field.Key.SetValue(null, field.Value);
		output = new StringWriter();
		Console.SetOut(output);
		Scenes.Register();
	}

	/// <summary>
	/// Loads the scene and plays its first frame.
	/// </summary>
	public static void Load(string name)
	{
		Host.Load(name);
		Host.Frame();
	}

	/// <summary>
	/// A new run that loads the scene.
	/// </summary>
	public static void Scene(string name)
	{
		New();
		Load(name);
	}

	/// <summary>
	/// The menu, once its loading overlay and camera have settled.
	/// </summary>
	public static void Menu()
	{
		Load("Scene_Menu");
		Host.Frames(200);
	}

	/// <summary>
	/// What the run printed since the last call.
	/// </summary>
	public static string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	/// <summary>
	/// Saves a value with its three check values, as GlobalScript does.
	/// </summary>
	public static void SaveChecked(string key, string checkKey, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetInt(checkKey + "100", Score.iData100(value));
		PlayerPrefs.SetInt(checkKey + "200", ScoreShadow.iData200(value));
		PlayerPrefs.SetInt(checkKey + "300", Score.iData100(value) + ScoreShadow.iData200(value) + 14);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// A tap at pixel x,y: down for one frame, up for the next.
	/// </summary>
	public static void Tap(float x, float y)
	{
		Host.Touch(x, y);
		Host.Frame();
		Host.Lift();
		Host.Frame();
	}
}
