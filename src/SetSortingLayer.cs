/*
 * At start, assigns this renderer the sorting layer name set in the inspector.
 */
using UnityEngine;



public class SetSortingLayer : MonoBehaviour
{
	public string sortingLayerName;

	void Start()
	{       
		GetComponent<Renderer>().sortingLayerName = sortingLayerName;
	}
}
