/*
 * Plays dustParticle each frame while speed is under 38 and back wheel A is sliding.
 */
using UnityEngine;

public class DustEffect : MonoBehaviour
{
	ParticleSystem dustFX = null;

	void Awake()
	{
		dustFX = GameObject.Find("dustParticle").GetComponent<ParticleSystem>();
	}

	void Update()
	{
		if (GlobalScript.CurrentSpeed < 38 && CarController2D.bBackWheelASliding == true && dustFX)
		{	
			dustFX.Play();
		}
	}
}
