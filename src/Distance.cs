/*
 * Hides the renderer whenever the main camera is more than 64 units away and shows it otherwise.
 */
using UnityEngine;

public class Distance : MonoBehaviour 
{
	void LateUpdate ()
	{
		if (Vector3.Distance(Camera.main.transform.position, transform.position) > 64)
		{
			gameObject.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			gameObject.GetComponent<Renderer>().enabled = true;
		}
	}
}
