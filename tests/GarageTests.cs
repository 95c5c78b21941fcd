/*
 * xUnit checks of the garage's buy buttons and its back button. Garage starts a new run with the
 * given gold saved, opens the menu, taps its buy button and steps one frame, so each test begins
 * in Scene_Buy.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// These are BuyEngineButton's centre in pixels: 0.2 × 1920 = 384 and 0.45 × 1080 = 486.
	/// </summary>
	const float EngineX = 384, ButtonY = 486;

	static void Garage(int gold)
	{
		Run.New();
		Run.SaveChecked("iHighScore", "iHSData", gold);
		Run.Menu();
		Run.Tap(Run.BuyX, Run.ButtonY);
		Host.Frame();
	}

	[Fact]
	public void HoldingABuyButtonSpends1000GoldOnALevel()
	{
		Garage(2500);
		Host.Touch(EngineX, ButtonY);
		// Holding for 52 frames is not enough. The 53rd frame buys level 2 and leaves 2500 − 1000
		// = 1500 gold.
		Host.Frames(52);
		Assert.Equal(1, GlobalScript.iEngineLevel);
		Host.Frame();
		Assert.Equal(2, GlobalScript.iEngineLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("iEngineLevel"));
		Assert.Equal(Score.iData100(2), PlayerPrefs.GetInt("iEngineLevel100"));
		Assert.Equal(1500, PlayerPrefs.GetInt("iHighScore"));
		Assert.Equal("Level:2", Run.Get<GUIText>("EngineLevelText").text);
		Assert.Equal("1500", Run.Get<GUIText>("MainScore").text);
		Assert.Equal("+" + (0.004f * 100).ToString() + "%", Run.Get<GUIText>("VehicleDurability").text);
		Assert.Contains("sound: selected", Run.Printed());

		// Back, the menu's Exit, and a new start keeps the purchase
		Run.Tap(134, 972);
		Host.Frames(200);
		Run.Tap(Run.ExitX, Run.ButtonY);
		Assert.True(Host.Quit);
		Run.New(keepSaved: true);
		Run.Menu();
		Run.Tap(Run.BuyX, Run.ButtonY);
		Host.Frame();
		Assert.Equal("Level:2", Run.Get<GUIText>("EngineLevelText").text);
		Assert.Equal("1500", Run.Get<GUIText>("MainScore").text);
	}

	[Fact]
	public void WithTooLittleGoldOnlyTheRefusalSoundPlays()
	{
		Garage(999);
		Run.Printed();
		Host.Touch(EngineX, ButtonY);
		Host.Frames(53);
		Assert.Equal("sound: refused\n", Run.Printed());
		Assert.Equal(1, GlobalScript.iEngineLevel);
		Assert.Equal(999, GlobalScript.iHighScore);
	}

	[Fact]
	public void ANewTouchRestartsTheCount()
	{
		Garage(2500);
		Host.Touch(EngineX, ButtonY);
		Host.Frames(40);
		Host.Lift();
		Host.Frame();
		// Two holds of 40 frames add up to more than 53 yet buy nothing, because lifting the
		// finger starts the count again.
		Host.Touch(EngineX, ButtonY);
		Host.Frames(40);
		Assert.Equal(1, GlobalScript.iEngineLevel);
	}

	[Fact]
	public void BackGoesToTheMenu()
	{
		Garage(0);
		Run.Tap(134, 972);
		Assert.Equal("Scene_Menu", Host.SceneName);
	}
}
