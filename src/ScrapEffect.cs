/*
 * Each frame while the speed is under 30, plays the scrapParticle system if CarController2D
 * reports back wheel A sliding.
 */
using UnityEngine;



public class ScrapEffect : MonoBehaviour
{
	private ParticleSystem scrapFX;

	private void Awake()
	{
		scrapFX = GameObject.Find("scrapParticle").GetComponent<ParticleSystem>();
	}
	
	private void Update()
	{
		if (GlobalScript.CurrentSpeed < 30.0f)
		{
			if (CarController2D.bBackWheelASliding)
				if (scrapFX)
					scrapFX.Play();
		}
	}
}
