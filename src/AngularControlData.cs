/*
 * Serializable settings holder edited in the Inspector; it has no behaviour beyond the default
 * values shown.
 */
using UnityEngine;

[System.Serializable]
public class AngularControlData {
    public bool AlwaysControl = false;
    public bool DeadZone = false;
    public float AngularVelocityForce = 80.0f;
    public Vector2 DeadZoneAngle = new Vector2(90, 270);
    public float TimeToDeath = 3;
}
