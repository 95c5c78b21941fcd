/*
 * xUnit checks of play in a level: driving, the camera, pickups, the finish, crashes, breakable
 * props, effects, sounds and analytics. Most tests go through Level, which starts a new run, opens
 * Level_001 from the menu, lets 50 frames pass, puts all three wheels on the ground and clears the
 * printed log. The rest build a level directly, some with a changed car. Assertions read component
 * state, saved preferences and printed lines such as sound and particle events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Level_001 opened from the menu of a new run, its controls shown, the car's wheels on the
	/// ground; before is what the run has before its start.
	/// </summary>
	static GameObject Level(System.Action before = null)
	{
		Run.New();
		before?.Invoke();
		Run.Menu();
		Run.Tap(Run.Level1X, Run.LevelY);
		Host.Frames(50);
		foreach (string wheel in new[] { "FrontWheel", "BackWheel", "BackWheelB" })
			Host.Ground(Run.Find(wheel), Run.Find("Ground"));
		Run.Printed();
		return Run.Find("Car");
	}

	/// <summary>
	/// Returns the body so a test can go on changing the car's speed or moving it, as later steps
	/// do.
	/// </summary>
	static Rigidbody2D Parked(GameObject car, float speed)
	{
		Rigidbody2D body = car.GetComponent<Rigidbody2D>();
		body.isKinematic = true;
		body.velocity = new Vector2(speed, 0);
		return body;
	}

	[Fact]
	public void ForwardDrivesTheCarRightWithTheCameraMarkerAndEnginePitch()
	{
		GameObject car = Level();
		float start = car.transform.position.x;
		// 1690,162 is xForward's centre: 0.88 × 1920 ≈ 1690 and 0.15 × 1080 = 162.
		Host.Touch(1690, 162);
		Host.Frame();
		Host.Move(1692, 162);
		Host.Frame();
		Host.Lift();
		Host.Frame();
		Assert.True(car.GetComponent<Rigidbody2D>().velocity.x > 0);

		// Next the Vertical axis alone drives for 100 frames, two seconds at 0.02 s each. The car,
		// the camera and the progress marker must all end up further right.
		Host.Axis("Vertical", 1);
		Host.Frames(100);
		Assert.True(car.transform.position.x > start + 3);
		Assert.True(Camera.main.transform.position.x > start + 3);
		Assert.True(Run.Find("xCurrentPosition2").transform.position.x > 0.165f);
		Assert.True(car.GetComponent<AudioSource>().pitch > 0.5f);
	}

	[Fact]
	public void BackDrivesTheCarLeft()
	{
		GameObject car = Level();
		// 230 is xBack's x: 0.12 × 1920 ≈ 230.
		Host.Touch(230, 162);
		Host.Frame();
		Host.Move(232, 162);
		Host.Frame();
		Host.Frames(5);
		Assert.True(car.GetComponent<Rigidbody2D>().velocity.x < 0);
	}

	[Fact]
	public void NothingDrivesTheCarAfterGameOver()
	{
		GameObject car = Level();
		// Reaching the finish ends the game. After that, a held Vertical axis must leave the car's
		// x speed at 0.
		Host.Trigger(car, Run.Find("Finish"));
		Host.Axis("Vertical", 1);
		Host.Frames(50);
		Assert.Equal(0f, car.GetComponent<Rigidbody2D>().velocity.x, 0.001);
	}

	[Theory]
	[InlineData(100f, 6f)]
	[InlineData(50f, 5.5f)]
	[InlineData(10f, 1.4f)]
	public void TheCameraLeadsBySpeedOverTheMaxSpeedBandsDivider(float maxSpeed, float divider)
	{
		Run.New();
		Host.AddScene("Level_fast", () =>
		{
			Scenes.Level();
			GameObject.Find("Car").GetComponent<CarController2D>().MaxSpeed = maxSpeed;
		});
		Run.Load("Level_fast");
		GameObject car = Run.Find("Car");
		Parked(car, 12);
		// 500 frames, ten seconds, give the camera time to settle.
		Host.Frames(500);
		// At speed 12 the camera must lead by 12 / divider: 2 for MaxSpeed 100, about 2.18 for 50
		// and about 8.57 for 10.
		Assert.Equal(12 / divider, Camera.main.transform.position.x - car.transform.position.x, 0.01);
	}

	[Fact]
	public void APickupCountsOnceAndTheFinishSavesTheLevel()
	{
		GameObject car = Level();
		Host.Trigger(car, Run.Find("Gold1"));
		// A second trigger on the same pickup must add nothing: the score stays 10 and the gold
		// sound is printed once.
		Host.Trigger(car, Run.Find("Gold1"));
		Assert.Equal(10, Score.iScore);
		Assert.Equal(1, Run.Printed().Split("sound: gold").Length - 1);
		// Forty frames later the collected pickup must be gone from the scene.
		Host.Frames(40);
		Assert.Null(Run.Find("Gold1"));

		Host.Trigger(car, Run.Find("Finish"));
		Host.Frame();
		Assert.True(Run.Get<GUITexture>("xCongratulationsGUI").enabled);
		Assert.Equal(1, GlobalScript.iPerformedLevels);
		Assert.True(GlobalScript.bShowAdMobInterstitialAtMainMenu);
		// 960,540 is the screen centre, where xCongratulationsGUI sits.
		Run.Tap(960, 540);
		Assert.Equal("Scene_Menu", Host.SceneName);

		// A new run that keeps the saved values must still find the level, its checkmark and the
		// score of 10.
		Run.New(keepSaved: true);
		Assert.True(PlayerPrefs.HasKey("Level_001"));
		Assert.True(PlayerPrefs.HasKey("Level_001_checkmark"));
		Assert.Equal(10, PlayerPrefs.GetInt("iHighScore"));
		Assert.Equal(44, PlayerPrefs.GetInt("iHSData100"));
		Assert.Equal(64, PlayerPrefs.GetInt("iHSData200"));
		Assert.Equal(122, PlayerPrefs.GetInt("iHSData300"));
	}

	[Fact]
	public void AHardHitCrashesTheCarAndEndsTheGameLater()
	{
		GameObject car = Level(() => Run.SaveChecked("iEngineLevel", "iEngineLevel", 998));
		Host.Trigger(car, Run.Find("Gold1"));
		Run.Find("Rock").tag = "Weight";
		Run.Find("Elevator").tag = "LightObject";
		// Hits of 80 against a wheel, a Weight and a LightObject, and a ground hit of 55, must not
		// crash the car; a ground hit of 65 must.
		foreach (string other in new[] { "FrontWheel", "Rock", "Elevator" })
			Host.Hit(car, Run.Find(other), new Vector2(80, 0));
		Host.Hit(car, Run.Find("Ground"), new Vector2(55, 0));
		Host.Frame();
		Assert.Equal("car", car.GetComponent<SpriteRenderer>().sprite.name);

		Host.Hit(car, Run.Find("Ground"), new Vector2(65, 0));
		Host.Frame();
		Assert.Equal("car crashed", car.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Run.Get<Renderer>("FrontLight").enabled);
		Assert.False(Run.Get<Renderer>("BackLight").enabled);
		Assert.Equal(1, Run.Printed().Split("sound: crash").Length - 1);
		Host.Frames(10);
		// Once the car has crashed, even a hit at speed 1 on the elevator plays the crash sound
		// again.
		Host.Hit(car, Run.Find("Elevator"), new Vector2(1, 0));
		Assert.Contains("sound: crash", Run.Printed());
		// Counting from the crash frame, there is no game over 100 frames later. 250 frames later
		// the game-over screen shows, about 2 to 5 seconds in all.
		Host.Frames(90);
		Assert.False(GlobalScript.bGameOver);
		Host.Frames(150);
		Assert.True(Run.Get<GUITexture>("xGameOver").enabled);
		Assert.Equal(10, PlayerPrefs.GetInt("iHighScore"));
	}

	[Fact]
	public void TheExitSignStopsTheMusicAndGoesToTheMenu()
	{
		Level();
		AudioSource music = Run.Get<AudioSource>("LevelMusic");
		// 96,994 is the level's xExitSign: 0.05 × 1920 = 96 and 0.92 × 1080 ≈ 994. The music must
		// stop at the tap itself, one frame before the menu is loaded.
		Run.Tap(96, 994);
		Assert.False(music.isPlaying);
		Host.Frame();
		Assert.Equal("Scene_Menu", Host.SceneName);
	}

	[Fact]
	public void HazardsAndCratesBreakOnce()
	{
		GameObject car = Level();
		Host.Trigger(car, Run.Find("Arrow"));
		Host.Trigger(car, Run.Find("Arrow"));
		Assert.Equal(1, Run.Printed().Split("sound: arrow hit").Length - 1);
		Assert.Contains(Host.Objects, o => o.name == "ArrowBlast(Clone)");
		Host.Frames(40);
		Assert.Null(Run.Find("Arrow"));

		// A hit at speed 15 leaves the crate whole; a hit at 25 swaps in the prebuilt CratePieces.
		Host.Hit(car, Run.Find("Crate"), new Vector2(15, 0));
		Assert.NotNull(Run.Find("Crate"));
		Host.Hit(car, Run.Find("Crate"), new Vector2(25, 0));
		Assert.Null(Run.Find("Crate"));
		Assert.NotNull(Run.Find("CratePieces"));

		Host.Hit(car, Run.Find("OldCrate"), new Vector2(25, 0));
		Assert.Null(Run.Find("OldCrate"));
		// The old crate spawns its pieces from prefabs, four clones of each of its two kinds.
		Assert.Equal(4, Host.Objects.Count(o => o.name == "OldCratePlank(Clone)"));
		Assert.Equal(4, Host.Objects.Count(o => o.name == "OldCrateBoard(Clone)"));
	}

	[Fact]
	public void APieceThatSoundedIsGone2To6SecondsLater()
	{
		GameObject car = Level();
		Host.Hit(car, Run.Find("Crate"), new Vector2(25, 0));
		Host.Hit(Run.Find("CratePiece1"), Run.Find("Ground"), new Vector2(5, 0));
		Assert.Contains("sound: wood", Run.Printed());
		// At 0.02 s a frame, the piece is still there after 99 frames (1.98 s) and gone after 301
		// (6.02 s). A piece that made no sound stays.
		Host.Frames(99);
		Assert.NotNull(Run.Find("CratePiece1"));
		Host.Frames(202);
		Assert.Null(Run.Find("CratePiece1"));
		Assert.NotNull(Run.Find("CratePiece2"));
	}

	[Fact]
	public void LevelPropsWakeFollowHideAndSort()
	{
		GameObject car = Level();
		Host.Hit(car, Run.Find("Elevator"), new Vector2(1, 0));
		Assert.False(Run.Get<Rigidbody2D>("Elevator").isKinematic);
		Host.Hit(car, Run.Find("Rock"), new Vector2(1, 0));
		Assert.Equal(1f, Run.Get<Rigidbody2D>("Rock").gravityScale);

		// After one frame at (61, 1), the rope's far end must follow the elevator while its near
		// end stays at the anchor (60, 6).
		Run.Find("Elevator").transform.position = new Vector3(61, 1, 0);
		Host.Frame();
		Assert.Equal(new Vector3(60, 6, 0), Run.Get<LineRenderer>("Rope").positions[0]);
		Assert.Equal(new Vector3(61, 1, 0), Run.Get<LineRenderer>("Rope").positions[1]);

		// FarTree at x 100 starts hidden and must show once the car is parked at x = 90.
		Assert.False(Run.Get<Renderer>("FarTree").enabled);
		Parked(car, 0).transform.position = new Vector3(90, 0, 0);
		Host.Frames(20);
		Assert.True(Run.Get<Renderer>("FarTree").enabled);

		Assert.False(Run.Get<Renderer>("Marker").enabled);
		Assert.Equal("Background", Run.Get<Renderer>("Hills").sortingLayerName);
		Assert.Equal("Foreground", Run.Get<Renderer>("Bushes").sortingLayerName);
		Assert.Equal(2, Run.Get<Renderer>("Bushes").sortingOrder);
		Assert.Equal("Effects", Run.Get<Renderer>("dustParticle").sortingLayerName);
	}

	[Fact]
	public void DustAndScrapFlyWhileTheBackWheelSlidesBelowTheirSpeeds()
	{
		GameObject car = Level();
		Rigidbody2D body = Parked(car, 0);
		Rigidbody2D wheel = Run.Get<Rigidbody2D>("BackWheel");
		// With the back wheel spinning at -1000, dust must appear below speed 38 and scrap below
		// 30: speed 0 gives both, 35 gives only dust and 40 gives neither.
		foreach (float speed in new[] { 0f, 35f, 40f })
		{
			// Each pass first stops the wheel for three frames and clears the log, so only the
			// spin frame's output is checked.
			wheel.angularVelocity = 0;
			Host.Frames(3);
			Run.Printed();
			body.velocity = new Vector2(speed, 0);
			wheel.angularVelocity = -1000;
			Host.Frame();
			string printed = Run.Printed();
			Assert.Equal(speed < 38, printed.Contains("particles: dustParticle\n"));
			Assert.Equal(speed < 30, printed.Contains("particles: scrapParticle\n"));
		}
	}

	[Fact]
	public void TheAmbientSoundFadesWithSpeed()
	{
		GameObject car = Level();
		// Ambient volume must be 0.6 at speed 4 and 0.1 at speed 20.
		Rigidbody2D body = Parked(car, 4);
		Host.Frame();
		Assert.Equal(0.6f, Run.Get<AudioSource>("AmbientSound").volume, 0.001);
		body.velocity = new Vector2(20, 0);
		Host.Frame();
		Assert.Equal(0.1f, Run.Get<AudioSource>("AmbientSound").volume, 0.001);
	}

	[Fact]
	public void TheFpsLabelIsOffUnlessAsked()
	{
		Run.Scene("Level_001");
		// With the flag unset, no FPS object can be found in a running level; with it set, the
		// label reads fps: after 60 frames.
		Assert.Null(Run.Find("FPS"));

		Run.New();
		GlobalScript.bAllwaysShowFPS = true;
		Run.Load("Level_001");
		Host.Frames(60);
		Assert.StartsWith("fps:", Run.Get<GUIText>("FPS").text);
	}

	[Fact]
	public void ALevelStartIsLoggedToBothAnalytics()
	{
		Run.New();
		// Both keys are saved before the menu is built, and then the second level's button is
		// tapped.
		PlayerPrefs.SetInt("v231", 1);
		PlayerPrefs.SetInt("Level_001", 1);
		Run.Menu();
		Run.Tap(Run.Level2X, Run.LevelY);
		Host.Frame();
		string printed = Run.Printed();
		// The level start must reach both Firebase and Google Analytics under the same name.
		Assert.Contains("firebase: level_start level_name=EHR-Level_002-Q1", printed);
		Assert.Contains("google analytics: screen EHR-Level_002-Q1", printed);
	}

	[Fact]
	public void TheMenuShowsTheInterstitialQueuedAtTheFinish()
	{
		// The run is online from the start, so finishing the level can queue an AdMob interstitial
		// for the menu.
		GameObject car = Level(() => Host.Online(true));
		Host.Trigger(car, Run.Find("Finish"));
		Host.Frame();
		Run.Tap(960, 540);
		Host.Frame();
		Assert.Equal("Scene_Menu", Host.SceneName);
		Assert.Contains("ad: AdMob interstitial", Run.Printed());

		// In the menu, xLoading_grass must still show 100 frames after arriving and be hidden 10
		// frames later; after that a level tap loads Level_001.
		Host.Frames(100);
		Assert.True(Run.Get<Renderer>("xLoading_grass").enabled);
		Host.Frames(10);
		Assert.False(Run.Get<Renderer>("xLoading_grass").enabled);
		Host.Frames(100);
		Run.Tap(Run.Level1X, Run.LevelY);
		Host.Frame();
		Assert.Equal("Level_001", Host.SceneName);
	}
}
