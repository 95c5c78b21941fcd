// Stand-ins for the analytics SDKs: Firebase Analytics and Google Analytics v4. Each event is
// printed; nothing is sent.
using System;
using UnityEngine;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLevelStart = "level_start";
		public const string ParameterLevelName = "level_name";

		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
			Console.WriteLine("firebase: " + name + " " + parameterName + "=" + parameterValue);
		}
	}
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title) { Console.WriteLine("google analytics: screen " + title); }
}
