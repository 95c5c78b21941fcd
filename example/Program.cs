/*
 * Plays a session typed on standard input. It registers the scenes, loads scene 0, then reads one
 * line at a time until input ends or the game quits. Command turns a line's first word into one
 * Host call. Touch, move and lift also step one frame; the other commands only set state or load a
 * scene for later frames. Show prints what the current scene displays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game at scene 0 and plays a session from standard input, one command a line.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load(0);
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			// Text after '#' is dropped, and runs of spaces give no empty words, so a blank or
			// comment-only line has no words and is skipped.
			string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
				Command(words);
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Throws rather than returning null. Main catches nothing, so a wrong name ends the session
	/// with a message naming the scene that was searched.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject o = GameObject.Find(name);
		if (o == null)
			throw new ArgumentException("no active object " + name + " in " + Host.SceneName);
		return o;
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "frames": Host.Frames(int.Parse(w[1])); break;
			case "touch": Host.Touch(Number(w[1]), Number(w[2])); Host.Frame(); break;
			case "move": Host.Move(Number(w[1]), Number(w[2])); Host.Frame(); break;
			case "lift": Host.Lift(); Host.Frame(); break;
			case "axis": Host.Axis(w[1], Number(w[2])); break;
			case "hit": Host.Hit(Find(w[1]), Find(w[2]), new Vector2(Number(w[3]), Number(w[4]))); break;
			case "trigger": Host.Trigger(Find(w[1]), Find(w[2])); break;
			case "leave": Host.Leave(Find(w[1]), Find(w[2])); break;
			case "ground": Host.Ground(Find(w[1]), Find("Ground")); break;
			case "air": Host.Air(Find(w[1])); break;
			case "online": Host.Online(true); break;
			case "offline": Host.Online(false); break;
			case "tablet": Host.Device(0, 2, 400); break;
			case "phone": Host.Device(1, 2, 400); break;
			case "scene": Host.Load(w[1]); break;
			case "show": Show(); break;
			default: throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// <summary>
	/// The scene's name, each enabled GUIText with its text, and each object whose Renderer or
	/// GUITexture is enabled.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("=== screen: " + Host.SceneName);
		List<string> visible = new List<string>();
		foreach (GameObject o in Host.Objects)
		{
			GUIText text = o.GetComponent<GUIText>();
			if (text != null && text.enabled)
				Console.WriteLine("  text " + o.name + ": \"" + text.text + "\"");
			Renderer renderer = o.GetComponent<Renderer>();
			GUITexture texture = o.GetComponent<GUITexture>();
			// && binds tighter than ||, so an object counts when either component is enabled, and
			// it is listed once even when both are.
			if (renderer != null && renderer.enabled || texture != null && texture.enabled)
				visible.Add(o.name);
		}
		Console.WriteLine("  visible: " + string.Join(", ", visible));
	}
}
