/*
 * Stops this AudioSource on any frame where GlobalScript.bGameExit is set.
 */
using UnityEngine;

public class SoundOFF : MonoBehaviour
{	
	void Update()
	{
		if (GlobalScript.bGameExit)
			GetComponent<AudioSource>().Stop();
	}
}
