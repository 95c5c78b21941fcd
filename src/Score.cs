/*
 * Holds the run's score in a static field that other scripts add to, resets it at start and
 * refreshes the GUIText only when it changes.
 */
using UnityEngine;



public class Score : MonoBehaviour
{
	public static int iScore;
	private int previousScore;
	
	void Start()
	{
		iScore = 0;
		previousScore = 0;  
		GetComponent<GUIText>().text = iScore.ToString();
	}

	void Update()
	{
		if (previousScore != iScore)
		{
			GetComponent<GUIText>().text = iScore.ToString();
			previousScore = iScore;
		}
	}

	public static int iData100(int iData)
	{
		return (iData * 3) + 14;
	}
}
