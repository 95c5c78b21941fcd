/*
 * Shows a one-time consent screen before moving to the scene at build index 1. On first launch,
 * Start swaps the plain loading image for the EU variant and shows the forward arrow. A touch that
 * begins on the large forward button records the iLoadingGrassGDPR key, saves PlayerPrefs and
 * loads scene 1. Once that key exists, Start skips the screen and loads scene 1 at once.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
	GameObject iLoadingGrass;
	GameObject iLoadingGrassEU;
	GameObject iButton_Forward;
	
	// save current ray on finger
	Ray iRay; 
	// save ray hit on the button
	RaycastHit iRaycastHit;

	GameObject iButton_Forward_Big;

	void Awake()
	{
		// Find returns null when no object has this name, so the following GetComponent line would
		// throw; the scene must contain all four named objects.
		iLoadingGrass     = GameObject.Find ("LoadingGrass");
		iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
		
		iLoadingGrassEU     = GameObject.Find ("LoadingGrassEU");
		iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = false;
		
		iButton_Forward = GameObject.Find ("xForward");
		iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;

		iButton_Forward_Big = GameObject.Find ("xForwardBig");
	}

	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.HasKey("iLoadingGrassGDPR"))
		{
			Application.LoadLevel(1);
		}
		
		else
		{
			// Keeps the display on while the screen waits for a tap.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = false;
			iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = true;
			
			iButton_Forward.gameObject.GetComponent<Renderer>().enabled = true;	
		}
	}
	
	void OnGUI()
	{
		// Only one- and two-finger touches are handled. With one finger, touch 0 is tested; with
		// two fingers, only touch 1 is tested, so a tap while another finger already rests on the
		// screen still counts.
		if (Input.touchCount > 0)
		{
			if (Input.touchCount == 1)
			{
				if (Input.GetTouch (0).phase == TouchPhase.Began)
				{
					if (iButton_Forward_Big.GetComponent< GUITexture >().HitTest (Input.GetTouch(0).position))
					{
						iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
						iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = false;
						iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;
						
						// The key is saved immediately so the consent is kept even if the app
						// stops during the scene load; Start checks this key on the next launch.
						PlayerPrefs.SetInt("iLoadingGrassGDPR", 1);
						PlayerPrefs.Save ();
						
						Application.LoadLevel(1);
						// OnGUI can run several times per frame, so returning right away stops
						// further work once the load is requested.
						return;
					}
				}
			}
			// second finger
			else if(Input.touchCount == 2)
			{
				if (Input.GetTouch(1).phase == TouchPhase.Began)
				{
					if (iButton_Forward_Big.GetComponent< GUITexture >().HitTest (Input.GetTouch(1).position))
					{
						iLoadingGrass.gameObject.GetComponent<Renderer>().enabled = true;
						iLoadingGrassEU.gameObject.GetComponent<Renderer>().enabled = false;
						iButton_Forward.gameObject.GetComponent<Renderer>().enabled = false;
						
						PlayerPrefs.SetInt("iLoadingGrassGDPR", 1);
						PlayerPrefs.Save ();
						
						Application.LoadLevel(1);
						return;
					}
				}
			}
		}
	}
	
	void xUpdate()
	{
		// check touches
		for ( int i = 0 ; i < Input.touchCount ; ++i)
		{
			if ( Input.GetTouch(i).phase == TouchPhase.Ended )
			{
				iRay = Camera.main.ScreenPointToRay (Input.GetTouch(i).position);
				iRaycastHit = new RaycastHit();
				if ( Physics.Raycast (iRay, out iRaycastHit) && iRaycastHit.transform.gameObject == iLoadingGrassEU)
				{
					Application.LoadLevel(1);
				}
			}
		}
	}

	void xFixedUpdate()
	{
		if (PlayerPrefs.HasKey("iLoadingGrassGDPR"))
		{
			Application.LoadLevel(1);
		}
	}
}
