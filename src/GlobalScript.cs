/*
 * Holds the game's shared state in static fields that any script reads and writes directly, and
 * one scene instance of this component seeds part of that state. Awake derives screenRatio from
 * the screen's aspect before any Start runs, so SetScreenRatio gives adjusted scales from then on.
 * Start clears the round flags and counts completed-level keys. Then, for the high score and each
 * of the three vehicle upgrade levels, it either loads the stored value and checks it against
 * three companion values or, when no value exists, writes the defaults. The matching Save methods
 * write each value with freshly computed companions, which keeps a later Start check passing.
 */
using UnityEngine;

public class GlobalScript: MonoBehaviour
{
	// Globals
	public static bool bGameStarted = false;
	public static bool bGamePaused = false;
	public static bool bGameOver = false;
	public static int  iGameOverTime = 0;
	public static bool bGameComplete = false;
	public static bool bShowTable = false;
	public static bool bCarCrashed = false;
	public static bool bGameExit = false;
	
	// Level
	public static string sCurrentLevel = "Level_Start";
	/// <summary>
	/// LoadPerformedLevels does not use this limit; it probes level keys up to 999.
	/// </summary>
	public static int    iMaxGameLevels = 31;
	public static bool   ALL_LEVEL_AVAILABLE = false;

	// User request
	public static bool   bAllwaysShowFPS = false;

	// EHR version
	public static string EHR_version         = "238";
	public static int    nEHR_version        = 238;
	public static int    nEHR_current_version = 238;
	public static bool   bNewVersionAvailable = false;

	// Retina display (2560x1440)
	public static bool bHiResScreen = false;

	// Quallity modes
	public const int QUALITY_MODE_1 = 1; // iPhone     5 (1136x640),                  iPad Mini 1 (1024x768)
	public const int QUALITY_MODE_2 = 2; // iPhone 6Plus (1280x768), Nexus 7 2013 (1280x800)
	public const int QUALITY_MODE_3 = 3; // Nexus  9     (1440x900)
	public const int QUALITY_MODE_4 = 4; // iPhone  X    (1690x812)

	/// <summary>
	/// Starts at the first mode, and nothing in this class changes it.
	/// </summary>
	public static int  iQualityMode = QUALITY_MODE_1; // default mode
	public static bool bFirstChange = true;

	// HighScore save values
	public static int iHighScore = 0;
	/// <summary>
	/// Companion values stored next to iHighScore: the first two come from Score.iData100 and
	/// ScoreShadow.iData200 of the score, and the third is their sum plus 14. Start recomputes all
	/// three and resets the score when any of them differs.
	/// </summary>
	public static int iHSData100 = 0;
	public static int iHSData200 = 0;
	public static int iHSData300 = 0;
	
	public static int iPerformedLevels = 0;
	
	/// <summary>
	/// Each upgrade level starts at 1 with companions at 0, the same scheme as the high score;
	/// Start checks them and the Save methods rewrite them together.
	/// </summary>
	public static int iEngineLevel = 1;
	public static int iEngineLevel100 = 0;
	public static int iEngineLevel200 = 0;
	public static int iEngineLevel300 = 0;
	
	public static int iSuspensionLevel = 1;
	public static int iSuspensionLevel100 = 0;
	public static int iSuspensionLevel200 = 0;
	public static int iSuspensionLevel300 = 0;
	
	public static int iTiresLevel = 1;
	public static int iTiresLevel100 = 0;
	public static int iTiresLevel200 = 0;
	public static int iTiresLevel300 = 0;
	
	// Vehicle Durability ((iEngineLevel + iSuspensionLevel + iTiresLevel) / 1000)
	public static float fVehicleDurability = 0.003f;

	// Skin Settings
	public static int iCurrentCarSprite = 1;
	public static bool bChangeCarSkin = false;
	
	public static int iCurrentWheelSprite = 1;
	public static bool bChangeCarLastSkin = false;
	
	// Speed
	public static float MaxSpeed = 30.0f;
	public static float CurrentSpeed = 0.0f;
	
	// Level cudarea
	public static float fCameraMover = 0.0f;
	public static float fScrollX = 10.0f;
	
	// Sound
	public static bool  bMusicON = true;
	public static int   iFXSounds = 0;
	
	// Screen resize to all display
	public static float screenRatio = 1.665665f; //fix
	
	// Device type (phone, tablet)
	public static bool  bThisDeviceIsPhone = true;

	// AdMob init
	public static bool bAdMobPluginScriptStarted = false;

	// ChartBoost init
	public static bool bChartBoostPluginScriptStarted = false;

	// Internet connection
	public static bool bInternetConnection = false;

