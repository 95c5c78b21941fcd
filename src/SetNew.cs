/*
 * Shows this object's renderer only if PlayerPrefs holds a key equal to the object's name.
 */
using UnityEngine;



public class SetNew : MonoBehaviour
{
	private void Start()
	{
		if (PlayerPrefs.HasKey(gameObject.name))
		{
			gameObject.GetComponent<Renderer>().enabled = true;
			return;
		}

		gameObject.GetComponent<Renderer>().enabled = false;
	}
}
