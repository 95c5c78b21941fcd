/*
 * Plays a random collision sound and spawns two effects at the first contact point, at most once
 * per 0.15 s. Hard hits set a shared flag to change the car skin.
 */
using UnityEngine;

public class CollisionEffect : MonoBehaviour
{
	public float DebrisMagnitude = 30f; // default 30f
	public GameObject CollisonEffect;
	public GameObject explosionFX;
	public AudioClip[] collisionClips;
	float startTime;
	void Awake ()
	{	
		// Durability raises the hard-hit threshold: with 30 and durability 0.5, a hit must exceed
		// 45.
		DebrisMagnitude = DebrisMagnitude * (1 + GlobalScript.fVehicleDurability);
		print("DebrisMagnitude: " + DebrisMagnitude);
	}
	

 	void OnCollisionEnter2D(Collision2D collision)
 	{
		// Wheel and Weight contacts are ignored, and empty contact lists are skipped because
		// contacts[0] is read next.
		if (collision.gameObject.tag != "Wheel" && 
			collision.gameObject.tag != "Weight" &&
			collision.contacts.Length != 0)
		{
			ContactPoint2D contact = collision.contacts[0];
			if((Time.time - startTime) > 0.15f) // delay between collision sounds
			{
				int randomIndex = Random.Range(0, collisionClips.Length);
				AudioSource.PlayClipAtPoint(collisionClips[randomIndex], transform.position);
				startTime = Time.time;

				var rotation1 = Quaternion.Euler(0,0,Random.Range(0f, 360f));
				Instantiate(CollisonEffect, contact.point, rotation1);

				rotation1 = Quaternion.Euler(0,0,Random.Range(0f, 360f));
				Instantiate(explosionFX, contact.point , rotation1);
			}

			print(collision.relativeVelocity.magnitude);
			// LightObject hits never trigger the skin change.
			if (collision.relativeVelocity.magnitude > DebrisMagnitude && collision.gameObject.tag != "LightObject") 
			{
				GlobalScript.bChangeCarLastSkin = true;
			}
		} 
	}
}
