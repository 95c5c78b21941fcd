/*
 * At start, applies the sorting layer name and order from the inspector to this renderer.
 */
using UnityEngine;



public class SetSortingLayerAndOrder : MonoBehaviour
{
	public string sortingLayerName;
	public int sortingOrder = 0;

	void Start()
	{       
		GetComponent<Renderer>().sortingLayerName = sortingLayerName;
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
}
