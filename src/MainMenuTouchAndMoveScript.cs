/*
 * Runs a sideways-scrolling level-select menu. It finds thirty-one level buttons and their
 * padlocks by scene name, unlocks a button when PlayerPrefs holds a key named after the level
 * before it, and moves every button by one shared scroll offset. Start ends by showing a loading
 * overlay. FixedUpdate keeps that overlay up for a couple of seconds, then eases the camera in and
 * fades in the score, music text and sound buttons. Update turns touches into presses, drags,
 * inertia and edge bounce, and opens a level or the buy, unlock or exit action only on a release
 * that did not drag; it also picks an ad network when GlobalScript asks for a main-menu
 * interstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

public class MainMenuTouchAndMoveScript : MonoBehaviour {

	/// <summary>
	/// Level buttons are looked up by scene name in Start. From 002 on, each has a padlock whose
	/// enabled renderer is the only lock state the touch code reads; Level_001 has no padlock, and
	/// its release handler opens it without a lock check.
	/// </summary>
	private GameObject	iLevel_001;
	private GameObject	iLevel_002;
	private GameObject	iLevel_002_padlock;
	private GameObject	iLevel_003;
	private GameObject	iLevel_003_padlock;
	private GameObject	iLevel_004;
	private GameObject	iLevel_004_padlock;
	private GameObject	iLevel_005;
	private GameObject	iLevel_005_padlock;
	private GameObject	iLevel_006;
	private GameObject	iLevel_006_padlock;
	private GameObject	iLevel_007;
	private GameObject	iLevel_007_padlock;
	private GameObject	iLevel_008;
	private GameObject	iLevel_008_padlock;
	private GameObject	iLevel_009;
	private GameObject	iLevel_009_padlock;
	private GameObject	iLevel_010;
	private GameObject	iLevel_010_padlock;
	private GameObject	iLevel_011;
	private GameObject	iLevel_011_padlock;
	private GameObject	iLevel_012;
	private GameObject	iLevel_012_padlock;
	private GameObject	iLevel_013;
	private GameObject	iLevel_013_padlock;
	private GameObject	iLevel_014;
	private GameObject	iLevel_014_padlock;
	private GameObject	iLevel_015;
	private GameObject	iLevel_015_padlock;
	private GameObject	iLevel_016;
	private GameObject	iLevel_016_padlock;
	private GameObject	iLevel_017;
	private GameObject	iLevel_017_padlock;
	private GameObject	iLevel_018;
	private GameObject	iLevel_018_padlock;
	private GameObject	iLevel_019;
	private GameObject	iLevel_019_padlock;
	private GameObject	iLevel_020;
	private GameObject	iLevel_020_padlock;
	private GameObject	iLevel_021;
	private GameObject	iLevel_021_padlock;
	private GameObject	iLevel_022;
	private GameObject	iLevel_022_padlock;
	private GameObject	iLevel_023;
	private GameObject	iLevel_023_padlock;
	private GameObject	iLevel_024;
	private GameObject	iLevel_024_padlock;
	private GameObject	iLevel_025;
	private GameObject	iLevel_025_padlock;
	private GameObject	iLevel_026;
	private GameObject	iLevel_026_padlock;
	private GameObject	iLevel_027;
	private GameObject	iLevel_027_padlock;
	private GameObject	iLevel_028;
	private GameObject	iLevel_028_padlock;
	private GameObject	iLevel_029;
	private GameObject	iLevel_029_padlock;
	private GameObject	iLevel_030;
	private GameObject	iLevel_030_padlock;
	private GameObject	iLevel_031;
	private GameObject	iLevel_031_padlock;

	private GameObject	iNewVersion;
	
	private GameObject	iBuyButton;
	private GameObject	iBuyButton_shadow;
	private GameObject	iUnlockButton;
	private GameObject	iUnlockButton_shadow;
	private GameObject	iExitButton;
	private GameObject	iExitButton_shadow;

	/// <summary>
	/// Every scrolling object, in level order; each scroll step adds the same x delta to all of
	/// them, and the foreach loops touch every slot, so Start must fill the whole array.
	/// </summary>
	public GameObject[]	iMoveableGameObjets;
	
	/// <summary>
	/// Start fills exactly 31 slots (Level_001 plus thirty SetupGameObject calls), so this length
	/// has to equal that count.
	/// </summary>
	private int			iNumOfMoveables = GlobalScript.iMaxGameLevels;
	private int			i;
	private int			iNextMoveable;

	/// <summary>
	/// bCanMove is set only when a touch begins on a level button, so a drag that starts anywhere
	/// else does not scroll the list.
	/// </summary>
	private bool		bCanMove;
	/// <summary>
	/// bMoved marks a touch that has travelled past the drag threshold; it suppresses the tap
	/// action on release.
	/// </summary>
	private bool		bMoved;
	/// <summary>
	/// While bTouching is false, Update resets button sizes each frame and runs the bounce and
	/// inertia steps.
	/// </summary>
	private bool		bTouching;

	private Vector3		vPos = new Vector3(0, 0, 0);
	/// <summary>
	/// Last touch position in pixels; each Moved event scrolls by the gap from this point, then
	/// overwrites it.
	/// </summary>
	private Vector3		vPrevPos = new Vector3(0, 0, 0);
	private Vector3		vButtonOriginalSize = new Vector3(2.0f, 2.0f, 1);
	/// <summary>
	/// A pressed button shrinks from 2.0 to 1.9 on x and y, and a locked padlock grows from 0.15 x
	/// 0.12 to 0.20 x 0.16 while pressed.
	/// </summary>
	private Vector3		vButtonPressedSize = new Vector3(1.9f, 1.9f, 1);
	private Vector3		vShadowPressedSize = new Vector3(1.8f, 1.8f, 1);
	private Vector3		vPadlockOriginalSize = new Vector3(0.15f, 0.12f, 1);
	private Vector3		vPadlockBigSize = new Vector3(0.20f, 0.16f, 1);
	/// <summary>
	/// Screen x where the current touch began; the drag threshold is measured from it, not from the
	/// last move.
	/// </summary>
	private float		PositionX;
	private float		scrollPositionX;
	/// <summary>
	/// Left scroll limit, five units per level less ten: with 31 levels it is (155 - 10) * -1 =
	/// -145, and the right limit is 0.
	/// </summary>
	private float		fScrollMinX = (GlobalScript.iMaxGameLevels * 5 - 10f) * -1f;
	private float		fScreenDividerX = 40f;

	private Ray			iRay;
	private RaycastHit	iRaycastHit;

	/// <summary>
	/// Total x offset applied to the buttons since their scene positions; every move adds the same
	/// delta here and to each button, so the bounce checks can read it in place of the button
	/// positions.
	/// </summary>
	private float		fScrollX;
	/// <summary>
	/// Fling speed in screen pixels per frame, taken from the touch delta; inertia turns it into
	/// world units by dividing by 40.
	/// </summary>
	private float		fSpeedX;
	private float		fLerp;
	/// <summary>
	/// Music volumes: silent while an ad or the unlock return is in progress, loud after any touch
	/// or sound effect.
	/// </summary>
	private float		silent = 0.05f;
	private float		loud = 0.35f;
	/// <summary>
	/// Camera z offset that starts at 8 and decays; touches are ignored until it drops below 4.
	/// </summary>
	private float		fZNow = 8f;
	/// <summary>
	/// Start of the current timed wait: the overlay wait first, then the 0.9-second delay before
	/// the texts fade in.
	/// </summary>
	private float		startTime;
	
	private GameObject	iLoading_grass;
	private GameObject	iLoading_background;
	private GameObject	iAdMobPlugin_AdPlace;

	// SOUND PARAMETERS
	public AudioClip[] 	clickSounds = null;
	public AudioClip[] 	failbuzzSounds = null;
	
	
	// STUFF - MUSIC, INCREASING SCORE
	private GameObject	Music;
	private GameObject	iButtonSoundON;
	private GameObject	iButtonSoundOFF;
	
	
	private float		cX, cY, cZ;
	/// <summary>
	/// fXNow starts at 0 and is only ever multiplied, so the camera moves on z alone.
	/// </summary>
	private float		fXNow = 0f;
	private float		fWaitTime = 0.9f;

	private GameObject	iMainScore;
	private GameObject	iUpgradeVehiclesText;
	private GameObject	iMusicText;
	private Color		cColor;

	/// <summary>
	/// bCanWrite gates the fade-ins; bLoadingText switches FixedUpdate between the overlay wait and
	/// the intro, and stops scrolling in Update.
	/// </summary>
	private bool		bCanWrite = false;
	private bool		bLoadingText = false;

	
	void FixedUpdate() {

	 // Start leaves bLoadingText true, so the camera ease and fade-ins below begin only after the
	 // overlay wait in the else branch ends.
	 if (!bLoadingText) {
	 	
		// camera smoothing
		fXNow *= 0.968f;
		fZNow *= 0.968f;
		Camera.main.transform.position = new Vector3(cX + fXNow, cY, cZ + fZNow);

		// startTime was reset when the overlay went away, so the score appears 0.9 seconds after
		// that; the upgrade text is switched off at the same moment.
		if (Time.time - startTime > 0.9f && bCanWrite == false) {
			bCanWrite = true;
			iMainScore.GetComponent<GUIText>().enabled = true;
			iUpgradeVehiclesText.GetComponent<GUIText>().enabled = false;
		}

		// Score text show-up
		if (bCanWrite == true && iMainScore.GetComponent<GUIText>().color.a < 1.0f) {
			cColor = iMainScore.GetComponent<GUIText>().color;
			cColor.a += 0.01f;
			if (cColor.a > 0.5f) {
				cColor.a += 0.01f;
			}
			iMainScore.GetComponent<GUIText>().color = cColor;
		}
		
		// Buttons show-up
		if (bCanWrite == true && iButtonSoundON.GetComponent<GUITexture>().color.a < 1.0f) {
			cColor = iButtonSoundON.GetComponent<GUITexture>().color;
			cColor.a += 0.01f;
			if (cColor.a > 0.5f) {
				cColor.a += 0.01f;
			}
			iButtonSoundON.GetComponent<GUITexture>().color = cColor;
		}
		
		if (bCanWrite == true && iButtonSoundOFF.GetComponent<GUITexture>().color.a < 1.0f) {
			cColor = iButtonSoundOFF.GetComponent<GUITexture>().color;
			cColor.a += 0.01f;
			if (cColor.a > 0.5f) {
				cColor.a += 0.01f;
			}
			iButtonSoundOFF.GetComponent<GUITexture>().color = cColor;
		}
		
		if (bCanWrite == true && iMusicText.GetComponent<GUIText>().color.a < 1.0f) {
			cColor = iMusicText.GetComponent<GUIText>().color;
			cColor.a += 0.01f;
			if (cColor.a > 0.5f) {
				cColor.a += 0.01f;
			}
			iMusicText.GetComponent<GUIText>().color = cColor;
		}

	 } else {

		// While an AdMob interstitial is up, the wait keeps restarting, so the overlay stays until
		// OnApplicationPause clears the flag on return.
		if (GlobalScript.bAdMobInterstitialAdVisible == true) {
			startTime = Time.time;
		}

		// Returning from the unlock scene holds the overlay for 2.3 seconds instead of 2.1.
		fWaitTime = (GlobalScript.bUnlockScript == true ? 2.3f : 2.1f);

		if (Time.time - startTime > fWaitTime) {
			startTime = Time.time;
			// The unlock flag is cleared here, after Awake has already used it to start the music
			// silent.
			GlobalScript.bUnlockScript = false;
			GUI_Loading_Text_OFF();
		}
	 }
	}

	// A full-screen ad pauses the game; when the game comes back the ad has closed.
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus == false) {
			GlobalScript.bAdMobInterstitialAdVisible = false;
		}
	}

	void Awake() {
		// Allocated before Start so that SetupGameObject can append to it.
		iMoveableGameObjets = new GameObject[iNumOfMoveables];
		bCanMove = false;
		bMoved = false;
		bTouching = false;
		fScrollX = GlobalScript.fScrollX;
		fSpeedX = 0f;

		fScreenDividerX = 40f - ((Screen.width - 1024f) / 90f);
		if (Screen.dpi > 50 && Screen.dpi < 300 && Screen.width == 1280) {
			fScreenDividerX -= 18f * (Screen.dpi / 320f);
		}

		Debug.Log("Screen.width: " + Screen.width);
		Debug.Log("Screen.height: " + Screen.height);
		Debug.Log("Screen.dpi: " + Screen.dpi);
		Debug.Log("DisplayMetricsAndroid.YDPI: " + DisplayMetricsAndroid.YDPI);

		// SOUND
		Music = GameObject.Find("Music");
		// The music starts silent after the unlock scene and loud otherwise; SetMusicVolume forces
		// zero when music is off.
		if (GlobalScript.bUnlockScript == true) {
			SetMusicVolume(silent);
		} else {
			SetMusicVolume(loud);
		}

		// Runs once per install, guarded by the "v231" marker key. It deletes level keys for 1 to
		// 500 under three spellings; for i = 5 these are "Level_005", "Level_05" and "Level_5",
		// each with and without "_checkmark". Since SetupGameObject unlocks a level from the
		// previous level's key, this relocks every level after the first until such a key is
		// written again.
		if (!PlayerPrefs.HasKey("v231")) {
			PlayerPrefs.SetInt("v231", 1);
			for (i = 1; i <= 500; i++) {
				if (PlayerPrefs.HasKey("Level_00" + i)) {
					PlayerPrefs.DeleteKey("Level_00" + i);
				}
				if (PlayerPrefs.HasKey("Level_0" + i)) {
					PlayerPrefs.DeleteKey("Level_0" + i);
				}
				if (PlayerPrefs.HasKey("Level_" + i)) {
					PlayerPrefs.DeleteKey("Level_" + i);
				}

				if (PlayerPrefs.HasKey("Level_00" + i + "_checkmark")) {
					PlayerPrefs.DeleteKey("Level_00" + i + "_checkmark");
				}
				if (PlayerPrefs.HasKey("Level_0" + i + "_checkmark")) {
					PlayerPrefs.DeleteKey("Level_0" + i + "_checkmark");
				}
				if (PlayerPrefs.HasKey("Level_" + i + "_checkmark")) {
					PlayerPrefs.DeleteKey("Level_" + i + "_checkmark");
				}

				// Zero-pads to three digits: 7 becomes "007", 42 goes "0042" to "042", and 123
				// goes "00123" to "123".
				string sLevel = i.ToString();
				sLevel = "00" + sLevel;
				sLevel = sLevel.Substring(sLevel.Length - 3);
				PlayerPrefs.SetInt("Level_" + sLevel + "_mod", 1);
			}
			
			PlayerPrefs.Save();
		}
		
		
		// A second one-time step, guarded by "v238", that sets "Level_031_new" and removes the
		// "_mod" and "_checkmark" keys for level 31 only.
		if (!PlayerPrefs.HasKey("v238")) {
			PlayerPrefs.SetInt("v238", 1);
			PlayerPrefs.SetInt("Level_031_new", 1);
			PlayerPrefs.DeleteKey("Level_031_mod");
			PlayerPrefs.DeleteKey("Level_031_checkmark");			
			PlayerPrefs.Save();
		}
		
	}

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		startTime = Time.time;

		// The drag, bounce and inertia steps in Update are per frame, so their feel depends on
		// this frame rate.
		Application.targetFrameRate = 60;

		// iNextMoveable is the next free slot in iMoveableGameObjets, and SetupGameObject advances it.
		iNextMoveable = 0;

		// Level_001 takes slot 0 and has no padlock to look up.
		iLevel_001 = GameObject.Find("Level_001");
		iMoveableGameObjets[iNextMoveable++] = iLevel_001;
		
		// Each call fills the next array slot and unlocks its level when the previous level's key
		// exists; the call order therefore sets the slot order.
		SetupGameObject(ref iLevel_002, "Level_002", ref iLevel_002_padlock, "Level_002_padlock", "Level_001");
		SetupGameObject(ref iLevel_003, "Level_003", ref iLevel_003_padlock, "Level_003_padlock", "Level_002");
		SetupGameObject(ref iLevel_004, "Level_004", ref iLevel_004_padlock, "Level_004_padlock", "Level_003");
		SetupGameObject(ref iLevel_005, "Level_005", ref iLevel_005_padlock, "Level_005_padlock", "Level_004");
		SetupGameObject(ref iLevel_006, "Level_006", ref iLevel_006_padlock, "Level_006_padlock", "Level_005");
		SetupGameObject(ref iLevel_007, "Level_007", ref iLevel_007_padlock, "Level_007_padlock", "Level_006");
		SetupGameObject(ref iLevel_008, "Level_008", ref iLevel_008_padlock, "Level_008_padlock", "Level_007");
		SetupGameObject(ref iLevel_009, "Level_009", ref iLevel_009_padlock, "Level_009_padlock", "Level_008");
		SetupGameObject(ref iLevel_010, "Level_010", ref iLevel_010_padlock, "Level_010_padlock", "Level_009");
		SetupGameObject(ref iLevel_011, "Level_011", ref iLevel_011_padlock, "Level_011_padlock", "Level_010");
		SetupGameObject(ref iLevel_012, "Level_012", ref iLevel_012_padlock, "Level_012_padlock", "Level_011");
		SetupGameObject(ref iLevel_013, "Level_013", ref iLevel_013_padlock, "Level_013_padlock", "Level_012");
		SetupGameObject(ref iLevel_014, "Level_014", ref iLevel_014_padlock, "Level_014_padlock", "Level_013");
		SetupGameObject(ref iLevel_015, "Level_015", ref iLevel_015_padlock, "Level_015_padlock", "Level_014");
		SetupGameObject(ref iLevel_016, "Level_016", ref iLevel_016_padlock, "Level_016_padlock", "Level_015");
		SetupGameObject(ref iLevel_017, "Level_017", ref iLevel_017_padlock, "Level_017_padlock", "Level_016");
		SetupGameObject(ref iLevel_018, "Level_018", ref iLevel_018_padlock, "Level_018_padlock", "Level_017");
		SetupGameObject(ref iLevel_019, "Level_019", ref iLevel_019_padlock, "Level_019_padlock", "Level_018");
		SetupGameObject(ref iLevel_020, "Level_020", ref iLevel_020_padlock, "Level_020_padlock", "Level_019");
		SetupGameObject(ref iLevel_021, "Level_021", ref iLevel_021_padlock, "Level_021_padlock", "Level_020");
		SetupGameObject(ref iLevel_022, "Level_022", ref iLevel_022_padlock, "Level_022_padlock", "Level_021");
		SetupGameObject(ref iLevel_023, "Level_023", ref iLevel_023_padlock, "Level_023_padlock", "Level_022");
		SetupGameObject(ref iLevel_024, "Level_024", ref iLevel_024_padlock, "Level_024_padlock", "Level_023");
		SetupGameObject(ref iLevel_025, "Level_025", ref iLevel_025_padlock, "Level_025_padlock", "Level_024");
		SetupGameObject(ref iLevel_026, "Level_026", ref iLevel_026_padlock, "Level_026_padlock", "Level_025");
		SetupGameObject(ref iLevel_027, "Level_027", ref iLevel_027_padlock, "Level_027_padlock", "Level_026");
		SetupGameObject(ref iLevel_028, "Level_028", ref iLevel_028_padlock, "Level_028_padlock", "Level_027");
		SetupGameObject(ref iLevel_029, "Level_029", ref iLevel_029_padlock, "Level_029_padlock", "Level_028");
		SetupGameObject(ref iLevel_030, "Level_030", ref iLevel_030_padlock, "Level_030_padlock", "Level_029");
		SetupGameObject(ref iLevel_031, "Level_031", ref iLevel_031_padlock, "Level_031_padlock", "Level_030");
		

		// Restores the list position saved when a level was opened from this menu.
		if (PlayerPrefs.HasKey("Menu_fScrollX")) {
			GlobalScript.fScrollX = PlayerPrefs.GetFloat("Menu_fScrollX");
			// A small leftward drift once scrolling starts: inertia moves -5/40 = -0.125 units on
			// the first frame and decays by 0.9, about -1.25 units in all.
			fSpeedX = -5f;
		}
		
		fScrollX = GlobalScript.fScrollX;

		print("GlobalScript.fScrollX: " + GlobalScript.fScrollX);

		// Buttons sit at their scene positions until now; shifting each by the stored offset keeps
		// fScrollX equal to the offset on screen.
		foreach (GameObject iMoveable in iMoveableGameObjets) {
   			vPos = new Vector3(iMoveable.transform.localPosition.x + GlobalScript.fScrollX, iMoveable.transform.localPosition.y, iMoveable.transform.localPosition.z);
   			iMoveable.transform.localPosition = vPos;
		}


		// BUTTONS IN ORDER TO GO BUY OR UNLOCK
		iBuyButton = GameObject.Find("BuyButton");
		iBuyButton_shadow = GameObject.Find("BuyButton_shadow_red");
		iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
		
		iUnlockButton = GameObject.Find("UnlockButton");
		iUnlockButton_shadow = GameObject.Find("UnlockButton_shadow_red");
		iUnlockButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;

		iExitButton = GameObject.Find("ExitButton");
		iExitButton_shadow = GameObject.Find("ExitButton_shadow_red");
		iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
		
		
		// LOADING SPRITES
		iLoading_grass = GameObject.Find("xLoading_grass");
		iLoading_grass.gameObject.GetComponent<Renderer>().enabled = false;
		iLoading_background = GameObject.Find("xLoading_background");
		iLoading_background.gameObject.GetComponent<Renderer>().enabled = false;
		
		
		// ANDROID AD FOR ADMOB
		iAdMobPlugin_AdPlace = GameObject.Find("AdMobPlugin_AdPlace");
		// The placeholder texture shows only when GlobalScript reports no connection.
		if (GlobalScript.CheckInternetConnection() == true) {
			iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = false;
		}
		
		// If we have INTERNET then this one is not needed
		if (GlobalScript.CheckInternetConnection() == false) {
			iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = true;
		}


		// NEW VERSION AVAILABLE
		iNewVersion = GameObject.Find("NewVersion");
		iNewVersion.gameObject.GetComponent<Renderer>().enabled = false;
		if (GlobalScript.bNewVersionAvailable == true) {
			iNewVersion.gameObject.GetComponent<Renderer>().enabled = true;
		}


		// MVE BUTTONS
		iButtonSoundON = GameObject.Find("ButtonSoundON");
		iButtonSoundON.GetComponent<GUITexture>().enabled = false;
		GlobalScript.SetScreenRatio(iButtonSoundON);
		cColor = iButtonSoundON.GetComponent<GUITexture>().color;
		cColor.a = 0f;
		iButtonSoundON.GetComponent<GUITexture>().color = cColor;

		iButtonSoundOFF = GameObject.Find("ButtonSoundOFF");
		iButtonSoundOFF.GetComponent<GUITexture>().enabled = false;
		GlobalScript.SetScreenRatio(iButtonSoundOFF);
		cColor = iButtonSoundOFF.GetComponent<GUITexture>().color;
		cColor.a = 0f;
		iButtonSoundOFF.GetComponent<GUITexture>().color = cColor;


		iMusicText = GameObject.Find("MusicText");
		iMusicText.GetComponent<GUIText>().enabled = false;
		cColor = iMusicText.GetComponent<GUIText>().color;
		cColor.a = 0f;
		iMusicText.GetComponent<GUIText>().color = cColor;

		iMainScore = GameObject.Find("MainScore");
		iMainScore.GetComponent<GUIText>().enabled = false;
		cColor = iMainScore.GetComponent<GUIText>().color;
		cColor.a = 0f;
		iMainScore.GetComponent<GUIText>().color = cColor;

		iUpgradeVehiclesText = GameObject.Find("UpgradeVehiclesText");
		iUpgradeVehiclesText.GetComponent<GUIText>().enabled = false;
		cColor = iUpgradeVehiclesText.GetComponent<GUIText>().color;
		cColor.a = 0f;
		iUpgradeVehiclesText.GetComponent<GUIText>().color = cColor;

		if (GlobalScript.bMusicON == true) {
			iButtonSoundON.GetComponent<GUITexture>().enabled = true;
			iMusicText.GetComponent<GUIText>().enabled = true;
		}
		
		if (GlobalScript.bMusicON == false) {
			iButtonSoundOFF.GetComponent<GUITexture>().enabled = true;
			iMusicText.GetComponent<GUIText>().enabled = true;
		}

		// Base camera position from the scene; FixedUpdate places the camera at this point plus
		// the decaying offsets.
		cX = Camera.main.transform.position.x;
		cY = Camera.main.transform.position.y;
		cZ = Camera.main.transform.position.z;

		// The menu opens behind the loading overlay, which FixedUpdate removes after its wait.
		GUI_Loading_Text();
	}
	
	void Update() {

		for(i = 0; i < Input.touchCount; i++) {
			
			// The bCBI_isShowing thing is to avoid accepting touches from a connecting advertisement
			if (GlobalScript.bCBIisShowing == false) {

			
			// Touch handling waits until the camera ease has brought fZNow below 4, and fZNow
			// decays only after the overlay is hidden.
			if (Input.GetTouch(i).phase == TouchPhase.Began && fZNow < 4f) {
				
				// A new touch stops any running fling.
				fSpeedX = 0f;

				// Only the ON texture's rect is hit-tested; after the flip, the texture that
				// matches the new state is the one left enabled.
				if (iButtonSoundON.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) {

					GlobalScript.bMusicON = !GlobalScript.bMusicON;
					iButtonSoundON.GetComponent<GUITexture>().enabled = false;
					iButtonSoundOFF.GetComponent<GUITexture>().enabled = false;

					if (GlobalScript.bMusicON == true) {
						iButtonSoundON.GetComponent<GUITexture>().enabled = true;
					}
	
					if (GlobalScript.bMusicON == false) {
						iButtonSoundOFF.GetComponent<GUITexture>().enabled = true;
					}
				}

				// Any touch brings the music back from the lowered ad volume.
				SetMusicVolume(loud);

				bTouching = true;
				PositionX = Input.GetTouch(i).position.x;

				iRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				iRaycastHit = new RaycastHit();
				vPrevPos = new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 10);
				
				// The raycast finds which 3D button is under the finger; pressing a level sets
				// bCanMove, and each TouchTest call compares against a single level.
				if (Physics.Raycast (iRay, out iRaycastHit)) {
						
						GameObject iTouchedObject = iRaycastHit.transform.gameObject;

						if (iTouchedObject == iLevel_001) {
							iLevel_001.transform.localScale = vButtonPressedSize;
							bCanMove = true;
						}

						TouchTest(ref iTouchedObject, ref iLevel_002, ref iLevel_002_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_003, ref iLevel_003_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_004, ref iLevel_004_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_005, ref iLevel_005_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_006, ref iLevel_006_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_007, ref iLevel_007_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_008, ref iLevel_008_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_009, ref iLevel_009_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_010, ref iLevel_010_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_011, ref iLevel_011_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_012, ref iLevel_012_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_013, ref iLevel_013_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_014, ref iLevel_014_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_015, ref iLevel_015_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_016, ref iLevel_016_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_017, ref iLevel_017_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_018, ref iLevel_018_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_019, ref iLevel_019_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_020, ref iLevel_020_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_021, ref iLevel_021_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_022, ref iLevel_022_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_023, ref iLevel_023_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_024, ref iLevel_024_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_025, ref iLevel_025_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_026, ref iLevel_026_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_027, ref iLevel_027_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_028, ref iLevel_028_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_029, ref iLevel_029_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_030, ref iLevel_030_padlock);
						TouchTest(ref iTouchedObject, ref iLevel_031, ref iLevel_031_padlock);

						// Buy, unlock and exit only show a shadow on press; their actions run on
						// release.
						if (iTouchedObject == iBuyButton) {
							iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = true;
						}

						if (iTouchedObject == iUnlockButton) {
							iUnlockButton_shadow.gameObject.GetComponent<Renderer>().enabled = true;
						}

						if (iTouchedObject == iExitButton) {
							iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = true;
						}
					}
				
			}
			
			if (Input.GetTouch(i).phase == TouchPhase.Moved && fZNow < 4f) {
				
				SetMusicVolume(loud);
				
				// Scrolling follows the finger only when the touch began on a level button.
				if (bCanMove == true) {
					// new: same speed no matter what display we use
					Vector2 tempPos = Input.touches[i].position;
					Vector3 vTouchPos = new Vector3(tempPos.x, tempPos.y, 10);
					scrollPositionX = vTouchPos.x - vPrevPos.x;
					// The pixel delta is scaled by screen width: on a 1920-wide screen a 200-pixel
					// drag gives 200 / 100 = 2 units, and on a 960-wide screen a 100-pixel drag
					// also gives 2 units.
					scrollPositionX = scrollPositionX / (100f * (Screen.width / 1920f));
					vPrevPos = new Vector3(vTouchPos.x, vTouchPos.y, vTouchPos.z);
					
					fScrollX += scrollPositionX;
					
					// GlobalScript.fScrollX is the value saved when a level opens, and it is
					// written here, during drags.
					GlobalScript.fScrollX = fScrollX;

					// Distance is measured from the touch start, 25 pixels on screens under 1200
					// wide and 50 otherwise; past it the release will not tap, and the last
					// frame's delta becomes the fling speed.
					if (Mathf.Abs(Input.GetTouch(i).position.x - PositionX) > (Screen.width < 1200 ? 25f : 50f)) {
						bMoved = true;
						fSpeedX = Input.GetTouch(i).deltaPosition.x;
					}
					
					foreach (GameObject iMoveable in iMoveableGameObjets) {
				   		vPos = new Vector3(iMoveable.transform.localPosition.x + scrollPositionX, iMoveable.transform.localPosition.y, iMoveable.transform.localPosition.z);
				   		iMoveable.transform.localPosition = vPos;
					}

				} else {
					// A touch that began off the level buttons still counts as moved, so it opens
					// nothing on release.
					if (Mathf.Abs(Input.GetTouch(i).position.x - PositionX) > (Screen.width < 1200 ? 25f : 50f)) {
						bMoved = true;
					}
				}
				
				bTouching = true;
			}
			
			// On release the drag ends; an unmoved touch raycasts again at the release point and
			// acts on whatever it hits there.
			if (Input.GetTouch(i).phase == TouchPhase.Ended && fZNow < 4f) {

				bTouching = false;
				bCanMove = false;
				fLerp = 0;
				SetMusicVolume(loud);

				if (bMoved == true) {
					bMoved = false;
					iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
					iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
				} else {
					
					// The tap acts on the object under the release point, which may differ from
					// the pressed one if the finger stayed within the threshold.
					iRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					iRaycastHit = new RaycastHit();
					
					if (Physics.Raycast (iRay, out iRaycastHit)) {
						
						GameObject iTouchedObject = iRaycastHit.transform.gameObject;
						
						if (iTouchedObject == iLevel_001) {
							playClickSound();
							GUI_Loading_Text();
							// The scroll offset is saved before the scene switch so Start can
							// restore it on return.
							PlayerPrefs.SetFloat("Menu_fScrollX", GlobalScript.fScrollX);
							PlayerPrefs.Save();
							
							GlobalScript.sCurrentLevel = "Level_001";
							Application.LoadLevel(GlobalScript.sCurrentLevel);
						}
						
						// Each call opens its level only if that level's padlock is hidden or all
						// levels are available, and buzzes otherwise.
						Touching(ref iTouchedObject, ref iLevel_002, "Level_002", ref iLevel_002_padlock);
						Touching(ref iTouchedObject, ref iLevel_003, "Level_003", ref iLevel_003_padlock);
						Touching(ref iTouchedObject, ref iLevel_004, "Level_004", ref iLevel_004_padlock);
						Touching(ref iTouchedObject, ref iLevel_005, "Level_005", ref iLevel_005_padlock);
						Touching(ref iTouchedObject, ref iLevel_006, "Level_006", ref iLevel_006_padlock);
						Touching(ref iTouchedObject, ref iLevel_007, "Level_007", ref iLevel_007_padlock);
						Touching(ref iTouchedObject, ref iLevel_008, "Level_008", ref iLevel_008_padlock);
						Touching(ref iTouchedObject, ref iLevel_009, "Level_009", ref iLevel_009_padlock);
						Touching(ref iTouchedObject, ref iLevel_010, "Level_010", ref iLevel_010_padlock);
						Touching(ref iTouchedObject, ref iLevel_011, "Level_011", ref iLevel_011_padlock);
						Touching(ref iTouchedObject, ref iLevel_012, "Level_012", ref iLevel_012_padlock);
						Touching(ref iTouchedObject, ref iLevel_013, "Level_013", ref iLevel_013_padlock);
						Touching(ref iTouchedObject, ref iLevel_014, "Level_014", ref iLevel_014_padlock);
						Touching(ref iTouchedObject, ref iLevel_015, "Level_015", ref iLevel_015_padlock);
						Touching(ref iTouchedObject, ref iLevel_016, "Level_016", ref iLevel_016_padlock);
						Touching(ref iTouchedObject, ref iLevel_017, "Level_017", ref iLevel_017_padlock);
						Touching(ref iTouchedObject, ref iLevel_018, "Level_018", ref iLevel_018_padlock);
						Touching(ref iTouchedObject, ref iLevel_019, "Level_019", ref iLevel_019_padlock);
						Touching(ref iTouchedObject, ref iLevel_020, "Level_020", ref iLevel_020_padlock);
						Touching(ref iTouchedObject, ref iLevel_021, "Level_021", ref iLevel_021_padlock);
						Touching(ref iTouchedObject, ref iLevel_022, "Level_022", ref iLevel_022_padlock);
						Touching(ref iTouchedObject, ref iLevel_023, "Level_023", ref iLevel_023_padlock);
						Touching(ref iTouchedObject, ref iLevel_024, "Level_024", ref iLevel_024_padlock);
						Touching(ref iTouchedObject, ref iLevel_025, "Level_025", ref iLevel_025_padlock);
						Touching(ref iTouchedObject, ref iLevel_026, "Level_026", ref iLevel_026_padlock);
						Touching(ref iTouchedObject, ref iLevel_027, "Level_027", ref iLevel_027_padlock);
						Touching(ref iTouchedObject, ref iLevel_028, "Level_028", ref iLevel_028_padlock);
						Touching(ref iTouchedObject, ref iLevel_029, "Level_029", ref iLevel_029_padlock);
						Touching(ref iTouchedObject, ref iLevel_030, "Level_030", ref iLevel_030_padlock);
						Touching(ref iTouchedObject, ref iLevel_031, "Level_031", ref iLevel_031_padlock);

						if (iTouchedObject == iBuyButton) {
							GlobalScript.sCurrentLevel = "Scene_Buy";
							Application.LoadLevel(GlobalScript.sCurrentLevel);
						}
						
						if (iTouchedObject == iUnlockButton) {
							// The flag makes the menu start silent with a 2.3-second overlay when
							// the player comes back.
							GlobalScript.bUnlockScript = true;
							GlobalScript.sCurrentLevel = "Scene_Unlock";
							Application.LoadLevel(GlobalScript.sCurrentLevel);
						}

						if (iTouchedObject == iExitButton) {
							GlobalScript.bGameExit = true;
							// bMusicON is cleared first, so SetMusicVolume(1f) sets the volume to
							// zero.
							GlobalScript.bMusicON = false;
							SetMusicVolume(1f);
							System.GC.Collect();
							Application.Quit();
						}
					}
				}
			}

			// A touch that the system cancels lets go of the buttons and the list, and opens nothing.
			if (Input.GetTouch(i).phase == TouchPhase.Canceled && fZNow < 4f) {
				bTouching = false;
				bCanMove = false;
				bMoved = false;
				iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			}

			}
		}

		
		// Every frame with no touch, buttons and padlocks return to their normal sizes, so a press
		// shows only while a finger is down.
		if (bTouching == false) {
			iLevel_001.transform.localScale = vButtonOriginalSize;
			GameObjectNotTouching(ref iLevel_002, ref iLevel_002_padlock);		
			GameObjectNotTouching(ref iLevel_003, ref iLevel_003_padlock);		
			GameObjectNotTouching(ref iLevel_004, ref iLevel_004_padlock);		
			GameObjectNotTouching(ref iLevel_005, ref iLevel_005_padlock);		
			GameObjectNotTouching(ref iLevel_006, ref iLevel_006_padlock);		
			GameObjectNotTouching(ref iLevel_007, ref iLevel_007_padlock);		
			GameObjectNotTouching(ref iLevel_008, ref iLevel_008_padlock);		
			GameObjectNotTouching(ref iLevel_009, ref iLevel_009_padlock);		
			GameObjectNotTouching(ref iLevel_010, ref iLevel_010_padlock);		
			GameObjectNotTouching(ref iLevel_011, ref iLevel_011_padlock);		
			GameObjectNotTouching(ref iLevel_012, ref iLevel_012_padlock);		
			GameObjectNotTouching(ref iLevel_013, ref iLevel_013_padlock);		
			GameObjectNotTouching(ref iLevel_014, ref iLevel_014_padlock);		
			GameObjectNotTouching(ref iLevel_015, ref iLevel_015_padlock);		
			GameObjectNotTouching(ref iLevel_016, ref iLevel_016_padlock);		
			GameObjectNotTouching(ref iLevel_017, ref iLevel_017_padlock);		
			GameObjectNotTouching(ref iLevel_018, ref iLevel_018_padlock);		
			GameObjectNotTouching(ref iLevel_019, ref iLevel_019_padlock);		
			GameObjectNotTouching(ref iLevel_020, ref iLevel_020_padlock);		
			GameObjectNotTouching(ref iLevel_021, ref iLevel_021_padlock);		
			GameObjectNotTouching(ref iLevel_022, ref iLevel_022_padlock);		
			GameObjectNotTouching(ref iLevel_023, ref iLevel_023_padlock);		
			GameObjectNotTouching(ref iLevel_024, ref iLevel_024_padlock);		
			GameObjectNotTouching(ref iLevel_025, ref iLevel_025_padlock);		
			GameObjectNotTouching(ref iLevel_026, ref iLevel_026_padlock);		
			GameObjectNotTouching(ref iLevel_027, ref iLevel_027_padlock);		
			GameObjectNotTouching(ref iLevel_028, ref iLevel_028_padlock);		
			GameObjectNotTouching(ref iLevel_029, ref iLevel_029_padlock);		
			GameObjectNotTouching(ref iLevel_030, ref iLevel_030_padlock);		
			GameObjectNotTouching(ref iLevel_031, ref iLevel_031_padlock);

			iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			iUnlockButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;

			if (bLoadingText == false) {
				// Past the right limit 0, each frame pulls back 8% of the overshoot: at 2 the step
				// is -0.16, leaving 1.84; the fling speed is damped as well.
				if (fScrollX > 0f) {
					scrollPositionX = (fScrollX * -1) * 0.08f;
					fScrollX += scrollPositionX;
					fSpeedX = fSpeedX * 0.9f;
					foreach (GameObject iMoveable in iMoveableGameObjets) {
				   		vPos = new Vector3(iMoveable.transform.localPosition.x + scrollPositionX, iMoveable.transform.localPosition.y, iMoveable.transform.localPosition.z);
				   		iMoveable.transform.localPosition = vPos;
					}
				}
			
				// Below fScrollMinX, each frame closes 8% of the gap, for example moving -150 to
				// -149.6 with a limit of -145.
				if (fScrollX < fScrollMinX) {
					scrollPositionX = ((fScrollMinX - fScrollX) * 0.08f);
					fScrollX += scrollPositionX;
					fSpeedX = fSpeedX * 0.9f;
					foreach (GameObject iMoveable in iMoveableGameObjets) {
				   		vPos = new Vector3(iMoveable.transform.localPosition.x + scrollPositionX, iMoveable.transform.localPosition.y, iMoveable.transform.localPosition.z);
				   		iMoveable.transform.localPosition = vPos;
					}
				}

				// Inertia moves fSpeedX/40 per frame and keeps 90% of the speed: a 40-pixel fling
				// moves 1, 0.9, 0.81 and so on, about 10 units in all.
				scrollPositionX = fSpeedX / 40f;
				fSpeedX = fSpeedX * 0.9f;
				fScrollX += scrollPositionX;
				foreach (GameObject iMoveable in iMoveableGameObjets) {
			   		vPos = new Vector3(iMoveable.transform.localPosition.x + scrollPositionX, iMoveable.transform.localPosition.y, iMoveable.transform.localPosition.z);
			   		iMoveable.transform.localPosition = vPos;
				}
			}
		}

		// The request flag is cleared at once, so one request shows at most one ad.
		if (GlobalScript.bShowAdMobInterstitialAtMainMenu == true) {
			
			GlobalScript.bShowAdMobInterstitialAtMainMenu = false;
			
			// Unity Ads takes every fourth count once the count is above 3, at 4, 8, 12 and so on;
			// only this branch and the AdMob one advance iAdMobAdCount.
			if (Advertisement.IsReady() == true && GlobalScript.iAdMobAdCount > 3 && GlobalScript.iAdMobAdCount % 4 == 0) {
				SetMusicVolume(silent);
				Advertisement.Show();
				GlobalScript.iAdMobAdCount++;
			} else
			if (Prime31.AdMobAndroid.isInterstitialReady() == true) {
				// This flag holds the overlay timer in FixedUpdate until the app resumes from the
				// ad.
				GlobalScript.bAdMobInterstitialAdVisible = true;
				SetMusicVolume(silent);
				Prime31.AdMobAndroid.displayInterstitial();
				GlobalScript.iAdMobAdCount++;
			} else
			if (Advertisement.IsReady() == true && GlobalScript.bWasThereTheFirstAd == true) {
				SetMusicVolume(silent);
				Advertisement.Show();
			} else
			if (ChartboostAndroid.hasCachedInterstitial("Default") == true && GlobalScript.bWasThereTheFirstAd == true) {
				SetMusicVolume(silent);
				// Input state is cleared around the Chartboost call so that touches from the ad
				// change are not read as menu touches.
				Input.ResetInputAxes();
				ChartboostAndroid.showInterstitial("Default");
				Input.ResetInputAxes();
				GlobalScript.bCBIisShowing = false;
			}
			GlobalScript.bWasThereTheFirstAd = true;
		}
	}


	// Lowering the music volume to distinct the sound effects
	void SetMusicVolume(float volume) {
 
		// Music off forces silence whatever level is asked for; a missing Music object is skipped.
		if (GlobalScript.bMusicON == false) {
			volume = 0f;
		}

		if (Music) {
			Music.GetComponent<AudioSource>().volume = volume;
		}
	}


	public void playClickSound() {
 		// Sound effects play only while music is on; Random.Range with int bounds excludes the
 		// upper bound, so the index stays inside the array.
 		if (GlobalScript.bMusicON == true) {
			if (clickSounds.Length < 1) {
				print("There is no click sound...");
			} else {
				int i = Random.Range(0, clickSounds.Length);
				AudioSource.PlayClipAtPoint(clickSounds[i], new Vector3(0, 0, 0));
			}
	 
			// Playing an effect also brings the music back to the loud level.
			SetMusicVolume(loud);
		}
	}
	
	public void playFailBuzzSound() {
 		// Works the same way as playClickSound, with the fail-buzz clips.
 		if (GlobalScript.bMusicON == true) {
			if (failbuzzSounds.Length < 1) {
				print("There is no fail buzz sound...");
			} else {
				int i = Random.Range(0, failbuzzSounds.Length);
				AudioSource.PlayClipAtPoint(failbuzzSounds[i], new Vector3(0, 0, 0));
			}
	 
			SetMusicVolume(loud);
		}
	}


	// THIS GROUP OF FUNCTIONS IS USED TO HANDLE INPUT OR TOUCH
	void SetupGameObject(ref GameObject iLevel, string sLevel, ref GameObject iLevel_padlock, string sLevel_padlock, string sPrevLevel) {
		// Appends the level to the scroll array, then hides the padlock when a PlayerPrefs key
		// named after the previous level exists; for example, Level_003 unlocks when "Level_002"
		// is present.
		iLevel = GameObject.Find(sLevel);
		iMoveableGameObjets[iNextMoveable++] = iLevel;

		iLevel_padlock = GameObject.Find(sLevel_padlock);
		if (PlayerPrefs.HasKey(sPrevLevel)) {
			iLevel_padlock.gameObject.GetComponent<Renderer>().enabled = false;
		}
	}

	/// <summary>
	/// Presses the matching level; the padlock grows only while visible, that is, only for a locked
	/// level, and any level press allows dragging.
	/// </summary>
	void TouchTest(ref GameObject touch, ref GameObject iLevel, ref GameObject iLevel_padlock) {
		if (touch == iLevel) {
			iLevel.transform.localScale = vButtonPressedSize;
			if (iLevel_padlock.gameObject.GetComponent<Renderer>().enabled == true) {
				iLevel_padlock.transform.localScale = vPadlockBigSize;
			}
			bCanMove = true;
		}
	}
	
	/// <summary>
	/// On a tap release, an unlocked level, or any level while ALL_LEVEL_AVAILABLE is set, plays
	/// the click, shows the overlay, saves the scroll offset and loads the scene; a locked one only
	/// buzzes.
	/// </summary>
	void Touching(ref GameObject touch, ref GameObject iLevel, string sCurrentLevel, ref GameObject iLevel_padlock) {
		if (touch == iLevel) {
			if (iLevel_padlock.gameObject.GetComponent<Renderer>().enabled == false || GlobalScript.ALL_LEVEL_AVAILABLE == true) {
				playClickSound();
				GUI_Loading_Text();
				PlayerPrefs.SetFloat("Menu_fScrollX", GlobalScript.fScrollX);
				PlayerPrefs.Save();
				GlobalScript.sCurrentLevel = sCurrentLevel;
				Application.LoadLevel(GlobalScript.sCurrentLevel);
			} else {
				playFailBuzzSound();
			}
		}
	}
	
	/// <summary>
	/// Puts the button and its padlock back to normal size; it runs every untouched frame, whether
	/// they were pressed or not.
	/// </summary>
	void GameObjectNotTouching(ref GameObject iLevel, ref GameObject iLevel_padlock) {
		iLevel.transform.localScale = vButtonOriginalSize;
		iLevel_padlock.transform.localScale = vPadlockOriginalSize;
	}

	/// <summary>
	/// Setting bLoadingText also stops the bounce and inertia in Update and switches FixedUpdate to
	/// the overlay wait.
	/// </summary>
	void GUI_Loading_Text() {

		iLoading_grass.gameObject.GetComponent<Renderer>().enabled = true;
		iLoading_background.gameObject.GetComponent<Renderer>().enabled = true;

		bLoadingText = true;
	}

	/// <summary>
	/// Called by FixedUpdate once the wait ends; clearing bLoadingText starts the camera ease and
	/// the fade-ins.
	/// </summary>
	void GUI_Loading_Text_OFF() {

		iLoading_grass.gameObject.GetComponent<Renderer>().enabled = false;
		iLoading_background.gameObject.GetComponent<Renderer>().enabled = false;
	
		bLoadingText = false;
	}
}
