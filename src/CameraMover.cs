/*
 * Sets the global camera offset to AdditionalDistance when any 2D collider enters the trigger, and
 * clears it on exit.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{
    [SerializeField]
    private float AdditionalDistance = 10.0f;
    
    void OnTriggerEnter2D(Collider2D other)
    {
        GlobalScript.fCameraMover = AdditionalDistance;
    }
    
    void OnTriggerExit2D(Collider2D other)
    {
        GlobalScript.fCameraMover = 0.0f;
    }
}
