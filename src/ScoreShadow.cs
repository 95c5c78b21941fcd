/*
 * Mirrors Score.iScore into this GUIText every frame.
 */
using UnityEngine;

public class ScoreShadow : MonoBehaviour
{
	void Update()
	{
		GetComponent<GUIText>().text = Score.iScore.ToString();
	}
	
	public static int iData200(int iData)
	{
		return (iData * 5) + 14;
	}
}