	// AdMob settings
	public static bool bAdMobBannerAd = true;
	public static bool bLookedRewardedAd = false;
	public static bool bShowAdMobInterstitialAtMainMenu = false;
	public static int iAdMobAdCount = 1;
	public static int iAdMobRewardedAdCount = 1;
	public static bool bWasThereTheFirstAd = false;
	public static bool bUnityWasTheFirstAd = false;

	// AdMobClass
	public static string sAdmobAndroidAdID          = "YOUR_ADMOB_ANDROID_BANNER_ID";
	public static string sAdmobAndroidInterstitialID = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID"; // Interstitial - full screen
	public static string sAdmobAndroidRewardedID     = "YOUR_ADMOB_ANDROID_REWARDED_ID";
	
	public static bool bAdMobInterstitialAdVisible = false;
	public static bool bUnlockScript = false;
	
	public static string sAdmobIOSAdID               = "YOUR_ADMOB_IOS_BANNER_ID";
	public static string sAdmobIOSInterstitialID     = "YOUR_ADMOB_IOS_INTERSTITIAL_ID"; // Interstitial - full screen
	public static string sAdmobIOSRewardedID      = "YOUR_ADMOB_IOS_REWARDED_ID";

	// ChartBoost settings
	// http://docs.chartboost.com/en/unity/getting-started.html
	public static string sChartBoostAndroidAppID          = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public static string sChartBoostAndroidAppSignature          = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";
	public static bool bCBIisShowing = false;

	public static string sChartBoostIOSAppID          = "YOUR_CHARTBOOST_IOS_APP_ID";
	public static string sChartBoostIOSAppSignature          = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";

	/// <summary>
	/// Divides the aspect ratio, cast to float so the division keeps its fraction, by 1.6 to
	/// measure the distance from a 16:10 shape. The correction is damped, so wider screens shrink X
	/// slightly and narrower screens widen it more strongly.
	/// </summary>
	void Awake()
	{
		// Adjust Texture sizes to specified ration!
		screenRatio = ((float)Screen.width/Screen.height) / 1.6f;

		// Example 1920x1080: 1.778 / 1.6 = 1.111, so the result is 1 - 0.111 * 0.1 = 0.989.
		if (screenRatio > 1.0f) 
		{
			screenRatio = 1.0f - (screenRatio - 1.0f) * 0.1f;
		}
		else if (screenRatio < 1.0f) 
		{
			// Example 1024x768: 1.333 / 1.6 = 0.833, so the result is 1 + 0.167 * 0.2 = 1.033. An
			// exact 16:10 screen such as 1280x800 keeps 1.0.
			screenRatio = 1.0f + (1.0f - screenRatio) * 0.2f;
		}

		print ("GlobalScript.screenRatio: " + screenRatio);
	}

