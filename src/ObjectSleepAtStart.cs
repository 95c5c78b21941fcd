/*
 * Optionally freezes a 2D body at load by zeroing its gravity and putting it to sleep, then
 * restores the saved gravity scale on its first collision.
 */
using UnityEngine;



public class ObjectSleepAtStart : MonoBehaviour
{   
	[SerializeField]
	private bool SleepAtStart = true;

	private float fGravityScale = 1.0f;
	public bool bScoreCount;
	

	private void Awake()
	{
		// Read before zeroing so the collision handler can restore it.
		fGravityScale = gameObject.GetComponent<Rigidbody2D>().gravityScale;

		if (SleepAtStart)
		{
			gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.0f;
			gameObject.GetComponent<Rigidbody2D>().sleepMode = RigidbodySleepMode2D.StartAsleep;
			gameObject.GetComponent<Rigidbody2D>().Sleep();
		}
	}
	
	private void OnCollisionEnter2D(Collision2D collision)
	{
		gameObject.GetComponent<Rigidbody2D>().gravityScale = fGravityScale;
	}
}
