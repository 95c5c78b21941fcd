/*
 * Counts frames over windows of about one second and shows the count in a GUIText. The object
 * deactivates itself unless GlobalScript.bAllwaysShowFPS is set.
 */
using UnityEngine;



public class ShowFPS : MonoBehaviour
{
	private float timeA;
	private int fps;
	private int lastFPS = 59;

	private void Awake()
	{
		if (!GlobalScript.bAllwaysShowFPS)
			TurnOff();
	}

	private void Start()
	{
		timeA = Time.timeSinceLevelLoad;
	}
	
	private void Update()
	{
		if (Time.timeSinceLevelLoad - timeA <= 1)
		{
			fps++;
		}
		else
		{
			// The +1 counts the frame that closes the window.
			lastFPS = fps + 1;
			timeA = Time.timeSinceLevelLoad;
			fps = 0;
			GetComponent<GUIText>().text = "fps:"+lastFPS;
		}
	}
	
	public void TurnOff()
	{
		gameObject.SetActive(false);
	}
}