	// Use this for initialization
	void Start () {
		// Round flags are cleared on each Start of this component, so a reloaded scene does not
		// carry game-over or pause state from the previous run.
		bGameStarted  = false;
		bGamePaused   = false;
		bGameOver     = false;
		iGameOverTime = 0;
		bGameComplete = false;
		bShowTable    = false;
		bCarCrashed   = false;
		bGameExit     = false;
		fCameraMover = 0.0f;
		
		LoadPerformedLevels();
		
		// Load data
		
		// Set as default
		iHighScore  = 0;
		// Defaults are set before loading, so any value without a stored key keeps them, and the
		// Save calls in the else branches persist exactly these defaults.
		iHSData100  = 0;
		iHSData200  = 0;
		iHSData300  = 0;
		iEngineLevel = 1;
		iEngineLevel100 = 0;
		iEngineLevel200 = 0;
		iEngineLevel300 = 0;
		iSuspensionLevel = 1;
		iSuspensionLevel100 = 0;
		iSuspensionLevel200 = 0;
		iSuspensionLevel300 = 0;
		iTiresLevel = 1;
		iTiresLevel100 = 0;
		iTiresLevel200 = 0;
		iTiresLevel300 = 0;

		iCurrentCarSprite = 1;
		bChangeCarSkin = false;
		iCurrentWheelSprite = 1;
		bChangeCarLastSkin = false;

		// Only the main key is tested. A missing companion key reads as 0 from GetInt and then
		// goes through the same comparisons.
		if (PlayerPrefs.HasKey("iHighScore"))
		{
			// Found high score data
			iHighScore = PlayerPrefs.GetInt("iHighScore");
			iHSData100 = PlayerPrefs.GetInt("iHSData100");
			iHSData200 = PlayerPrefs.GetInt("iHSData200");
			iHSData300 = PlayerPrefs.GetInt("iHSData300");
			
			// The three checks run independently, and any single mismatch sets the score to 1. The
			// reset value is not written back here, so the stored keys keep the old numbers until
			// SaveHighScore runs.
			if (iHSData100 != Score.iData100(iHighScore))
			{
				// Reset
				iHighScore = 1;
			}
			
			if (iHSData200 != ScoreShadow.iData200(iHighScore))
			{
				// Reset
				iHighScore = 1;
			}
			
			if (iHSData300 != (Score.iData100(iHighScore) + ScoreShadow.iData200(iHighScore) + 14)) // 14 is Max value of data100 and data200
			{
				// Reset
				iHighScore = 1;
			}
		}
		else
		{
			SaveHighScore();
		}
		
		// Engine, suspension and tires follow the same load-or-create scheme as the high score,
		// each reset to level 1 on a mismatch.
		if (PlayerPrefs.HasKey("iEngineLevel"))
		{
			// Found engine level data
			iEngineLevel = PlayerPrefs.GetInt("iEngineLevel");
			iEngineLevel100 = PlayerPrefs.GetInt("iEngineLevel100");
			iEngineLevel200 = PlayerPrefs.GetInt("iEngineLevel200");
			iEngineLevel300 = PlayerPrefs.GetInt("iEngineLevel300");
			
			if (iEngineLevel100 != Score.iData100(iEngineLevel))
			{
				// Reset
				iEngineLevel = 1;
			}
			
			if (iEngineLevel200 != ScoreShadow.iData200(iEngineLevel))
			{
				// Reset
				iEngineLevel = 1;
			}
			
			if (iEngineLevel300 != (Score.iData100(iEngineLevel) + ScoreShadow.iData200(iEngineLevel) + 14)) // 14 is Max value of data100 and data200
			{
				// Reset
				iEngineLevel = 1;
			}
		}

		else
		{
			SaveEngineLevel();
		}

		if (PlayerPrefs.HasKey("iSuspensionLevel"))
		{
			// Found suspension level data
			iSuspensionLevel = PlayerPrefs.GetInt("iSuspensionLevel");
			iSuspensionLevel100 = PlayerPrefs.GetInt("iSuspensionLevel100");
			iSuspensionLevel200 = PlayerPrefs.GetInt("iSuspensionLevel200");
			iSuspensionLevel300 = PlayerPrefs.GetInt("iSuspensionLevel300");
			
			if (iSuspensionLevel100 != Score.iData100(iSuspensionLevel))
			{
				// Reset
				iSuspensionLevel = 1;
			}
			
			if (iSuspensionLevel200 != ScoreShadow.iData200(iSuspensionLevel))
			{
				// Reset
				iSuspensionLevel = 1;
			}
			
			if (iSuspensionLevel300 != (Score.iData100(iSuspensionLevel) + ScoreShadow.iData200(iSuspensionLevel) + 14)) // 14 is Max value of data100 and data200
			{
				// Reset
				iSuspensionLevel = 1;
			}
		}
		else
		{
			SaveSuspensionLevel();
		}

		if (PlayerPrefs.HasKey("iTiresLevel"))
		{
			// Found tires level data
			iTiresLevel = PlayerPrefs.GetInt("iTiresLevel");
			iTiresLevel100 = PlayerPrefs.GetInt("iTiresLevel100");
			iTiresLevel200 = PlayerPrefs.GetInt("iTiresLevel200");
			iTiresLevel300 = PlayerPrefs.GetInt("iTiresLevel300");
			
			if (iTiresLevel100 != Score.iData100(iTiresLevel))
			{
				// Reset
				iTiresLevel = 1;
			}
			
			if (iTiresLevel200 != ScoreShadow.iData200(iTiresLevel))
			{
				// Reset
				iTiresLevel = 1;
			}
			
			if (iTiresLevel300 != (Score.iData100(iTiresLevel) + ScoreShadow.iData200(iTiresLevel) + 14)) // 14 is Max value of data100 and data200
			{
				// Reset
				iTiresLevel = 1;
			}
		}
		else
		{
			SaveTiresLevel();
		}
		
		// Calculate Durability
		fVehicleDurability = ((iEngineLevel + iSuspensionLevel + iTiresLevel) / 1000.0f);
		print ("fVehicleDurability: " + fVehicleDurability);
	}
	
	/// <summary>
	/// Counts how many level checkmark keys exist by probing every name from Level_001_checkmark to
	/// Level_999_checkmark. The result reflects stored keys, not iMaxGameLevels.
	/// </summary>
	public static void LoadPerformedLevels()
	{
		// The count is reset first because LoadPerformedLevel only adds; without this, a second
		// call would double the count.
		iPerformedLevels = 0;
		
		for (int i = 1; i < 1000; i ++)
		{
			string sNumb = i.ToString();
			// Left-pads the number to three digits: 7 becomes 007, and 42 becomes 0042 and then
			// 042. From 100 up, the added zeros are cut off entirely.
			sNumb = "00" + sNumb;
			sNumb = sNumb.Substring(sNumb.Length - 3);
			
			string sArg = "Level_" + sNumb + "_checkmark";
			
			LoadPerformedLevel(sArg);
		}
	}
	
