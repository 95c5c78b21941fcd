/*
 * On Android with a connection, the first run creates a bottom-centred ad banner sized for phone
 * or tablet. It then marks itself started in a global flag so later scene loads skip this work.
 * Finally it fetches a remote version number and sets a global update flag when that number
 * exceeds the built-in one.
 */
using UnityEngine;

public class AdmobPluginScript : MonoBehaviour
{

	void Awake()
	{

		if (Application.platform == RuntimePlatform.Android && GlobalScript.CheckInternetConnection())
		{
			// The flag lives in static global state, so it survives scene reloads and stops a
			// second banner from being created.
			if (!GlobalScript.bAdMobPluginScriptStarted)
			{
				//first create the banner
				if (GlobalScript.bThisDeviceIsPhone)
					//google admob
					Prime31.AdMobAndroid.createBanner(GlobalScript.sAdmobAndroidAdID, AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomCenter);
				else
					//google admob
					Prime31.AdMobAndroid.createBanner(GlobalScript.sAdmobAndroidAdID, AdMobAndroidAd.tablet728x90, AdMobAdPlacement.BottomCenter);

				GlobalScript.bAdMobPluginScriptStarted = true;
				
				print("AdmobPluginScript Started");
				
				//check version:
				WWW www = new WWW("http://www.updates.example/game/EHR_version.txt");
				while (!www.isDone) { }
				if (www.error == null)
				{
					GlobalScript.EHR_version = www.text;
				}
				print("www.text:" + GlobalScript.EHR_version);
				// On unparsable or empty text, TryParse stores 0.
				int.TryParse(GlobalScript.EHR_version, out GlobalScript.nEHR_version);
				print(GlobalScript.nEHR_version);
				
				if ( GlobalScript.nEHR_current_version < GlobalScript.nEHR_version )
				{
					GlobalScript.bNewVersionAvailable = true;
				}
				
				print("New version available:" + ( (GlobalScript.bNewVersionAvailable) ? "TRUE" : "FALSE" ) );
				//check version
			}
			else
			{
				print("AdmobPluginScript ALREADY Started (Android)");
				print(GlobalScript.nEHR_version);
			}
		}
		else
		{
			if (Application.platform == RuntimePlatform.Android)
				print("There is NO Internet Connection... (Android)");
		}

	}
	
	
}
