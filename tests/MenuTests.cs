/*
 * Drives the menu scene end to end through the Run and Host helpers. Each test starts a fresh run,
 * seeds PlayerPrefs, loads a scene, then simulates taps, drags and frames. It asserts on the
 * active scene name, renderer and texture state, PlayerPrefs keys, GlobalScript statics, and the
 * printed log of sound and ad calls.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TheConsentIsAskedOnceThenTheGameStartsAtTheMenu()
	{
		Run.Scene("Scene_Loading");
		Assert.True(Run.Get<Renderer>("LoadingGrassEU").enabled);
		Assert.True(Run.Get<Renderer>("xForward").enabled);
		// Tapping this point answers the loading screen and moves to the menu; keepSaved below
		// keeps that saved answer, so a second load skips straight to the menu.
		Run.Tap(1632, 194);
		Assert.Equal("Scene_Menu", Host.SceneName);

		Run.New(keepSaved: true);
		Run.Load("Scene_Loading");
		Assert.Equal("Scene_Menu", Host.SceneName);
	}

	[Fact]
	public void OpenLevelsLoadAndLockedLevelsBuzz()
	{
		Run.New();
		PlayerPrefs.SetInt("v231", 1);
		// With only Level_001 saved, Level_002 loses its padlock while Level_003 keeps it, so one
		// saved level opens exactly the next.
		PlayerPrefs.SetInt("Level_001", 1);
		Run.Menu();
		Assert.False(Run.Get<Renderer>("Level_002_padlock").enabled);
		Assert.True(Run.Get<Renderer>("Level_003_padlock").enabled);

		// A locked level only prints the fail buzz and leaves the menu in place.
		Run.Tap(Run.Level3X, Run.LevelY);
		Assert.Contains("sound: fail buzz", Run.Printed());
		Assert.Equal("Scene_Menu", Host.SceneName);

		Run.Tap(Run.Level2X, Run.LevelY);
		Assert.Equal("Level_002", Host.SceneName);
		// Opening a level saves the menu scroll position under Menu_fScrollX.
		Assert.True(PlayerPrefs.HasKey("Menu_fScrollX"));
	}

	[Fact]
	public void ADragMovesTheLevelsAndTheySpringBackInsideTheLimits()
	{
		Run.New();
		Run.Menu();
		Transform level = Run.Find("Level_001").transform;
		float start = level.position.x;
		Host.Touch(Run.Level1X, Run.LevelY);
		Host.Frame();
		// The level follows the finger, so a 540-pixel move shifts it by 5.4 units.
		Host.Move(Run.Level1X + 540, Run.LevelY);
		Host.Frame();
		Assert.Equal(start + 5.4f, level.position.x, 0.01);

		// After release, 150 frames are enough for the row to return to its start within 0.05, and
		// the drag alone opens no level.
		Host.Lift();
		Host.Frames(150);
		Assert.Equal(start, level.position.x, 0.05);
		Assert.Equal("Scene_Menu", Host.SceneName);
	}

	[Fact]
	public void FinishedLevelsShowTheirCheckmarkAndLevel31IsNewOnce()
	{
		Run.New();
		PlayerPrefs.SetInt("v231", 1);
		PlayerPrefs.SetInt("Level_001_checkmark", 1);
		Run.Load("Scene_Menu");
		// A saved checkmark key swaps the level's sprite to its checkmark version, while
		// unfinished levels keep their plain sprite.
		Assert.Equal("Level_001 checkmark", Run.Get<SpriteRenderer>("Level_001").sprite.name);
		Assert.Equal("Level_002", Run.Get<SpriteRenderer>("Level_002").sprite.name);
		Assert.True(Run.Get<Renderer>("Level_031_new").enabled);

		// The badge shows on the first load, and a later load with Level_031_new deleted leaves it
		// hidden.
		PlayerPrefs.DeleteKey("Level_031_new");
		Run.Load("Scene_Menu");
		Assert.False(Run.Get<Renderer>("Level_031_new").enabled);
	}

	[Fact]
	public void MenuButtonsOpenTheGarageAndTheUnlockScreenAndExit()
	{
		Run.New();
		Run.Menu();
		Run.Tap(Run.BuyX, Run.ButtonY);
		Assert.Equal("Scene_Buy", Host.SceneName);

		Run.Menu();
		Run.Tap(Run.UnlockX, Run.ButtonY);
		Assert.Equal("Scene_Unlock", Host.SceneName);

		Run.Menu();
		Run.Tap(Run.ExitX, Run.ButtonY);
		// Host.Quit records the exit request, so the test process keeps running.
		Assert.True(Host.Quit);
	}

	[Fact]
	public void TheSoundButtonTurnsTheMusicOffAndOn()
	{
		Run.New();
		Run.Menu();
		AudioSource music = Run.Get<AudioSource>("Music");
		// One button toggles both ways: off clears bMusicON, shows the OFF texture and sets volume
		// 0, and on restores 0.35.
		Run.Tap(1786, 972);
		Assert.False(GlobalScript.bMusicON);
		Assert.True(Run.Get<GUITexture>("ButtonSoundOFF").enabled);
		Assert.Equal(0f, music.volume);

		Run.Tap(1786, 972);
		Assert.True(Run.Get<GUITexture>("ButtonSoundON").enabled);
		Assert.Equal(0.35f, music.volume);
	}

	[Fact]
	public void TheMainScoreReadsTheSavedLevelsAndGold()
	{
		Run.New();
		Run.SaveChecked("iHighScore", "iHSData", 2500);
		PlayerPrefs.SetInt("v231", 1);
		PlayerPrefs.SetInt("Level_001_checkmark", 1);
		PlayerPrefs.SetInt("Level_002_checkmark", 1);
		Run.Menu();
		// Two saved checkmarks give "Level 2 / 31", and the checked high score supplies the 2500
		// gold.
		Assert.Equal("Level 2 / 31 and 2500 Gold", Run.Get<GUIText>("MainScore").text);
	}

	[Fact]
	public void TheFirstRunSavesDefaultsWithTheirCheckValues()
	{
		// With no prior run, the menu writes defaults: gold 0 and tire level 1, each with its
		// check values (iHSData300 adds 14 to the two data values).
		Run.Scene("Scene_Menu");
		Assert.Equal(0, PlayerPrefs.GetInt("iHighScore"));
		Assert.Equal(Score.iData100(0) + ScoreShadow.iData200(0) + 14, PlayerPrefs.GetInt("iHSData300"));
		Assert.Equal(1, PlayerPrefs.GetInt("iTiresLevel"));
		Assert.Equal(ScoreShadow.iData200(1), PlayerPrefs.GetInt("iTiresLevel200"));
	}

	[Fact]
	public void AChangedCheckValueResetsGoldAndUpgradeLevelsToOne()
	{
		Run.New();
		Run.SaveChecked("iHighScore", "iHSData", 2500);
		// Breaking either check value (iHSData200 off by one, iEngineLevel300 zeroed) resets that
		// entry to 1, while the intact suspension level keeps 4.
		PlayerPrefs.SetInt("iHSData200", ScoreShadow.iData200(2500) + 1);
		Run.SaveChecked("iEngineLevel", "iEngineLevel", 5);
		PlayerPrefs.SetInt("iEngineLevel300", 0);
		Run.SaveChecked("iSuspensionLevel", "iSuspensionLevel", 4);
		Run.Load("Scene_Menu");
		Assert.Equal(1, GlobalScript.iHighScore);
		Assert.Equal(1, GlobalScript.iEngineLevel);
		Assert.Equal(4, GlobalScript.iSuspensionLevel);
		Assert.Equal(0.006f, GlobalScript.fVehicleDurability, 0.0001);
	}

	[Theory]
	[InlineData(0, "tablet728x90")]
	[InlineData(1, "phone320x50")]
	public void OnlineThePhoneGetsItsBannerAndChartboostStartsOnce(int rotation, string banner)
	{
		Run.New();
		Host.Online(true);
		Host.Device(rotation, 2, 400);
		Run.Load("Scene_Menu");
		// Loading the menu twice must still give one Chartboost init and one banner. Rotation 0
		// gets the tablet banner and rotation 1 the phone banner.
		Run.Load("Scene_Menu");
		string printed = Run.Printed();
		Assert.Contains("banner: " + banner + " at BottomCenter", printed);
		Assert.Equal(1, printed.Split("chartboost: init").Length - 1);
		Assert.Equal(1, printed.Split("banner: " + banner).Length - 1);
	}

	[Fact]
	public void OfflineTheMenuStartsNoBannerAndNoChartboost()
	{
		// Without Host.Online nothing reaches Chartboost or AdMob, and the ad placeholder texture
		// stays enabled.
		Run.Scene("Scene_Menu");
		string printed = Run.Printed();
		Assert.DoesNotContain("banner:", printed);
		Assert.DoesNotContain("chartboost:", printed);
		Assert.True(Run.Get<GUITexture>("AdMobPlugin_AdPlace").enabled);
	}

	[Theory]
	[InlineData(1920, 1080, 0.98889f)]
	[InlineData(1024, 768, 1.03333f)]
	public void TheScreenRatioNarrowsWideScreensAndWidensNarrowOnes(int width, int height, float ratio)
	{
		Run.New();
		Host.Screen(width, height, 300);
		Run.Load("Scene_Menu");
		Assert.Equal(ratio, GlobalScript.screenRatio, 0.0001);
		// Buttons scale with the ratio, e.g. 0.08 × 0.98889 ≈ 0.0791 at 1920x1080.
		Assert.Equal(0.08f * ratio, Run.Find("ButtonSoundON").transform.localScale.x, 0.0001);
	}
}
