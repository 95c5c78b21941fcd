/*
 * Runs the unlock screen. A tap on the big forward button shows a rewarded video from Unity Ads,
 * AdMob or Chartboost, picked by a fixed order of checks, and sets GlobalScript.bLookedRewardedAd.
 * Update then unlocks the first locked level in PlayerPrefs and returns to the menu scene. The
 * exit sign returns to the menu without unlocking. The TurnON helpers switch between two visual
 * states, loading grass and unlock grass with the forward button, and the banner is hidden on
 * start and shown again before leaving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Prime31;



public class UnlockScript : MonoBehaviour
{
	private GameObject iLoadingGrass;
	private GameObject iLoadingGrassUnlock;
	private GameObject iButton_Forward;
	private GameObject iButton_Forward_shadow_red;
	private GameObject iButton_Forward_Big;
	private GameObject iButton_Exit;
	/// <summary>
	/// Latches a began touch so the buttons react once per touch, until it ends.
	/// </summary>
	private bool Touched = false;

	private void Awake()
	{
		iLoadingGrass = GameObject.Find("LoadingGrass");
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
		
		iLoadingGrassUnlock = GameObject.Find("LoadingGrassUnlock");
		iLoadingGrassUnlock.gameObject.GetComponent<Renderer>().enabled = false;
		
		iButton_Forward = GameObject.Find("xForward");
		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;
		
		iButton_Forward_shadow_red = GameObject.Find("xForwardButton_shadow_red");    
		iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;
		
		iButton_Forward_Big = GameObject.Find("xForwardBig");
		
		iButton_Exit = GameObject.Find("xExitSign");
	}

	private void Start()
	{	
		// Disables the screen sleep timeout.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		TurnONUnlockGrass();
		
		TurnOFFBannerAd();
		
		// Preloads AdMob and Chartboost rewarded videos so one may be ready when the button is
		// tapped.
		if (GlobalScript.CheckInternetConnection())
		{
			if (!AdMobAndroid.isRewardBasedAdReady())
				AdMobAndroid.requestRewardBasedAd(GlobalScript.sAdmobAndroidRewardedID);
			
			if (!ChartboostAndroid.hasCachedRewardedVideo("Default"))
				ChartboostAndroid.cacheRewardedVideo("Default");
		}
	}
	
	private void Update()
	{
		if (GlobalScript.bLookedRewardedAd)
		{
			TurnONLoadingGrass();

			// Reset before unlocking so the unlock and the scene load happen once.
			GlobalScript.bLookedRewardedAd = false;
			
			UnlockNextLevel();
			
			TurnONBannerAd();
			
			LoadMenu();
		}
	}
	
	/// <summary>
	/// A full-screen ad pauses the game; when the game comes back the ad has closed.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
			GlobalScript.bAdMobInterstitialAdVisible = false;
	}
	
	private void OnGUI()
	{
		// Only a single-finger touch is handled.
		if (Input.touchCount > 0 && Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if (!Touched)
				{
					Touched = true;
					
					if (iButton_Forward_Big.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position))
					{
						if (GlobalScript.CheckInternetConnection())
						{
							// Unity Ads is tried first only when the counter is a multiple of 4
							// from 4 upward, e.g. counts 4, 8 and 12; otherwise AdMob comes first.
							// Only this branch and the AdMob branch advance the counter.
							if (Advertisement.IsReady("rewardedVideo") && GlobalScript.iAdMobRewardedAdCount > 3 && GlobalScript.iAdMobRewardedAdCount % 4 == 0)
							{
								//NOTE: Unity Rewarded Ad
								TurnONLoadingGrass();
								
								Advertisement.Show("rewardedVideo");
								
								GlobalScript.bLookedRewardedAd = true;
								
								TurnONUnlockGrass();
								
								GlobalScript.iAdMobRewardedAdCount++;
								
								print("Show UnityRewardedAd");
							}
							else if (AdMobAndroid.isRewardBasedAdReady())
							{
								//NOTE: AdMob Rewarded Ad
								GlobalScript.bAdMobInterstitialAdVisible = true;
								TurnONLoadingGrass();
								
								// Set with the ad, so Update unlocks on the next frame.
								GlobalScript.bLookedRewardedAd = true;
								
								AdMobAndroid.showRewardBasedAd();
								
								TurnONUnlockGrass();
								
								GlobalScript.iAdMobRewardedAdCount++;
								
								print("Show AdMobRewardedAd");
							}
							else if (Advertisement.IsReady("rewardedVideo"))
							{
								//NOTE: Unity Rewarded Ad
								TurnONLoadingGrass();
								
								Advertisement.Show("rewardedVideo");
								
								GlobalScript.bLookedRewardedAd = true;
								
								TurnONUnlockGrass();
								
								print("Show UnityRewardedAd");
							}
							else if (ChartboostAndroid.hasCachedRewardedVideo("Default"))
							{
								TurnONLoadingGrass();
								
								ChartboostAndroid.showRewardedVideo("Default");
								
								GlobalScript.bLookedRewardedAd = true;
								
								TurnONUnlockGrass();
								
								print("Show ChartboostRewardedAd");
							}
							else
							{
								// With no ad ready, AdMob and Chartboost are requested again, then
								// the red forward shadow is shown until the touch ends.
								print("There is NO AdMobRewardedAd");
								if (!AdMobAndroid.isRewardBasedAdReady())
									AdMobAndroid.requestRewardBasedAd(GlobalScript.sAdmobAndroidRewardedID);
								
								print("There is NO UnityRewardedAd");
								
								print("There is NO ChartboostRewardedAd");
								if (!ChartboostAndroid.hasCachedRewardedVideo("Default"))
									ChartboostAndroid.cacheRewardedVideo("Default");
								
								TurnONUnlockGrass();
								iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = true;
							}
						}
						else
						{
							// Offline, no ad is attempted and the red shadow is shown.
							TurnONUnlockGrass();
							iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = true;
						}
					}
					
					// Checked even after a forward hit within the same touch.
					if (iButton_Exit.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position))
					{
						TurnONLoadingGrass();
						
						TurnONBannerAd();
						
						LoadMenu();
					}
				}
			}
			else if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Releasing the touch clears the latch and hides the red shadow.
				Touched = false;
				iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;
			}
		}
	}
	
	private void UnlockNextLevel()
	{
		// Scans Level_001 to Level_999 and writes 1 under the first key missing from PlayerPrefs,
		// so levels unlock in order; if every key exists, nothing changes.
		string nextLevel = "Level_001";

		for (int i = 1; i < 1000; i++)
		{
			string t = i.ToString();
			
			t = "00" + t; //e.g. 005
			// Keeping the last three characters pads the number, e.g. 42 becomes 0042 and then
			// 042.
			t = t.Substring(t.Length - 3);
			
			nextLevel = "Level_" + t; //e.g. Level_005
			
			if (!PlayerPrefs.HasKey(nextLevel))
			{
				//NOTE: Unlock Next Level
				PlayerPrefs.SetInt(nextLevel, 1);
				
				PlayerPrefs.Save();
				
				print("Unlocked ["+nextLevel+"]");
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Unlock state: the unlock grass and forward button are visible, and the loading grass and red
	/// shadow are hidden.
	/// </summary>
	private void TurnONUnlockGrass()
	{
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = false;
		
		iLoadingGrassUnlock.gameObject.GetComponent<Renderer>().enabled = true;
		
		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = true;
		
		iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Loading state: only the loading grass is visible.
	/// </summary>
	private void TurnONLoadingGrass()
	{
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
		
		iLoadingGrassUnlock.gameObject.GetComponent<Renderer>().enabled = false;
		
		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;
		
		iButton_Forward_shadow_red.gameObject.GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// On Android, hides the AdMob banner and clears the interstitial-visible flag.
	/// </summary>
	private void TurnOFFBannerAd()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AdMobAndroid.hideBanner(true);
			GlobalScript.bAdMobInterstitialAdVisible = false;
		}
	}
	
	/// <summary>
	/// Shows the banner again only on Android with a connection.
	/// </summary>
	private void TurnONBannerAd()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (GlobalScript.CheckInternetConnection())
				AdMobAndroid.hideBanner(false);
		}
	}
	
	private void LoadMenu()
	{
		SceneManager.LoadScene(1);
	}
}
