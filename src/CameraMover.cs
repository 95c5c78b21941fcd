using UnityEngine;

/// <summary>
/// While another collider is inside this trigger the camera gets extra distance; leaving resets it
/// to 0 even if another zone still overlaps.
/// </summary>
public class CameraMover : MonoBehaviour
{
    [SerializeField]
    private float AdditionalDistance = 10.0f;
    
    /// <summary>
    /// The 3D callback only fires for 3D colliders, not 2D ones.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        GlobalScript.fCameraMover = AdditionalDistance;
    }
    
    void OnTriggerExit(Collider other)
    {
        GlobalScript.fCameraMover = 0.0f;
    }
}
