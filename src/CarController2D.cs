using System;
using UnityEngine;
using UnityEngine.Scripting;
using Firebase.Analytics;
using Prime31;

/// <summary>
/// Car controller 2D.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class CarController2D : MonoBehaviour {

	// Variables
	// ==================================================
	// Engine audio.
	AudioSource iEngineAudio;

	// If is true, decrease engine sound volume in position to 0 (position 0 it stop the sound) at all STOP
	public bool EngineSilentStop = false;

	// If is true, with foward pressed and released, restart engine sound
	public bool ForwardEngineSoundReset = false;

	// If is true, with backmost pressed and released, restart engine sound
	public bool BackwardEngineSoundReset = false;

	// Engine audio
	public float EngineAudioPitch = 0.4f; // Engine min Pitch
	public float EngineAudioPitchMultiply = 1f; // Engine Pitch multiply (speed)
	float fEngineSoundVolume = 1f; // Default sound level

	// Velocity on wheel axis and Velocity Pitch for engine sound
	float angularVelocity = 0f;
	float angularVelocityNow = 0f;

	// Acceleration timer
	float fAccelerationTimer = 0f;

	// Max X position for finish point
	public float VehicleMaxXPos = 500f;

	// Sliding check to disable Time's fixed delta timer
	public static bool bBackWheelASliding = false;
	public static bool bBackWheelBSliding = false;

	// Button colors
	Color ButtonColor = new Color(1f, 1f, 1f, 0.189f);
	Color TapColor = new Color(1f, 1f, 1f, 0.29f);
	Color WhiteColor = new Color(1f, 1f, 1f, 0.5f);

	// GUI objects
	GameObject iButton_Forward;
	GameObject iButton_Back;
	GameObject iButton_ExitSign;
	GameObject iButton_GameOver;
	GameObject iButton_CongratulationsGUI;
	GameObject iButton_NextVehicle;
	GameObject iButton_StartGame;
	GameObject iCurrentPosition1;
	GameObject iCurrentPositionBase1;
	GameObject iCurrentPosition2;
	GameObject iCurrentPositionBase2;
	GameObject iFrontLight;
	GameObject iBackLight;
	GameObject iScore;
	GameObject iScoreShadow;

	// Control
	float vertical = 0f;
	float horizontal = 0f;
	float space = 0f;

	// Car Skin
	public Sprite[] iSprites;

	// Loading & Exiting
	GameObject iLoadingGrass;
	GameObject iExitingGrass;
	GameObject iWindowBackground;

	// AdMob
	GameObject iAdMobPlugin_AdPlace;
	float screenRatio = 1f;

	// GUI
	GameObject iGUI;

	// Google Analytics
	public GoogleAnalyticsV4 googleAnalytics;

	// Drive types: Front Wheel Drive/Back Wheel Drive/ALL Wheel Drive
	public enum DriveTyp {FrontWheelDrive, BackWheelDrive, AllWheelDrive} // Select drive type
	public DriveTyp DriveType; // Set Drive type

	// Configure wheel damper distance
	public float DamperSize = 0.1f; // Set damper size (suspension)
	public float DamperStiffness = 6f; // Set damper stiffness (suspension)

	// Configure car characteristic, Acceleration engine force, MaxSpeed, BrakingForce
	public bool Enabled = true; // Disable or enabled controller

	// Engine
	public float Acceleration = 100f; // Acceleratif force

	// Max speed
	public float MaxSpeed = 30f; // Determine max speed

	// Braking force
	public float BrakingForce = 20f; // Only front wheel brake apply, to yu need reduce acceleration (emergency braking)

	// Auto brake?
	public bool AutoBrake = false; // If if it's true, and front wheels detect car drive in apposite direction, apply BrakingForce to back

	// Backward Accelaration Factor (100% accelaration backward)
	public float BackwardAccelerationFactor = 0.75f; // Accelaration factor backward

	// Backward MaxSpeed Factor (50% backward)
	public float BackwardMaxSpeedFactor = 0.5f; // Max Speed factor backward

	// Velocity speed limit
	public float VelocityLimit = 100f; // Brakin velocity limit (collision to bomb-block lead to vey hight Velocity and Mass, to minimize it, set factor)

	// Angular velocity control
	public bool AngularVelocityControl = false; // Control car falling over
	public AngularControlData AngularControlSettings;

	// Sprite swivel objects/RigidBody2D
	public Transform FrontWheelAObj;
	public Transform BackWheelAObj;
	public Transform BackWheelBObj;

	// Wheels are using bad angular control: Const Force: Relative torque
	[System.NonSerialized]
	public Wheel FrontWheelA = new Wheel();
	[System.NonSerialized]
	public Wheel BackWheelA = new Wheel();
	[System.NonSerialized]
	public Wheel BackWheelB = new Wheel();
	float ABWhells = 1f;
	//=============

	[System.NonSerialized]
	public float CurrentEngineAcceleration;
	[System.NonSerialized]
	public bool IsGrounded = false;
	
	// Max angle to drive, after this angle, count death timer and game over
	float _deathTimer;

	// Timer
	static float startTime;

	// Can exit
	bool bCanExit;

	// Colors
	Color ForwardColor;
	Color BackColor;
	Color ExitSignColor;
	Color Position2Color;
	Color PositionBase2Color;
	Color ScoreColor;
	Color ScoreShadowColor;
	Color cColor;

	// Last angular velocity
	float _lastAngularVelocity;

	// ==================================================
	// Variables: End

	// Functions
	// ==================================================
	void Awake () {
		// The wheels have to be configured before anything else, because Start re-parents the
		// wheel pivots that ConfigureWheels reads from each wheel's transform.parent.
		ConfigureWheels();

		// Screen ratio
		screenRatio = ((float)Screen.width / Screen.height) / 1.6f;
		// Worked example: a 1920x1080 screen gives 1.778 / 1.6 = 1.111, so the ratio becomes 1 -
		// 0.111 * 0.10 = 0.989. A 4:3 screen gives 0.833, so it becomes 1 + 0.167 * 0.20 = 1.033.
		// Only the X scale of the GUI elements passed to SetScreenRatio is changed by this.
		if(screenRatio > 1){
			screenRatio = 1 - ((screenRatio - 1) * 0.10f);
		}else if(screenRatio < 1){
			screenRatio = 1 + ((1 - screenRatio) * 0.20f);
		}

		// Get buttons	
		iButton_Forward = GameObject.Find("xForward");
		// These elements start disabled and fully transparent. FixedUpdate enables them once about
		// 0.9 s has passed since Start, then fades their alpha up a little each physics step.
		iButton_Forward.GetComponent<GUITexture>().enabled = false;
		cColor = iButton_Forward.GetComponent<GUITexture>().color;
		cColor.a = 0;
		iButton_Forward.GetComponent<GUITexture>().color = cColor;

		iButton_Back = GameObject.Find("xBack");
		iButton_Back.GetComponent<GUITexture>().enabled = false;
		cColor = iButton_Back.GetComponent<GUITexture>().color;
		cColor.a = 0;
		iButton_Back.GetComponent<GUITexture>().color = cColor;

		iButton_ExitSign = GameObject.Find("xExitSign");
		iButton_ExitSign.GetComponent<GUITexture>().enabled = false;
		cColor = iButton_ExitSign.GetComponent<GUITexture>().color;
		cColor.a = 0;
		iButton_ExitSign.GetComponent<GUITexture>().color = cColor;
		SetScreenRatio(iButton_ExitSign);

		iButton_GameOver = GameObject.Find("xGameOver");
		iButton_GameOver.GetComponent<GUITexture>().enabled = false;
		SetScreenRatio(iButton_GameOver);

		iButton_CongratulationsGUI = GameObject.Find("xCongratulationsGUI");
		iButton_CongratulationsGUI.GetComponent<GUITexture>().enabled = false;
		SetScreenRatio(iButton_CongratulationsGUI);

		iButton_NextVehicle = GameObject.Find("xNextVehicle");
		iButton_NextVehicle.GetComponent<GUITexture>().enabled = false;
		SetScreenRatio(iButton_NextVehicle);

		iButton_StartGame = GameObject.Find("xStartGame");
		iButton_StartGame.GetComponent<GUITexture>().enabled = false;
		SetScreenRatio(iButton_StartGame);

		iCurrentPosition1 = GameObject.Find("xCurrentPosition1");
		iCurrentPosition1.GetComponent<GUITexture>().enabled = false;

		iCurrentPositionBase1 = GameObject.Find("xCurrentPositionBase1");
		iCurrentPositionBase1.GetComponent<GUITexture>().enabled = false;

		iCurrentPosition2 = GameObject.Find("xCurrentPosition2");
		iCurrentPosition2.GetComponent<GUITexture>().enabled = false;
		cColor = iCurrentPosition2.GetComponent<GUITexture>().color;
		cColor.a = 0;
		iCurrentPosition2.GetComponent<GUITexture>().color = cColor;

		iCurrentPositionBase2 = GameObject.Find("xCurrentPositionBase2");
		iCurrentPositionBase2.GetComponent<GUITexture>().enabled = false;
		cColor = iCurrentPositionBase2.GetComponent<GUITexture>().color;
		cColor.a = 0;
		iCurrentPositionBase2.GetComponent<GUITexture>().color = cColor;

		// Get lights
		iFrontLight = GameObject.Find("FrontLight");
		iBackLight = GameObject.Find("BackLight");

		// Score
		iScore = GameObject.Find("Score");
		iScore.GetComponent<GUIText>().enabled = false;
		cColor = iScore.GetComponent<GUIText>().color;
		cColor.a = 0;
		iScore.GetComponent<GUIText>().color = cColor;
		iScoreShadow = GameObject.Find("ScoreShadow");
		iScoreShadow.GetComponent<GUIText>().enabled = false;
		cColor = iScoreShadow.GetComponent<GUIText>().color;
		cColor.a = 0;
		iScoreShadow.GetComponent<GUIText>().color = cColor;

		// Exiting objects
		iLoadingGrass = GameObject.Find ("xLoadingGrass");
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = false;
		iExitingGrass = GameObject.Find ("xExitingGrass");
		iExitingGrass.gameObject.GetComponent<Renderer>().enabled = false;
		iWindowBackground = GameObject.Find ("xWindowBackground");
		iWindowBackground.gameObject.GetComponent<Renderer>().enabled = false;

		// AdMob
		iAdMobPlugin_AdPlace = GameObject.Find ("AdMobPlugin_AdPlace");
		iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = false;

		// GUI
		iGUI = GameObject.Find("GUI");
		iGUI.gameObject.SetActive(true);

		// Start / Exit / Pause / Complete
		GlobalScript.bGameStarted = false;
		GlobalScript.bGamePaused = false;
		GlobalScript.bGameOver = false;
		GlobalScript.bGameComplete = false;
		GlobalScript.bShowTable = false;
		GlobalScript.bCarCrashed = false;
		GlobalScript.bGameExit = false;

		// Camera complete move
		GlobalScript.fCameraMover = 0f;

		// Car Sprite
		GlobalScript.iCurrentCarSprite = 1;
		GlobalScript.bChangeCarSkin = false;

		// Default Sprite
		if(iSprites.Length >= GlobalScript.iCurrentCarSprite){
			// The sprite index is 1-based, so the array needs at least that many entries. With an
			// empty iSprites array the default sprite is simply not set.
			GetComponent<SpriteRenderer>().sprite = iSprites[GlobalScript.iCurrentCarSprite-1]; // Set default car sprite
		}

		// Set Max speed and Started
		GlobalScript.MaxSpeed = MaxSpeed;

		// Start / Exit / Complete
		GlobalScript.bGameStarted = true;
	}



	void ConfigureWheels() {

		// Set wheel objects
		FrontWheelA.WheelObj = FrontWheelAObj.gameObject;
		BackWheelA.WheelObj = BackWheelAObj.gameObject;

		// The default masses are stored here so that FixedUpdate can put them back whenever the
		// brake input is released.
		FrontWheelA.DefaultMass = FrontWheelAObj.GetComponent<Rigidbody2D>().mass;
		BackWheelA.DefaultMass = BackWheelAObj.GetComponent<Rigidbody2D>().mass;

		// Set parent objects
		FrontWheelA.WheelPivot = FrontWheelA.WheelObj.transform.parent;
		BackWheelA.WheelPivot = BackWheelA.WheelObj.transform.parent;

		// Set declarations
		FrontWheelAObj.GetComponent<Wheel2D>().WheelType = Wheel2D.WheelTyp.FrontWheelA;
		FrontWheelAObj.GetComponent<Wheel2D>().CarController = gameObject;

		BackWheelAObj.GetComponent<Wheel2D>().WheelType = Wheel2D.WheelTyp.BackWheelA;
		BackWheelAObj.GetComponent<Wheel2D>().CarController = gameObject;

		// Set joints
		SetJoints(FrontWheelAObj.transform, FrontWheelA.WheelPivot);
		SetJoints(BackWheelAObj.transform, BackWheelA.WheelPivot);

		// ALL WheelDrive configuration
		if (BackWheelBObj) {
			BackWheelB.WheelObj = BackWheelBObj.gameObject;
			BackWheelB.DefaultMass = BackWheelBObj.GetComponent<Rigidbody2D> ().mass;
			BackWheelB.WheelPivot = BackWheelB.WheelObj.transform.parent;
			BackWheelBObj.GetComponent<Wheel2D> ().WheelType = Wheel2D.WheelTyp.BackWheelB;
			BackWheelBObj.GetComponent<Wheel2D> ().CarController = gameObject;
			SetJoints (BackWheelBObj.transform, BackWheelB.WheelPivot);
		}
	}

	void SetJoints(Transform wheel, Transform wheelPivot) {

		// Wheel
		wheel.GetComponent<HingeJoint2D>().connectedBody = wheelPivot.GetComponent<Rigidbody2D>();

		// Pivot
		wheelPivot.GetComponent<SliderJoint2D>().connectedBody = gameObject.GetComponent<Rigidbody2D>();
		wheelPivot.GetComponent<SpringJoint2D>().connectedBody = gameObject.GetComponent<Rigidbody2D>();

		// Slider joint
		SliderJoint2D sliderJoint = wheelPivot.GetComponent<SliderJoint2D>();
		sliderJoint.enableCollision = true;
		// The slider's connected anchor is the pivot's current local position, so the rest
		// position of the suspension is wherever the pivot sits in the scene.
		sliderJoint.connectedAnchor = new Vector2(wheelPivot.transform.localPosition.x, wheelPivot.localPosition.y);

		// Define Damper values
		float damperSize, damperStiffness;
		if(wheel.GetComponent<Wheel2D>().UseThisSettings){

			// Wheel custom settings
			damperSize = wheel.GetComponent<Wheel2D>().DamperSize;
			damperStiffness = wheel.GetComponent<Wheel2D>().DamperStiffness;
		}else{
			
			// Base settings
			damperSize = DamperSize;
			damperStiffness = DamperStiffness;
		}

		// Damper distance
		sliderJoint.useLimits = true;
		// The wheel can travel damperSize up and damperSize down from its rest point. A wheel that
		// has UseThisSettings set supplies its own value here.
		sliderJoint.limits = new JointTranslationLimits2D
		{
			min = -damperSize,
			max = damperSize
		};

		// Spring joint
		SpringJoint2D springJoint = wheelPivot.GetComponent<SpringJoint2D>();
		springJoint.enableCollision = true;
		// This offset uses the same damperSize as the slider limits above.
		springJoint.connectedAnchor = new Vector2(wheelPivot.transform.localPosition.x, wheelPivot.localPosition.y + -damperSize);
		springJoint.frequency = damperStiffness;
	}



	// Start
	void Start()
	{
		// Screen never sleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Timer
		startTime = Time.time;

		// Set my parent
		GameObject iMyParent = new GameObject(gameObject.name + "Pivot"); // Create parent for wheels and object, follow with camera
		// The body and every wheel and pivot share one new parent object. If the body were left
		// out, it would move on its own while the wheel pivots followed the parent's
		// transformation.
		gameObject.transform.parent = iMyParent.transform; // Body need have parent too, otherwise body go normally and wheel pivot go with parent transformation
		FrontWheelAObj.gameObject.transform.parent = iMyParent.transform; // Set car parent
		FrontWheelA.WheelPivot.transform.parent = iMyParent.transform;
		BackWheelAObj.gameObject.transform.parent = iMyParent.transform;
		BackWheelA.WheelPivot.transform.parent = iMyParent.transform;
		if (BackWheelBObj) {
			BackWheelBObj.gameObject.transform.parent = iMyParent.transform;
			BackWheelB.WheelPivot.transform.parent = iMyParent.transform;
		}

		// Set engine sound & default sound volume
		iEngineAudio = gameObject.GetComponent<AudioSource>(); // Set AudioSource
		fEngineSoundVolume = iEngineAudio.volume; // Get Default Sound volume

		// Hide Admob banner
		if (Application.platform == RuntimePlatform.Android) {
			AdMobAndroid.hideBanner(true);
			GlobalScript.bAdMobInterstitialAdVisible = false;
		}

		// Optimize Mono Boehm
		GarbageCollector.incrementalTimeSliceNanoseconds = 8000000; // 8ms
		System.GC.Collect(); // GC Clean at the beginig now

		// Quality Mode
		QualitySettings.SetQualityLevel(GlobalScript.iQualityMode);

		// Max FPS
		Application.targetFrameRate = 60;

		// https://firebase.google.com/docs/analytics/unity/events#using_common_events
		if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor) {
			// Analytics events are skipped in the Windows and macOS editors. The level name is
			// built as "EHR-" plus the level, then "-Q" plus the quality mode.
			FirebaseAnalytics.LogEvent (FirebaseAnalytics.EventLevelStart, FirebaseAnalytics.ParameterLevelName, "EHR-" + GlobalScript.sCurrentLevel + "-Q" + GlobalScript.iQualityMode);
		}

		// GoogleAnalytics
		googleAnalytics = (GoogleAnalyticsV4)FindObjectOfType(typeof (GoogleAnalyticsV4)); // Get google analytics
		if (googleAnalytics) {
			print ("googleAnalytics: " + googleAnalytics);
		} else {
			print ("GoogleAnalytics not found.");
		}
		// https://developers.google.com/analytics/devguides/collection/protocol/v1/devguide
		if (googleAnalytics && Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor) {
			googleAnalytics.LogScreen("EHR-" + GlobalScript.sCurrentLevel + "-Q" + GlobalScript.iQualityMode);
		}
		print("EHR-" + GlobalScript.sCurrentLevel + "-Q" + GlobalScript.iQualityMode);
	}
	
	// GUI
	void OnGUI () {

		// Is game can exit?
		if (!bCanExit) {
			return;
		}

		// Touch Screen
		if (Input.touchCount > 0) {

			// One touch
			if (Input.touchCount == 1) {
				
				// My game objects
				if (Input.GetTouch(0).phase == TouchPhase.Began) {

					// Forward
					if(iButton_Forward.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position)) {
						vertical = 1;
						iButton_Forward.GetComponent<GUITexture>().color = TapColor;

						// Reset timer
						fAccelerationTimer = 0f;
					}

					// Back
					if(iButton_Back.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position)) {
						vertical = -1;
						iButton_Back.GetComponent<GUITexture>().color = TapColor;

						// Reset timer
						fAccelerationTimer = 0f;
					}
				}
			}

			// Two touches
			if (Input.touchCount == 2) {

				// My game objects
				if (Input.GetTouch(1).phase == TouchPhase.Began) {
					
					// Forward
					if(iButton_Forward.GetComponent<GUITexture>().HitTest(Input.GetTouch(1).position)) {
						vertical = 1;
						iButton_Forward.GetComponent<GUITexture>().color = TapColor;

						// Reset timer
						fAccelerationTimer = 0f;
					}
					
					// Back
					if(iButton_Back.GetComponent<GUITexture>().HitTest(Input.GetTouch(1).position)) {
						vertical = -1;
						iButton_Back.GetComponent<GUITexture>().color = TapColor;

						// Reset timer
						fAccelerationTimer = 0f;
					}
				}
			}
		}
	}

	// Update control
	void Update(){

		// Car Control
		if(!Enabled){
			return;
		}

		// Get input
		vertical = Input.GetAxis("Vertical");
		horizontal = Input.GetAxis("Horizontal");
		// Horizontal input is always forced to zero, so steering comes only from the drive type
		// and the vertical input.
		if(horizontal != 0){ horizontal = 0; } // Not need any more horizontal control, we using Vagon (real car) Control (left/on/right): Front/BackWheel Drive/ALL Wheel Drive
		space = Input.GetAxis("Jump"); // Braking, check if space has pressed

		// Check if BestGame Created with Complete button
		if (GlobalScript.bGameExit) {
			// While bGameExit stays true, LoadLevel(1) is requested again on every frame.
			Application.LoadLevel(1);
		}

		// Touch Screen
		for (int i = 0; i < Input.touchCount; i++) {
			// Touches are ignored until the controls become available. The Began, Moved and Ended
			// phases are handled separately for each touch.
			if(!bCanExit){ break; }

			// Check is Began
			if (Input.GetTouch (i).phase == TouchPhase.Began) {

				// My game objects
				// Forward
				if(iButton_Forward.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
					vertical = 1;
					iButton_Forward.GetComponent<GUITexture>().color = TapColor;
				}
				
				// Back
				if(iButton_Back.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
					vertical = -1;
					iButton_Back.GetComponent<GUITexture>().color = TapColor;
				}

				// Exit
				if(iButton_ExitSign.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position) && bCanExit) {
					iEngineAudio.mute = true; // Stop all audio soundtracks
					iButton_ExitSign.GetComponent<GUITexture>().color = WhiteColor;
					GUI_Exiting_Text();

					// Admob
					if(!GlobalScript.bGameOver){ ShowAd(); }
				}

				// Game over can be clicked
				if (GlobalScript.bGameOver == true) {
		
					// GameComplete
					if (GlobalScript.bGameComplete == true) {
						if(iButton_CongratulationsGUI.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
							iEngineAudio.mute = true; // Stop all audio soundtracks
							iButton_ExitSign.GetComponent<GUITexture>().color = WhiteColor;
							GUI_Loading_Text();
						}
					}else{

						// Game Over
						if(iButton_GameOver.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
							iEngineAudio.mute = true; // Stop all audio soundtracks
							iButton_ExitSign.GetComponent<GUITexture>().color = WhiteColor;
							GUI_Loading_Text();
						}
					}
				}
			}

			// Check is Moving
			if (Input.GetTouch (i).phase == TouchPhase.Moved) {
				
				// My game objects
				// Forward
				if(iButton_Forward.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
					vertical = 1;
					iButton_Forward.GetComponent<GUITexture>().color = TapColor;

					// Engine sound: If hold mouse button on forward
					fAccelerationTimer += ForwardEngineSoundReset ? Time.deltaTime : 0;
				}
				
				// Back
				if(iButton_Back.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
					// This uses -= rather than = -1. If Forward already set vertical to 1 in the
					// same frame, the result is 0 and the car coasts. Any other negative value is
					// clamped to -1 further down.
					vertical -= 1; // Only vertical substraction needed, on (moving control) ForwardEngineSoundReset and BackwardEngineSoundReset need use both mouse buttons at the same time, and also it's restart engine pitch ever if you move wheel), simple select ForwardEngineSoundReset, and with brake you get restart engine pitch too
					iButton_Back.GetComponent<GUITexture>().color = TapColor;

					// Engine sound: If hold mouse button on forward
					fAccelerationTimer += BackwardEngineSoundReset ? Time.deltaTime : 0;
				}
			}

			// Check if end
			if (Input.GetTouch (i).phase == TouchPhase.Ended) {

				// My game objects
				// Forward
				if(iButton_Forward.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
					vertical = 0;
					iButton_Forward.GetComponent<GUITexture>().color = ButtonColor;
				}
				
				// Back
				if(iButton_Back.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
					vertical = 0;
					iButton_Back.GetComponent<GUITexture>().color = ButtonColor;
				}

				// Exit
				if(iButton_ExitSign.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position) && bCanExit) {
					iEngineAudio.mute = true; // Stop all audio soundtracks
					iButton_ExitSign.GetComponent<GUITexture>().color = WhiteColor;
					GUI_Exiting_Text();
				}

				// Game over can be clicked
				if (GlobalScript.bGameOver == true) {
					
					// GameComplete
					if (GlobalScript.bGameComplete == true) {
						if(iButton_CongratulationsGUI.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
							iEngineAudio.mute = true; // Stop all audio soundtracks
							iButton_ExitSign.GetComponent<GUITexture>().color = WhiteColor;
							GUI_Loading_Text();
							// The interstitial is not shown here. It is shown at the main menu
							// when bShowAdMobInterstitialAtMainMenu was set earlier.
							Application.LoadLevel(1); // Later showed ad
						}
					}else{
						
						// Game Over
						if(iButton_GameOver.GetComponent<GUITexture>().HitTest(Input.GetTouch (i).position)) {
							iEngineAudio.mute = true; // Stop all audio soundtracks
							iButton_ExitSign.GetComponent<GUITexture>().color = WhiteColor;
							GUI_Loading_Text();
							Application.LoadLevel(1); // Later showed ad
						}
					}
				}
			}
		}

		// Game over
		if (GlobalScript.bGameOver == true && GlobalScript.bGameExit == false) {

			// Game complete
			if(GlobalScript.bGameComplete == true){
				iButton_CongratulationsGUI.GetComponent<GUITexture>().enabled = true;
			}

			// Game over
			if(GlobalScript.bGameComplete == false){
				iButton_GameOver.GetComponent<GUITexture>().enabled = true;
			}
		}

		// Game not started, or car crashed
		if (!GlobalScript.bGameStarted || GlobalScript.bCarCrashed || GlobalScript.bGameOver) {
			// Input is zeroed before the acceleration is computed, so no engine force is applied
			// before the start, after a crash or after game over.
			vertical = 0; // stop vehicle until game not started
		}

		// Acceleration
		if (vertical > 0) {
			vertical = 1;
			CurrentEngineAcceleration = Acceleration * vertical;
		}

		// Deceleration
		if (vertical < 0) {
			vertical = -1;
			CurrentEngineAcceleration = (Acceleration * vertical) * BackwardAccelerationFactor;
		}

		// Set 0 if not pressed
		if(vertical == 0){
			CurrentEngineAcceleration = 0;
		}

		// Change skin
		if(GlobalScript.bChangeCarSkin){
			GlobalScript.bChangeCarSkin = false;
			GlobalScript.iCurrentCarSprite++;
			// The skin index wraps back to 1 after the last sprite. This line requires a non-empty
			// iSprites array, or the index below goes out of range.
			if(GlobalScript.iCurrentCarSprite > iSprites.Length){ GlobalScript.iCurrentCarSprite = 1; }
			GetComponent<SpriteRenderer>().sprite = iSprites[GlobalScript.iCurrentCarSprite-1]; // Set default car sprite
		}

		// Change to last skin, crashed
		if(GlobalScript.bChangeCarLastSkin){
			GlobalScript.bChangeCarLastSkin = false;
			if(iSprites.Length >= 1){
				// The last sprite in the array is treated as the crashed skin.
				GlobalScript.iCurrentCarSprite = iSprites.Length;
				GetComponent<SpriteRenderer>().sprite = iSprites[GlobalScript.iCurrentCarSprite-1]; // Set default car sprite

				// Stop car and count gameover delay
				GlobalScript.iGameOverTime = (int)Time.time;
				GlobalScript.bCarCrashed = true;
				FrontWheelA.WheelObj.GetComponent<Rigidbody2D>().fixedAngle = true;
				BackWheelA.WheelObj.GetComponent<Rigidbody2D>().fixedAngle = true;
				
				// Stop lights
				if(iFrontLight){
					iFrontLight.GetComponent<Renderer>().enabled = false;
				}
				if(iBackLight){
					iBackLight.GetComponent<Renderer>().enabled = false;
				}
			}
		}

		// Car crash delay
		if (GlobalScript.iGameOverTime > 0 && ((int)Time.time - GlobalScript.iGameOverTime) > 3) {
			GlobalScript.bGameOver = true;
			GlobalScript.iGameOverTime = 0;
			xShowAd(); // Show AdMob
			// The final high score is added and saved here, exactly once, because iGameOverTime is
			// reset to 0 just above.
			GlobalScript.iHighScore += Score.iScore; // Add main HighScore to final row
			GlobalScript.SaveHighScore();
		}
	}

	// Physics
	void FixedUpdate () {

		// Car Control
		if(!Enabled){
			return;
		}

		// Can exit?
		if(Time.time - startTime > 0.9f && !bCanExit){
			bCanExit = true; // Can exit
			iButton_ExitSign.GetComponent<GUITexture>().enabled = true;
			iButton_Forward.GetComponent<GUITexture>().enabled = true;
			iButton_Back.GetComponent<GUITexture>().enabled = true;
			iCurrentPosition2.GetComponent<GUITexture>().enabled = true;
			iCurrentPositionBase2.GetComponent<GUITexture>().enabled = true;
			iScore.GetComponent<GUIText>().enabled = true;
			iScoreShadow.GetComponent<GUIText>().enabled = true;
		}

		// Show buttons
		if(bCanExit && iButton_ExitSign.GetComponent<GUITexture>().color.a < 0.32f){
			cColor = iButton_ExitSign.GetComponent<GUITexture>().color;
			// Each alpha rises by a fixed step per physics step until it reaches its cap. For
			// example, a cap of 0.32 in steps of 0.005 takes 64 steps.
			cColor.a += 0.005f;
			iButton_ExitSign.GetComponent<GUITexture>().color = cColor;
		}

		// Show buttons
		if(bCanExit && iButton_Forward.GetComponent<GUITexture>().color.a < 0.19f){
			cColor = iButton_Forward.GetComponent<GUITexture>().color;
			cColor.a += 0.005f;
			iButton_Forward.GetComponent<GUITexture>().color = cColor;
		}

		// Show buttons
		if(bCanExit && iButton_Back.GetComponent<GUITexture>().color.a < 0.19f){
			cColor = iButton_Back.GetComponent<GUITexture>().color;
			cColor.a += 0.005f;
			iButton_Back.GetComponent<GUITexture>().color = cColor;
		}

		// Show buttons
		if(bCanExit && iCurrentPosition2.GetComponent<GUITexture>().color.a < 0.5f){
			cColor = iCurrentPosition2.GetComponent<GUITexture>().color;
			cColor.a += 0.005f;
			iCurrentPosition2.GetComponent<GUITexture>().color = cColor;
		}

		// Show buttons
		if(bCanExit && iCurrentPositionBase2.GetComponent<GUITexture>().color.a < 0.25f){
			cColor = iCurrentPositionBase2.GetComponent<GUITexture>().color;
			cColor.a += 0.005f;
			iCurrentPositionBase2.GetComponent<GUITexture>().color = cColor;
		}

		// Show
		if(bCanExit && iScore.GetComponent<GUIText>().color.a < 1){
			cColor = iScore.GetComponent<GUIText>().color;
			cColor.a += 0.02f;
			iScore.GetComponent<GUIText>().color = cColor;
		}

		// Show
		if(bCanExit && iScoreShadow.GetComponent<GUIText>().color.a < 0.5f){
			cColor = iScoreShadow.GetComponent<GUIText>().color;
			cColor.a += 0.005f;
			iScoreShadow.GetComponent<GUIText>().color = cColor;
		}
		
		// Stop controller
		if (GlobalScript.bGameOver || GlobalScript.bGameComplete || GlobalScript.bCarCrashed || GlobalScript.bGameExit) {
			CarController2D.bBackWheelASliding = false;
			CarController2D.bBackWheelBSliding = false;
			CurrentEngineAcceleration = 0;
			
			// Silent Stop Feature
			if (iEngineAudio.pitch > EngineAudioPitch) {
				iEngineAudio.pitch *= 0.993f;
			}

			// Stop sound volume
			if(EngineSilentStop && iEngineAudio.volume > 0.1f){
				iEngineAudio.volume *= 0.993f;
			}

			// Level progress
			iCurrentPosition1.GetComponent<GUITexture>().enabled = true;
			iCurrentPositionBase1.GetComponent<GUITexture>().enabled = true;
			iCurrentPosition2.GetComponent<GUITexture>().enabled = false;
			iCurrentPositionBase2.GetComponent<GUITexture>().enabled = false;

			// Remove buttons
			iButton_Forward.GetComponent<GUITexture>().enabled = false;
			iButton_Back.GetComponent<GUITexture>().enabled = false;

			// Check internet connection
			if(!GlobalScript.CheckInternetConnection()){
				// The ad placeholder is shown only when there is no internet connection.
				iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = true;
			}

			// Break
			return;
		}

		// Select drive method
		// =====================================
		// All Wheel Drive: front and back wheels accelerate
		if (DriveType == DriveTyp.AllWheelDrive) {

			// Front
			if (FrontWheelA.IsGrounded) {
				AddWheelForce (FrontWheelA, FrontWheelA.VectorForce, vertical);
				// While the wheel is grounded, its stored force is lerped toward 0, and it decays
				// faster the faster the body moves. In the air it is set to twice the current
				// wheel torque, so landing gives a boost.
				FrontWheelA.WheelStoredForce = Mathf.Lerp(FrontWheelA.WheelStoredForce, 0, Time.deltaTime * GetComponent<Rigidbody2D>().velocity.magnitude);
			}else{
				FrontWheelA.WheelStoredForce = FrontWheelA.CurWheelTorque * 2;
			}

			// Back
			if (BackWheelA.IsGrounded) {
				AddWheelForce (BackWheelA, BackWheelA.VectorForce, vertical);
				BackWheelA.WheelStoredForce = Mathf.Lerp(BackWheelA.WheelStoredForce, 0, Time.deltaTime * GetComponent<Rigidbody2D>().velocity.magnitude);
			}else{
				BackWheelA.WheelStoredForce = BackWheelA.CurWheelTorque * 2;
			}

			// Add torque
			AddWheelTorque (FrontWheelA, vertical);
			AddWheelTorque (BackWheelA, vertical);

		} else {

			// =====================================
			// Back Wheel Drive: Back wheel only Accelerate
			if (DriveType == DriveTyp.BackWheelDrive) { // Add acceleration engine force

				// Detect ALL Wheel Mode
				ABWhells = 1;
				// When the optional second back wheel is also grounded, the force is split in half
				// across both back wheels.
				if (BackWheelBObj) { // Back Wheel_B exist on level
					if (BackWheelB.IsGrounded) {

						// Now all Wheels are grounded, we neet have Damage Object and ALL Wheel Power Enabled
						ABWhells = 2;
					}
				}
		
				// On ground
				if (BackWheelA.IsGrounded) {

					// Decelleration speed valu
					if (vertical < 0) {
						// In back-wheel drive, reversing uses 35% of the wheel's vector force and
						// forward uses 15%, and each is divided by the number of grounded back
						// wheels.
						AddWheelForce (BackWheelA, BackWheelA.VectorForce * 0.35f / ABWhells, vertical);
					}
			
					// Acceleration speed valu
					if (vertical > 0) {
						AddWheelForce (BackWheelA, BackWheelA.VectorForce * 0.15f / ABWhells, vertical);
					}
				} else {
					BackWheelA.WheelStoredForce = BackWheelA.CurWheelTorque;
				}

				// Add torque
				if (vertical != 0) {
					AddWheelTorque (BackWheelA, vertical);
				}

				// ALL WheelDrive
				if (BackWheelBObj) {

					// Ground control
					if (BackWheelB.IsGrounded) {
			
						// Decelleration speed valu
						if (vertical < 0) {
							AddWheelForce (BackWheelB, (BackWheelB.VectorForce * 0.35f) / ABWhells, vertical);
						}
				
						// Acceleration speed valu
						if (vertical > 0) {
							AddWheelForce (BackWheelB, (BackWheelB.VectorForce * 0.15f) / ABWhells, vertical);
						}
					} else {

						// No ground
						BackWheelB.WheelStoredForce = BackWheelB.CurWheelTorque;
					}

					// Add torque
					if (vertical != 0) {
						AddWheelTorque (BackWheelB, vertical);
					}
				}
			} else if (DriveType == DriveTyp.FrontWheelDrive) { // Only front wheel

				if (FrontWheelA.IsGrounded) {
					AddWheelForce (FrontWheelA, FrontWheelA.VectorForce, vertical);
				} else {
					FrontWheelA.WheelStoredForce = FrontWheelA.CurWheelTorque;
				}
				AddWheelTorque (FrontWheelA, vertical);
			}
		}

		// Brake
		// =====================================
		if (space != 0) {
			// Each wheel brakes while the input is held; releasing it puts the wheel masses back.
			Break (FrontWheelA);
			Break (BackWheelA);

			if(BackWheelBObj){
				Break (BackWheelB);
			}
		} else {
			FrontWheelA.WheelObj.GetComponent<Rigidbody2D> ().mass = FrontWheelA.DefaultMass;
			BackWheelA.WheelObj.GetComponent<Rigidbody2D> ().mass = BackWheelA.DefaultMass;

			if(BackWheelBObj){
				BackWheelB.WheelObj.GetComponent<Rigidbody2D> ().mass = BackWheelB.DefaultMass;
			}
		}

		// Angulary control (falling over)
		// =========================================
		if (AngularVelocityControl) {

			// Angular velocity
			if (AngularControlSettings.DeadZone) {
				// This uses Euler z in the range 0 to 360, so DeadZoneAngle.x must be less than y.
				// The body must also be grounded, which is set by OnCollisionStay2D.
				if (transform.rotation.eulerAngles.z > AngularControlSettings.DeadZoneAngle.x  &&  transform.rotation.eulerAngles.z < AngularControlSettings.DeadZoneAngle.y  &&  IsGrounded) {
					_deathTimer += Time.deltaTime;
					// Game over comes after 1.5 s in the dead zone with a nearly steady angular
					// velocity.
					if (_deathTimer >= 1.5f && Mathf.Abs (GetComponent<Rigidbody2D> ().angularVelocity - _lastAngularVelocity) < 1) {
						// Nothing here stops this branch from running again on later steps, since
						// the method does not return after setting game over.
						GlobalScript.bGameOver = true;
						xShowAd(); // Show AdMob
						GlobalScript.iHighScore += Score.iScore; // Add main HighScore to final row
						GlobalScript.SaveHighScore();
					}
				}else{
					_deathTimer = 0;
				}
			}			
			_lastAngularVelocity = GetComponent<Rigidbody2D> ().angularVelocity;
		}

		// Limit velocity
		// =====================================
		LimitVelocity ();

		// Calculate force
		// =====================================
		// Sliding check (animate wheel spin)
		if (Mathf.Abs (BackWheelA.WheelObj.GetComponent<Rigidbody2D> ().velocity.x - BackWheelA.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity / -100f) > 1 && BackWheelA.IsGrounded) {
			CarController2D.bBackWheelASliding = true;
		} else {
			CarController2D.bBackWheelASliding = false;
		}

		// Slowdown sliding
		if (!BackWheelA.IsGrounded) {
			BackWheelA.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity = Mathf.Lerp (BackWheelA.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity, 0, Time.deltaTime);
		}

		// Velocity / Acceleration (Pitch)
		angularVelocityNow = Mathf.Abs(BackWheelA.WheelObj.GetComponent<Rigidbody2D>().angularVelocity);
		if(angularVelocity < angularVelocityNow){
			// The pitch input is smoothed by closing 1/15 of the gap each step. For example, a gap
			// of 150 closes by 10.
			angularVelocity += (angularVelocityNow - angularVelocity) / 15f;
		}
		if(angularVelocity > angularVelocityNow){
			angularVelocity -= (angularVelocity - angularVelocityNow) / 15f;
		}

		// Set engine sound pitch
		iEngineAudio.pitch = EngineAudioPitch + ((angularVelocity * EngineAudioPitchMultiply) / 3000f);

		// ALL WheelDrive Sliding check (animate wheel spin)
		if(BackWheelBObj){
			if (Mathf.Abs (BackWheelB.WheelObj.GetComponent<Rigidbody2D> ().velocity.x - BackWheelB.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity / -100f) > 1 && BackWheelB.IsGrounded) {
				CarController2D.bBackWheelBSliding = true;
			} else {
				CarController2D.bBackWheelBSliding = false;
			}

			// Slowdown sliding
			if (!BackWheelB.IsGrounded) {
				BackWheelB.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity = Mathf.Lerp (BackWheelB.WheelObj.GetComponent<Rigidbody2D> ().angularVelocity, 0, Time.deltaTime);
			}
		}

		// Set silend stop pitch (simulate 30% volume sound on stop ~ decrease angularVelocity
		if(EngineSilentStop){
			// The volume scales with the smoothed wheel spin, reaching full volume at 5000, and
			// never drops below 0.2 times the raw volume.
			iEngineAudio.volume = fEngineSoundVolume * (angularVelocity / 5000f);
			if(iEngineAudio.volume < 0.2f){
				iEngineAudio.volume = 0.2f; // Set min 30%
			}

			// If need restart sound when forward/backward pressed and not moved
			if(fAccelerationTimer > 0.5f && fAccelerationTimer < 2f){ // Timer have countdown when solid pressed
				iEngineAudio.Stop(); // Stop sound
				iEngineAudio.Play(); // Play sound
				fAccelerationTimer = 2f;
			}
		}

		// Set current position
		Vector3 currentPosition1 = new Vector3 (iCurrentPosition1.transform.position.x, iCurrentPosition1.transform.position.y, iCurrentPosition1.transform.position.x);
		// Progress is mapped linearly onto the screen x range from 0.778 to 0.968. For example, x
		// = 250 with VehicleMaxXPos = 500 gives 0.873. VehicleMaxXPos must not be 0.
		currentPosition1.x = 0.778f + (0.19f * (transform.position.x / VehicleMaxXPos));
		if (currentPosition1.x < 0.778f) {
			currentPosition1.x = 0.778f;
		}
		if (currentPosition1.x > 0.968f) {
			currentPosition1.x = 0.968f;
		}
		iCurrentPosition1.transform.position = currentPosition1;

		// Set current2 position
		Vector3 currentPosition2 = new Vector3 (iCurrentPosition2.transform.position.x, iCurrentPosition2.transform.position.y, iCurrentPosition2.transform.position.x);
		// The same mapping is used for the in-play marker, this time onto the range 0.165 to
		// 0.835.
		currentPosition2.x = 0.165f + (0.67f * (transform.position.x / VehicleMaxXPos));
		if (currentPosition2.x < 0.165f) {
			currentPosition2.x = 0.165f;
		}
		if (currentPosition2.x > 0.835f) {
			currentPosition2.x = 0.835f;
		}
		iCurrentPosition2.transform.position = currentPosition2;
	}

	// Check if is grounded
	void OnCollisionStay2D (Collision2D col){
		// Contacts with the two main wheels are ignored, so that only other colliders mark the
		// body as grounded. BackWheelB is not excluded.
		if(col.collider == FrontWheelAObj.GetComponent<CircleCollider2D>() || col.collider == BackWheelAObj.GetComponent<CircleCollider2D>()){ return; } // Not check wheels
		IsGrounded = true;
	}

	void OnCollisionExit2D (Collision2D col){
		// Any collision that ends clears the grounded flag, even when another contact is still
		// touching. OnCollisionStay2D sets it again on the next step.
		IsGrounded = false;
	}

	// Torque
	void AddWheelTorque (Wheel wheel, float input) {

		// Calculate current wheel torque
		wheel.CurWheelTorque = -wheel.WheelObj.GetComponent<Rigidbody2D>().angularVelocity * wheel.WheelObj.GetComponent<CircleCollider2D>().radius * 0.054f;

		// Cancel if no acceleration or braking
		if(input == 0){ return; }

		// Acceleration force
		if (Mathf.Abs(wheel.CurWheelTorque) <= MaxSpeed * 2) { // Multyply MaxSpeed by howmuch it is in angriluarVelocity way, I was tested, and now is close to 100%
			// No more than MaxSpeed

			// Torque force
			wheel.WheelObj.GetComponent<Rigidbody2D> ().AddTorque(-CurrentEngineAcceleration * 0.15f); // Add torque to wheel

		}else{

			// Decelerate if faster then MaxVelocity
			wheel.WheelObj.GetComponent<Rigidbody2D>().angularVelocity = Mathf.Lerp(wheel.WheelObj.GetComponent<Rigidbody2D>().angularVelocity, 0, Time.deltaTime * 2);
		}
	}

	// Force
	void AddWheelForce(Wheel wheel, Vector2 forceTo, float input) {

		// Input check
		float maxSpeed = MaxSpeed;
		if(input < 0){
			// Reverse speed is capped by BackwardMaxSpeedFactor. For example, 30 * 0.5 = 15.
			maxSpeed *= BackwardMaxSpeedFactor;
		}

		// Acceleration force
		if (Mathf.Abs(wheel.WheelObj.GetComponent<Rigidbody2D>().velocity.magnitude) < maxSpeed) { // No more than MaxSpeed
			// The applied force includes the wheel's stored force, so the air-time value set in
			// FixedUpdate is added on top.
			wheel.WheelObj.GetComponent<Rigidbody2D>().AddForce(forceTo * (CurrentEngineAcceleration + wheel.WheelStoredForce));
		}
	}

	// Braking
	public void Break(Wheel wheel) {
		// The spin eases toward 0 at BrakingForce, and the wheel stays heavier until FixedUpdate
		// restores DefaultMass.
		wheel.WheelObj.GetComponent<Rigidbody2D>().angularVelocity = Mathf.Lerp(wheel.WheelObj.GetComponent<Rigidbody2D>().angularVelocity, 0, Time.deltaTime * BrakingForce);
		wheel.WheelObj.GetComponent<Rigidbody2D>().mass = wheel.DefaultMass * BrakingForce;
	}

	// Add angular force
	void AddAngularForce(float input) {

		// No input
		if(input == 0){ return; }

		// Check if can angular control in the air
		if (!AngularControlSettings.AlwaysControl) { // Always control = true
			// Unless AlwaysControl is set, rotation control is applied only while both main wheels
			// are off the ground.
			if (FrontWheelA.IsGrounded || BackWheelA.IsGrounded) { return; } // Wheel is grounded
		}

		// Get angular velocity
		float angularVelocity = GetComponent<Rigidbody2D>().angularVelocity;

		// Angular control
		if(angularVelocity > -AngularControlSettings.AngularVelocityForce && input > 0) { GetComponent<Rigidbody2D>().angularVelocity += (-input * 30); } // Angular control
		if(angularVelocity < AngularControlSettings.AngularVelocityForce && input < 0) { GetComponent<Rigidbody2D>().angularVelocity += (-input * 30); } // Angular control
	}

	// Limit velocity
	void LimitVelocity(){

		// X Limit
		if(Mathf.Abs(gameObject.GetComponent<Rigidbody2D>().velocity.x) > VelocityLimit){
			// This pulls velocity toward the limit on its own side, and the pull gets stronger the
			// further over the limit it is.
			float newVelocity = Mathf.Lerp(gameObject.GetComponent<Rigidbody2D>().velocity.x, Mathf.Sign(gameObject.GetComponent<Rigidbody2D>().velocity.x) * VelocityLimit, Time.deltaTime * (Mathf.Abs(gameObject.GetComponent<Rigidbody2D>().velocity.x) - VelocityLimit));
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(newVelocity, gameObject.GetComponent<Rigidbody2D>().velocity.y);
		}

		// Y Limit
		if(Mathf.Abs(gameObject.GetComponent<Rigidbody2D>().velocity.y) > VelocityLimit){
			float newVelocity = Mathf.Lerp(gameObject.GetComponent<Rigidbody2D>().velocity.y, Mathf.Sign(gameObject.GetComponent<Rigidbody2D>().velocity.y) * VelocityLimit, Time.deltaTime * (Mathf.Abs(gameObject.GetComponent<Rigidbody2D>().velocity.y) - VelocityLimit));
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, newVelocity);
		}
	}

	// AdMob
	public static void ShowAd(){
		ShowTheBannerAdAndRefreshInterstitial(); // Load Banner on every finished level, only show at complete
		// The 15 s minimum play time keeps quick exits from queuing a menu interstitial. xShowAd
		// always queues one.
		if (Time.time - startTime > 15f) {
			GlobalScript.bShowAdMobInterstitialAtMainMenu = true;
		}
	}
	
	// Show AD
	public static void xShowAd(){
		ShowTheBannerAdAndRefreshInterstitial(); // Load Banner on every finished level, only show at complete
		GlobalScript.bShowAdMobInterstitialAtMainMenu = true;
	}
	
	// Load Banner on every finished level, only show at complete
    public static void ShowTheBannerAdAndRefreshInterstitial(){
		// The banner is shown only on Android with a connection. The interstitial refresh runs on
		// every platform.
		if (Application.platform == RuntimePlatform.Android && GlobalScript.CheckInternetConnection()) {
			AdMobAndroid.hideBanner (false);
		}
		RefreshInterstitialAd ();
	}

	// Refresh for next time
	public static void RefreshInterstitialAd(){
		// A new interstitial is requested only when none is ready, which avoids repeated loads.
		if (!AdMobAndroid.isInterstitialReady ()) {
			AdMobAndroid.requestInterstitial (GlobalScript.sAdmobAndroidInterstitialID);
		}
		if (!ChartboostAndroid.hasCachedInterstitial ("Default")) {
			ChartboostAndroid.cacheInterstitial ("Default");
		}
	}
	
	// Screen Ratio
	void SetScreenRatio(GameObject iGameObject){
		iGameObject.transform.localScale = new Vector3 (iGameObject.transform.localScale.x * screenRatio, iGameObject.transform.localScale.y, 1);
	}

	// GUI: Loading text
	void GUI_Loading_Text(){
		iButton_GameOver.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iButton_CongratulationsGUI.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iButton_NextVehicle.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iButton_StartGame.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true; // Show loading grass
		iWindowBackground.gameObject.GetComponent<Renderer>().enabled = true; // Show Window background
		iGUI.gameObject.SetActive(false); // Hide GUI
		// Setting bGameExit makes Update load scene 1 on the next frame.
		GlobalScript.bGameExit = true; // Start detecting
	}

	// GUI: Exiting text
	void GUI_Exiting_Text(){
		iButton_GameOver.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iButton_CongratulationsGUI.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iButton_NextVehicle.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iButton_StartGame.GetComponent<GUITexture>().enabled = false; // Disable GameObject
		iExitingGrass.gameObject.GetComponent<Renderer>().enabled = true; // Show loading grass
		iWindowBackground.gameObject.GetComponent<Renderer>().enabled = true; // Show Window background
		iGUI.gameObject.SetActive(false); // Hide GUI
		GlobalScript.bGameExit = true; // Start detecting
	}
}
