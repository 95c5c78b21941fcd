/*
 * On Android with an internet connection, initializes Chartboost once per run, using a static
 * GlobalScript flag so that later instances only log.
 */
using UnityEngine;
using Prime31;

public class ChartboostPluginScript : MonoBehaviour
{
	// Use this for initialization
	void Awake () {

		if (Application.platform == RuntimePlatform.Android)
		{
			if (GlobalScript.CheckInternetConnection()) 
			{
				if (!GlobalScript.bChartBoostPluginScriptStarted) // prevents Multiple Instances
				{
					ChartboostAndroid.init( GlobalScript.sChartBoostAndroidAppID, GlobalScript.sChartBoostAndroidAppSignature, true );
					// The flag is set after init, so any later Awake only prints the ALREADY
					// message.
					GlobalScript.bChartBoostPluginScriptStarted = true;
					print("ChartBoostPluginScript Started");
				}
				else
				{
					print("ChartBoostPluginScript ALREADY Started");
				}
			}
			else 
			{
				print("There is NO Internet Connection...");
			}
		}
	}
}
