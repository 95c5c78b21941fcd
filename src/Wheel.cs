/*
 * Serializable per-wheel data record holding the object, pivot, ground state, force and mass
 * values, with no logic.
 */
using System;
using UnityEngine;

[Serializable]
public class Wheel
{
    public GameObject WheelObj;
    public Transform WheelPivot;
    public bool IsGrounded;
    public Vector2 VectorForce;
    public float CurWheelTorque;
    public float WheelStoredForce;
    public float DefaultMass;
}
