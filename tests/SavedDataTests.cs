using UnityEngine;
using Xunit;

public class SavedDataTests
{
	static void StartGlobalScript()
	{
		Host.AddScene("Saved", () => new GameObject("GlobalScript").AddComponent<GlobalScript>());
		Host.Load(0);
		Host.Frame();
	}

	static void SaveGold(int gold, int data100, int data200, int data300)
	{
		PlayerPrefs.SetInt("iHighScore", gold);
		PlayerPrefs.SetInt("iHSData100", data100);
		PlayerPrefs.SetInt("iHSData200", data200);
		PlayerPrefs.SetInt("iHSData300", data300);
	}

	[Fact]
	public void GoldWithMatchingCheckValuesIsKept()
	{
		Run.New();
		SaveGold(2500, Score.iData100(2500), ScoreShadow.iData200(2500), Score.iData100(2500) + ScoreShadow.iData200(2500) + 14);
		StartGlobalScript();
		Assert.Equal(2500, GlobalScript.iHighScore);
	}

	[Fact]
	public void GoldWithAChangedCheckValueIsResetToOne()
	{
		Run.New();
		SaveGold(2500, Score.iData100(2500), ScoreShadow.iData200(2500) + 1, Score.iData100(2500) + ScoreShadow.iData200(2500) + 14);
		StartGlobalScript();
		Assert.Equal(1, GlobalScript.iHighScore);
	}
}
