using UnityEngine;

public class DrawLine : MonoBehaviour
{
	private LineRenderer iLineRenderer; //the line rendering component
	public Transform origin; //you could also set the transform from the inspector in the beginning
	public Transform destination; //the destination should also be set in the inspector in the beginning
	
	void Start()
	{
		// origin and destination must be assigned before the first Update, or reading their
		// positions throws.
		iLineRenderer = GetComponent<LineRenderer>(); //set the renderer to look for the actual component of type line renderer
	}
	
	void Update()
	{
		//because the player moves around, we need to check the current position
		Vector3 tmpOrigin = origin.position; 
		Vector3 tmpDestination = destination.position;
		// Both ends are re-read every frame, so the line follows moving transforms.
		iLineRenderer.SetPosition(0,tmpOrigin); //set the line position (2 positions means always, start and end point)
		iLineRenderer.SetPosition(1,tmpDestination);		
	}	
}
