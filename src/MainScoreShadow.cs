/*
 * At start, enables and scales the object named MainScoreShadow and clears this object's GUIText.
 */
using UnityEngine;



public class MainScoreShadow : MonoBehaviour
{
	private GameObject iMainScoreShadow;

	void Start()
	{
		iMainScoreShadow = GameObject.Find("MainScoreShadow");
		iMainScoreShadow.GetComponent<GUIText>().enabled = true;
		GlobalScript.SetScreenRatio(iMainScoreShadow);
		this.GetComponent<GUIText>().text = "";
	}
	
	/// <summary>
	/// For example, 10 gives 10*5+14 = 64.
	/// </summary>
	public static int iData200(int iData)
	{
		return (iData * 5) + 14;
	}
}
