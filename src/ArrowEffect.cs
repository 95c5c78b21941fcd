/*
 * On its first trigger contact with a Vehicle- or Wheel-tagged collider, it plays a random clip
 * and spawns the collision effect at a random z angle. It also moves and fires a shared scene
 * explosion, then rises until it is removed.
 */
using UnityEngine;

public class ArrowEffect : MonoBehaviour
{
    public GameObject CollisonEffect;
	private ParticleSystem explosionFX;    
	public AudioClip[] collisionClips;
	private bool bUp = false;
	private float fYPos = 0;
	
    void Start ()
    {
		explosionFX = GameObject.Find("explosionParticle").GetComponent<ParticleSystem>();
		fYPos = transform.position.y;
    }//Start
    
    void Update ()
    {
		if(bUp)
		{
			float Ypos = transform.position.y + 0.3f;
			transform.position = new Vector3(transform.position.x,Ypos, transform.position.z);
			// Rising 0.3 per frame from the y taken in Start, it passes 10 units on the 34th frame
			// and is destroyed.
			if(transform.position.y - fYPos > 10)
				Destroy(gameObject);
		}
    }//Update
    
    void OnTriggerEnter2D(Collider2D other)
    {
		if(!bUp)
		{
			
			if(other.tag == "Vehicle" || other.tag == "Wheel")
			{
				int rN = UnityEngine.Random.Range(0, collisionClips.Length);
				AudioSource.PlayClipAtPoint(collisionClips[rN], transform.position);

				Quaternion q = Quaternion.Euler(0.0f,0.0f, UnityEngine.Random.Range(0.0f, 360.0f));
				Instantiate(CollisonEffect, transform.position, q);
				explosionFX.transform.position = transform.position;
				explosionFX.Play();
				
				bUp = true;
			}
			
		}
    }//triggerEnter
    
}//Class
