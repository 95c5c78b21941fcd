/*
 * Same as DustEffect, but for dustParticleB and back wheel B sliding below speed 38.
 */
using UnityEngine;

public class DustEffectB : MonoBehaviour
{
	ParticleSystem dustFX = null;
	
	void Awake()
	{
		dustFX = GameObject.Find("dustParticleB").GetComponent<ParticleSystem>();
	}
	
	void Update()
	{
		if (GlobalScript.CurrentSpeed < 38 && CarController2D.bBackWheelBSliding == true && dustFX)
		{	
			dustFX.Play();
		}
	}
}
