/*
 * At start, puts the particle system's renderer on the sorting layer named in the inspector.
 */
using UnityEngine;



public class SetParticleSortingLayer : MonoBehaviour
{
	public string sortingLayerName;

	void Start()
	{
		ParticleSystem localParticleSystem = GetComponent<ParticleSystem>();
		
		localParticleSystem.GetComponent<Renderer>().sortingLayerName = sortingLayerName;
	}
}
