/*
 * Breaks this object apart on a fast Vehicle or Wheel hit by instantiating four copies of each
 * prefab in iFragments nearby, throwing every piece, and then deactivating the original. Unlike
 * Fragments, the pieces are created at impact rather than pre-placed, so each breaking hit makes
 * four new objects per prefab.
 */
using UnityEngine;

public class Fragments_old : MonoBehaviour
{
	public int DebrisMagnitude = 18; // default 18
	public GameObject[] iFragments;

 
	/// <summary>
	/// Holds each piece's random spin about z; the initial zero value is always overwritten before
	/// use.
	/// </summary>
	Quaternion randomRotation = Quaternion.Euler(0,0,0);
	/// <summary>
	/// The loop index is kept as a field and carries no meaning between hits.
	/// </summary>
	int i;

	void OnCollisionEnter2D(Collision2D collision)
	{
		// DebrisMagnitude is an int, so the impact speed is compared against a whole-number
		// threshold such as 18.
		if (collision.relativeVelocity.magnitude > DebrisMagnitude) 
		{
			if (collision.gameObject.tag == "Vehicle" || collision.gameObject.tag == "Wheel")
			{
				// With three prefabs, this loop creates twelve pieces.
				for (i = 0; i < iFragments.Length; i++)
				{	
					randomRotation = Quaternion.Euler(0,0,Random.Range(0f, 360f));
					// Each piece spawns within ±2 on x and ±1 on y of this object, at the same z.
					GameObject Frag = (GameObject)Instantiate(iFragments[i], new Vector3(gameObject.transform.position.x + 
					                                     Random.Range(-2f, 2f),
					                                     gameObject.transform.position.y + 
					                                     Random.Range(-1f, 1f),
					                                     gameObject.transform.position.z), randomRotation);
					// Each piece gets a random impulse of up to 5 on each axis.
					Frag.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					// Pieces fly opposite the relative velocity at a fifth of its speed; for
					// example, (10,0) gives (-2,0).
					Frag.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity * -0.2f;
					// Frag - 2 piece
					randomRotation = Quaternion.Euler(0,0,Random.Range(0f, 360f));
					// The second, third and fourth copies repeat the same placement, spin, impulse
					// and velocity, each with fresh random values.
					GameObject Frag2 = (GameObject)Instantiate(iFragments[i], new Vector3(gameObject.transform.position.x + 
					                                                                   Random.Range(-2f, 2f),
					                                                                   gameObject.transform.position.y + 
					                                                                   Random.Range(-1f, 1f),
					                                                                   gameObject.transform.position.z), randomRotation);
					Frag2.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					Frag2.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity * -0.2f;
					// Frag - 3 piece
					randomRotation = Quaternion.Euler(0,0,Random.Range(0f, 360f));
					GameObject Frag3 = (GameObject)Instantiate(iFragments[i], new Vector3(gameObject.transform.position.x + 
					                                                                   Random.Range(-2f, 2f),
					                                                                   gameObject.transform.position.y + 
					                                                                   Random.Range(-1f, 1f),
					                                                                   gameObject.transform.position.z), randomRotation);
					Frag3.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					Frag3.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity * -0.2f;
					// Frag - 4 piece
					randomRotation = Quaternion.Euler(0,0,Random.Range(0f, 360f));
					GameObject Frag4 = (GameObject)Instantiate(iFragments[i], new Vector3(gameObject.transform.position.x + 
					                                                                   Random.Range(-2f, 2f),
					                                                                   gameObject.transform.position.y + 
					                                                                   Random.Range(-1f, 1f),
					                                                                   gameObject.transform.position.z), randomRotation);
					Frag4.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f)), ForceMode2D.Impulse);
					Frag4.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity * -0.2f;
				}
				print(collision.relativeVelocity.magnitude);
				// Deactivating the original leaves only the pieces; it is hidden rather than
				// destroyed.
				gameObject.SetActive(false);
			}
		}
		
	}
}
