/*
 * Shows GlobalScript.iHighScore as "N Gold" text and rebuilds the string only when the value
 * changes.
 */
using UnityEngine;

public class CurrentPosition : MonoBehaviour {

	public static int iMainScore;
	int previousMainScore;

	// Use this for initialization
	void Start () 
	{
		iMainScore = GlobalScript.iHighScore;
		GetComponent<GUIText>().text = iMainScore.ToString ();
		GetComponent<GUIText>().text += " Gold";
	}
	
	// Update is called once per frame
	void Update () 
	{
		iMainScore = GlobalScript.iHighScore;
		
		// previousMainScore starts at 0, so a score of 0 is drawn only by Start.
		if (previousMainScore != iMainScore)
		{
			GetComponent<GUIText>().text = iMainScore.ToString ();
			previousMainScore = iMainScore;
			GetComponent<GUIText>().text += " Gold";
		}
	}

	/// <summary>
	/// Returns iData*3+14; for example, 10 gives 44.
	/// </summary>
	public static int iData100 (int iData)
	{
		return (iData*3 + 14);
	}

}
