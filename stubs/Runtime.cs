// Stand-in for the Unity engine's runtime services: time, screen, application and scene loads,
// saved preferences, touch input, quality and garbage-collector settings, the phone's Java
// objects, and WWW downloads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Every frame lasts a fixed 0.02 s, unlike Unity, where deltaTime is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Host.frame * 0.02f; } }
		public static float timeSinceLevelLoad { get { return (Host.frame - Host.loadFrame) * 0.02f; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
		public static float dpi { get; internal set; } = 400;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		public static NetworkReachability internetReachability { get; internal set; }
		public static int targetFrameRate;

		public static void LoadLevel(int index) { Host.pending = Host.scenes[index]; }
		public static void LoadLevel(string name) { Host.pending = Host.scenes.First(s => s.name == name); }

		/// <summary>
		/// As Unity does on quit, PlayerPrefs are written before the run ends.
		/// </summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Console.WriteLine("quit");
			Host.quit = true;
		}
	}

	public static class QualitySettings
	{
		static int level;

		/// <summary>
		/// Only the index is kept; unlike Unity, no rendering setting changes.
		/// </summary>
		public static void SetQualityLevel(int index) { level = index; }
	}

	/// <summary>
	/// Ints and floats in a text file, one "key type value" a line: the path in PLAYERPREFS, else
	/// playerprefs.txt here. Read at first use, written by Save().
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(Path))
						foreach (string line in File.ReadAllLines(Path))
						{
							int space = line.IndexOf(' ');
							values[line.Substring(0, space)] = line.Substring(space + 1);
						}
				}
				return values;
			}
		}

		internal static void Forget() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void SetInt(string key, int value) { Values[key] = "int " + value; }
		public static void SetFloat(string key, float value) { Values[key] = "float " + value.ToString("R", CultureInfo.InvariantCulture); }
		public static int GetInt(string key) { return HasKey(key) ? (int)Number(key) : 0; }
		public static float GetFloat(string key) { return HasKey(key) ? (float)Number(key) : 0f; }

		static double Number(string key) { return double.Parse(Values[key].Split(' ')[1], CultureInfo.InvariantCulture); }

		public static void Save() { File.WriteAllLines(Path, Values.Select(kv => kv.Key + " " + kv.Value)); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static List<Touch> fingers = new List<Touch>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return fingers.Count; } }
		public static Touch[] touches { get { return fingers.ToArray(); } }

		public static Touch GetTouch(int index) { return fingers[index]; }

		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }

		public static void ResetInputAxes() { axes.Clear(); }
	}

	/// <summary>
	/// The phone's Java objects: they answer the calls that the game makes from the device values
	/// that the host sets.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string kind;

		public AndroidJavaObject(string kind) { this.kind = kind; }

		public T Call<T>(string method, params object[] args)
		{
			object answer;
			switch (kind + "." + method)
			{
				case "activity.getSystemService": answer = new AndroidJavaObject((string)args[0]); break;
				case "activity.getResources": answer = new AndroidJavaObject("resources"); break;
				case "resources.getConfiguration": answer = new AndroidJavaObject("configuration"); break;
				case "resources.getDisplayMetrics": answer = new AndroidJavaObject("metrics"); break;
				case "window.getDefaultDisplay": answer = new AndroidJavaObject("display"); break;
				case "display.getRotation": answer = Host.rotation; break;
				default: throw new InvalidOperationException("no Java method " + kind + "." + method);
			}
			return (T)answer;
		}

		public T Get<T>(string field)
		{
			object answer;
			switch (kind + "." + field)
			{
				case "configuration.orientation": answer = Host.orientation; break;
				case "metrics.ydpi": answer = Host.ydpi; break;
				default: throw new InvalidOperationException("no Java field " + kind + "." + field);
			}
			return (T)answer;
		}

		/// <summary>
		/// Releases nothing, unlike Unity, whose Dispose frees the Java reference the object holds.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string field)
		{
			if (field != "currentActivity")
				throw new InvalidOperationException("no Java field " + field);
			return (T)(object)new AndroidJavaObject("activity");
		}
	}

	/// <summary>
	/// Makes the HTTP GET at once; http_proxy, read on each request, points it elsewhere.
	/// </summary>
	public class WWW
	{
		public bool isDone;
		public string error;
		public string text = "";

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
			using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
			{
				try
				{
					// The call blocks until the reply arrives or the ten-second timeout passes.
					// Unity's WWW instead downloads in the background and sets isDone only once it
					// finishes.
					text = client.GetStringAsync(url).Result;
				}
				catch (Exception e)
				{
					error = e.GetBaseException().Message;
				}
			}
			isDone = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int index) { Application.LoadLevel(index); }
	}
}

namespace UnityEngine.Scripting
{
	public static class GarbageCollector
	{
		public static ulong incrementalTimeSliceNanoseconds;
	}
}
