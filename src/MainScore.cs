/*
 * At start, enables and scales the object named MainScore, then writes level progress and gold
 * into this object's GUIText.
 */
using UnityEngine;



public class MainScore : MonoBehaviour
{
	private GameObject iMainScore;

	void Start()
	{
		iMainScore = GameObject.Find("MainScore");
		iMainScore.GetComponent<GUIText>().enabled = true;
		GlobalScript.SetScreenRatio(iMainScore);
		this.GetComponent<GUIText>().text = "Level " + GlobalScript.iPerformedLevels + " / " + GlobalScript.iMaxGameLevels + " and " + GlobalScript.iHighScore.ToString() + " Gold";
	}
	
	/// <summary>
	/// For example, 10 gives 10*3+14 = 44.
	/// </summary>
	public static int iData100(int iData)
	{
		return (iData * 3) + 14;
	}
}
