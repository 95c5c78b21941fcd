using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new run of the game: the engine stand-in reset, an empty PlayerPrefs file, the game's statics
/// as a fresh start has them, and the version check pointed at a closed local port.
/// </summary>
static class Run
{
	static Dictionary<FieldInfo, object> firstValues;

	public static void New()
	{
		Host.Reset();
		string prefs = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		if (firstValues == null)
			firstValues = typeof(GlobalScript).Assembly.GetTypes()
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in firstValues)
			field.Key.SetValue(null, field.Value);
		Scenes.Register();
	}

	/// <summary>
	/// A new run that loads the scene and plays its first frame.
	/// </summary>
	public static void Scene(string name)
	{
		New();
		Host.Load(name);
		Host.Frame();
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
