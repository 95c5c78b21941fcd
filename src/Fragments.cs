/*
 * Swaps an intact object for a pre-placed broken version when a Vehicle or Wheel hits it faster
 * than DebrisMagnitude.
 */
using UnityEngine;

public class Fragments : MonoBehaviour
{
	public int DebrisMagnitude = 18; // default 18
	public GameObject FragmentsMain;
	public GameObject[] SubFragments;

	void Awake ()
	{
		// The broken version stays hidden until the swap.
		FragmentsMain.gameObject.SetActive(false);
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.relativeVelocity.magnitude > DebrisMagnitude) 
		{
			if (collision.gameObject.tag == "Vehicle" || collision.gameObject.tag == "Wheel")
			{
				print(collision.relativeVelocity.magnitude);
				// The pieces take this object's pose before it is hidden.
				FragmentsMain.gameObject.transform.position = gameObject.transform.position;
				FragmentsMain.gameObject.transform.rotation = gameObject.transform.rotation;

				gameObject.SetActive(false);
				FragmentsMain.gameObject.SetActive(true);

				for (int i = 0; i < SubFragments.Length; i++)
				{
					// Each piece inherits 60% of the hit's relative velocity plus a random impulse
					// of up to 5 on each axis.
					SubFragments[i].GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity * 0.6f;
					SubFragments[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-5f, 5f), Random.Range(-5f, 5f)), ForceMode2D.Impulse);
				}

			}
		}
	}
}
