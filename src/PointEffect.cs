/*
 * A pickup that reacts to a Vehicle- or Wheel-tagged collider. It plays a random clip, spawns an
 * effect, moves the shared explosion particle to itself and adds its points to Score.iScore. It
 * then rises each frame and destroys itself once it is more than 10 units above its start. A
 * negative point value ends the game instead and saves level and gold progress to PlayerPrefs.
 */
using UnityEngine;



public class PointEffect : MonoBehaviour
{
	public int iPoint = 1;
	public GameObject CollisonEffect;
	private ParticleSystem explosionFX;
	public AudioClip[] collisionClips;
	private bool bUp = false;
	private float fYPos;
	

	void Start()
	{
		explosionFX = GameObject.Find("explosionParticle").GetComponent<ParticleSystem>();
		fYPos = transform.position.y;
	}

	void Update()
	{
		// Rises 0.3 units per frame, so it passes 10 units after 34 frames.
		if (bUp)
		{
			float newYPos = transform.position.y + 0.3f;
			transform.position = new Vector3(transform.position.x, newYPos, transform.position.z);
			
			if (transform.position.y - fYPos > 10)
				Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// bUp is set on the first hit, so later triggers are ignored.
		if (!bUp)
		{
			if (other.tag == "Vehicle" || other.tag == "Wheel")
			{
				int index = Random.Range(0, collisionClips.Length);
				AudioSource.PlayClipAtPoint(collisionClips[index], transform.position);
				
				Quaternion rotation = Quaternion.Euler(0, 0, Random.Range(0.0f, 360.0f));
				Instantiate(CollisonEffect, transform.position, rotation);
				
				explosionFX.transform.position = transform.position;
				explosionFX.Play();
				
				bUp = true;

				// Negative values add nothing; e.g. iPoint -1 adds 0 and triggers the game-over
				// block below.
				Score.iScore += (iPoint > 0 ? iPoint : 0);
				
				if (iPoint < 0)
				{
					//NOTE: GAME OVER
					GlobalScript.bGameOver = true;
					GlobalScript.bGameComplete = true;
					
					// The level key is written only if it is absent.
					if (!PlayerPrefs.HasKey(GlobalScript.sCurrentLevel))
					{
						PlayerPrefs.SetInt(GlobalScript.sCurrentLevel, 1);
					}
					
					if (PlayerPrefs.HasKey(GlobalScript.sCurrentLevel + "_new"))
					{
						//NOTE: Level is NOT new anymore.
						PlayerPrefs.DeleteKey(GlobalScript.sCurrentLevel + "_new");
					}
					
					if (PlayerPrefs.HasKey(GlobalScript.sCurrentLevel + "_mod"))
					{
						//NOTE: Level is NOT mod anymore.
						PlayerPrefs.DeleteKey(GlobalScript.sCurrentLevel + "_mod");
					}
					
					PlayerPrefs.SetInt(GlobalScript.sCurrentLevel+"_checkmark", 1);
					
					GlobalScript.iHighScore += Score.iScore;
					PlayerPrefs.SetInt("iHighScore", GlobalScript.iHighScore);
					
					GlobalScript.iHSData100 = Score.iData100(GlobalScript.iHighScore);
					PlayerPrefs.SetInt("iHSData100", GlobalScript.iHSData100);
					
					GlobalScript.iHSData200 = ScoreShadow.iData200(GlobalScript.iHighScore);
					PlayerPrefs.SetInt("iHSData200", GlobalScript.iHSData200);
					
					// Derived from the same gold total; e.g. 10 gives 44 + 64 + 14 = 122.
					GlobalScript.iHSData300 = Score.iData100(GlobalScript.iHighScore) + ScoreShadow.iData200(GlobalScript.iHighScore) + 14;
					PlayerPrefs.SetInt("iHSData300", GlobalScript.iHSData300);
					
					PlayerPrefs.Save();
					
					GlobalScript.LoadPerformedLevels();
					
					CarController2D.xShowAd();
				}
			}
		}
	}
}
