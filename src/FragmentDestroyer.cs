/*
 * Plays a random collision sound through a shared sound counter, then deactivates the fragment a
 * random 2–6 s after that sound.
 */
using UnityEngine;

public class FragmentDestroyer : MonoBehaviour
{
	private float destroyTime = 2f;
	public GameObject destroyEffect;
	
	public AudioClip[] audioClips;
	
	float startTime;

	void Awake ()
	{
		destroyTime = Random.Range(2f, 6f);
	}
	
	void OnCollisionEnter2D(Collision2D collision) 
	{
		// Allows at most one sound per second per fragment, and none once GlobalScript.iFXSounds
		// reaches 3.
		if (audioClips.Length != 0 && Time.time - startTime > 1) //added for sound
		{
			if (GetComponent<Renderer>().isVisible && GlobalScript.iFXSounds < 3)
			{
				int iRandom = Random.Range(0, audioClips.Length);
				AudioSource.PlayClipAtPoint(audioClips[iRandom], transform.position);
				startTime = Time.time;
				GlobalScript.iFXSounds++;
			}
		}
	}
	
	void Update()
	{
		// startTime stays 0 until a sound plays, so a silent fragment is never deactivated.
		if (Time.time - startTime > destroyTime && startTime != 0)
		{
			if (GetComponent<Renderer>().isVisible)
	  		{
				var rotation1 = Quaternion.Euler(0,0,Random.Range(0f, 360f));
		  		Instantiate(destroyEffect, transform.position, rotation1);
	  		}
			gameObject.SetActive(false);
		}
	}
}
