/*
 * Each frame while the speed is under 30, plays the scrapParticleB system if CarController2D
 * reports back wheel B sliding.
 */
using UnityEngine;



public class ScrapEffectB : MonoBehaviour
{
	private ParticleSystem scrapFX;
	
	private void Awake()
	{
		scrapFX = GameObject.Find("scrapParticleB").GetComponent<ParticleSystem>();
	}
	
	private void Update()
	{
		if (GlobalScript.CurrentSpeed < 30.0f)
		{
			if (CarController2D.bBackWheelBSliding)
				if (scrapFX)
					scrapFX.Play();
		}
	}
}
