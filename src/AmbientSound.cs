/*
 * Fades the attached audio source as the global speed rises: speed 4 gives volume 0.6, and above
 * 10 the volume holds at 0.1.
 */
using UnityEngine;

public class AmbientSound : MonoBehaviour
{
    private AudioSource iAudio;

    void Start ()
    {
        iAudio = gameObject.GetComponent<AudioSource>();
    }
	
	void Update ()
    {
        if(GlobalScript.CurrentSpeed > 10f)
            iAudio.volume = 0.1f;
        else
            iAudio.volume = 1 - GlobalScript.CurrentSpeed / 10;
	}
}
