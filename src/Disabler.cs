/*
 * Hides this object's renderer on Awake and leaves the object itself active.
 */
using UnityEngine;

public class Disabler : MonoBehaviour
{
	void Awake ()
	{
		gameObject.GetComponent<Renderer>().enabled = false;
	}
}
