/*
 * Tests the unlock screen, reached from the menu through Unlock, which leaves a run with the
 * chosen levels saved and the log drained. Each test then presses the forward button and checks
 * which ad network is printed, which Level_ key is written, the AdMob reward counter and the
 * resulting scene.
 */
using UnityEngine;
using Xunit;

public class UnlockTests
{
	const float ForwardX = 960, ForwardY = 432;

	/// <summary>
	/// The unlock screen, reached from the menu with those levels saved.
	/// </summary>
	static void Unlock(bool online, int savedLevels)
	{
		Run.New();
		Run.Menu();
		// Levels are saved after the menu is loaded, so only the unlock screen sees them. Keys are
		// padded to three digits, e.g. i = 5 gives "Level_005".
		for (int i = 1; i <= savedLevels; i++)
			PlayerPrefs.SetInt("Level_" + i.ToString("000"), 1);
		Host.Online(online);
		Run.Tap(Run.UnlockX, Run.ButtonY);
		Host.Frame();
		// Reading the log here discards earlier output, which the later StartsWith checks depend
		// on.
		Run.Printed();
	}

	[Fact]
	public void OfflineATapShowsTheRedShadowAndUnlocksNothing()
	{
		Unlock(false, 1);
		Host.Touch(ForwardX, ForwardY);
		Host.Frame();
		// Offline, a press only shows the red shadow, and no level key is written.
		Assert.True(Run.Get<Renderer>("xForwardButton_shadow_red").enabled);
		Host.Lift();
		Host.Frames(2);
		Assert.False(PlayerPrefs.HasKey("Level_002"));
		Assert.Equal("Scene_Unlock", Host.SceneName);
	}

	[Fact]
	public void OnlineAnAdUnlocksTheFirstMissingLevel()
	{
		Unlock(true, 1);
		Run.Tap(ForwardX, ForwardY);
		Assert.Contains("ad: ", Run.Printed());
		Assert.True(PlayerPrefs.HasKey("Level_002"));
		Assert.False(PlayerPrefs.HasKey("Level_003"));
		Assert.Equal("Scene_Menu", Host.SceneName);
	}

	[Fact]
	public void AfterTheAdMobRewardedAdTheMenuOpensALevel()
	{
		Unlock(true, 1);
		Assert.True(Prime31.AdMobAndroid.isRewardBasedAdReady());
		Run.Tap(ForwardX, ForwardY);
		Assert.Contains("ad: AdMob rewarded video", Run.Printed());
		Assert.True(PlayerPrefs.HasKey("Level_002"));
		// After the reward the menu needs 250 frames before the newly opened Level_002 accepts a
		// tap.
		Host.Frames(250);
		Run.Tap(Run.Level2X, Run.LevelY);
		Host.Frame();
		Assert.Equal("Level_002", Host.SceneName);
	}

	[Fact]
	public void TheExitSignGoesToTheMenu()
	{
		Unlock(false, 0);
		Run.Tap(115, 972);
		Assert.Equal("Scene_Menu", Host.SceneName);
	}

	[Theory]
	[InlineData(4, true, "ad: Unity Ads rewardedVideo", 5)]
	[InlineData(1, true, "ad: AdMob rewarded video", 2)]
	[InlineData(5, false, "ad: Unity Ads rewardedVideo", 5)]
	public void UnityAdsTakeEveryFourthCountThenAdMobThenUnityAds(int count, bool adMobReady, string ad, int countAfter)
	{
		Unlock(true, 0);
		GlobalScript.iAdMobRewardedAdCount = count;
		if (!adMobReady)
			Prime31.AdMobAndroid.showRewardBasedAd();
		Run.Printed();
		Run.Tap(ForwardX, ForwardY);
		Assert.StartsWith(ad + "\n", Run.Printed());
		Assert.Equal(countAfter, GlobalScript.iAdMobRewardedAdCount);
	}

	[Theory]
	[InlineData(99, "Level_100")]
	[InlineData(999, null)]
	public void TheNextLevelKeyIsPaddedToThreeDigits(int savedLevels, string unlocked)
	{
		Unlock(true, savedLevels);
		Run.Tap(ForwardX, ForwardY);
		// With 99 saved levels the next key is Level_100. With 999 nothing is unlocked, so no
		// four-digit key ever appears.
		Assert.Equal(unlocked != null, Run.Printed().Contains("Unlocked [" + unlocked + "]"));
		Assert.False(PlayerPrefs.HasKey("Level_1000"));
		Assert.Equal("Scene_Menu", Host.SceneName);
	}
}
