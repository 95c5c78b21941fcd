/*
 * On load, plays one randomly chosen clip from soundClips at this object's position.
 */
using UnityEngine;

public class StartEngineSound : MonoBehaviour
{
	public AudioClip[] soundClips;

	private void Awake()
	{
		int index = Random.Range(0, soundClips.Length);
		AudioSource.PlayClipAtPoint(soundClips[index], transform.position);
	}
}