	/// <summary>
	/// Adds one to iPerformedLevels when the key exists, whatever value it holds; a key that was
	/// never written is not counted.
	/// </summary>
	public static void LoadPerformedLevel(string sPerformedLevel)
	{
		if (PlayerPrefs.HasKey(sPerformedLevel))
		{
			iPerformedLevels += 1;
		}
	}

	/// <summary>
	/// Writes the score and its three companion values to PlayerPrefs and updates the static
	/// companion fields, so the check in Start passes on the next launch as long as the companions
	/// are computed the same way.
	/// </summary>
	public static void SaveHighScore()
	{
		PlayerPrefs.SetInt("iHighScore", iHighScore);
		iHSData100 = Score.iData100(iHighScore);
		PlayerPrefs.SetInt("iHSData100", iHSData100);
		iHSData200 = ScoreShadow.iData200(iHighScore);
		PlayerPrefs.SetInt("iHSData200", iHSData200);
			
		iHSData300 = (Score.iData100(iHighScore) + ScoreShadow.iData200(iHighScore) + 14); // 14 is Max value of data100 and data200
		PlayerPrefs.SetInt("iHSData300", iHSData300);
	}
	
	/// <summary>
	/// Same scheme as SaveHighScore for the engine level; call it after changing iEngineLevel,
	/// because the field alone is not persisted.
	/// </summary>
	public static void SaveEngineLevel()
	{
		PlayerPrefs.SetInt("iEngineLevel", iEngineLevel);
		iEngineLevel100 = Score.iData100(iEngineLevel);
		PlayerPrefs.SetInt("iEngineLevel100", iEngineLevel100);
		iEngineLevel200 = ScoreShadow.iData200(iEngineLevel);
		PlayerPrefs.SetInt("iEngineLevel200", iEngineLevel200);
			
		iEngineLevel300 = (Score.iData100(iEngineLevel) + ScoreShadow.iData200(iEngineLevel) + 14); // 14 is Max value of data100 and data200
		PlayerPrefs.SetInt("iEngineLevel300", iEngineLevel300);
	}
	
	/// <summary>
	/// Same scheme as SaveHighScore for the suspension level.
	/// </summary>
	public static void SaveSuspensionLevel()
	{
		PlayerPrefs.SetInt("iSuspensionLevel", iSuspensionLevel);
		iSuspensionLevel100 = Score.iData100(iSuspensionLevel);
		PlayerPrefs.SetInt("iSuspensionLevel100", iSuspensionLevel100);
		iSuspensionLevel200 = ScoreShadow.iData200(iSuspensionLevel);
		PlayerPrefs.SetInt("iSuspensionLevel200", iSuspensionLevel200);
			
		iSuspensionLevel300 = (Score.iData100(iSuspensionLevel) + ScoreShadow.iData200(iSuspensionLevel) + 14); // 14 is Max value of data100 and data200
		PlayerPrefs.SetInt("iSuspensionLevel300", iSuspensionLevel300);
	}
	
	/// <summary>
	/// Same scheme as SaveHighScore for the tires level.
	/// </summary>
	public static void SaveTiresLevel()
	{
		PlayerPrefs.SetInt("iTiresLevel", iTiresLevel);
		iTiresLevel100 = Score.iData100(iTiresLevel);
		PlayerPrefs.SetInt("iTiresLevel100", iTiresLevel100);
		iTiresLevel200 = ScoreShadow.iData200(iTiresLevel);
		PlayerPrefs.SetInt("iTiresLevel200", iTiresLevel200);
			
		iTiresLevel300 = (Score.iData100(iTiresLevel) + ScoreShadow.iData200(iTiresLevel) + 14); // 14 is Max value of data100 and data200
		PlayerPrefs.SetInt("iTiresLevel300", iTiresLevel300);
	}
	
	// Screen resize to all display
	public static void SetScreenRatio(GameObject iGameObject)
	{
		// Multiplies only the X scale by screenRatio and forces Z to 1. The calls compound, so two
		// calls on one object with X at 2 give 2 * 0.989 * 0.989.
		iGameObject.transform.localScale = new Vector3 (iGameObject.transform.localScale.x * screenRatio, iGameObject.transform.localScale.y, 1.0f);
	}
	
	/// <summary>
	/// Returns true when the device reports carrier data or local network reachability, and also
	/// stores the result in bInternetConnection. Reachability only means a route exists, not that a
	/// request will succeed.
	/// </summary>
	public static bool CheckInternetConnection()
	{
		bInternetConnection = false;
		
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			bInternetConnection = true;
		}
		
		if (Application.internetReachability ==  NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			bInternetConnection = true;
		}
		
		return bInternetConnection;
	}
}
