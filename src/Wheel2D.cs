using UnityEngine;

/// <summary>
/// Wheel of a CarController2D: tells its car while it touches the ground, and along which
/// direction the drive force pushes.
/// </summary>
public class Wheel2D : MonoBehaviour {

	// Wheel types, the car's FrontWheelA, BackWheelA and BackWheelB
	public enum WheelTyp {FrontWheelA, BackWheelA, BackWheelB}
	public WheelTyp WheelType; // Set by CarController2D.ConfigureWheels

	// The car's GameObject, set by CarController2D.ConfigureWheels
	public GameObject CarController;

	// Own damper settings, used instead of the car's when UseThisSettings is set
	public bool UseThisSettings = false;
	public float DamperSize = 0.1f; // Set damper size (suspension)
	public float DamperStiffness = 6f; // Set damper stiffness (suspension)

	// Grounded: drive along the ground
	void OnCollisionStay2D (Collision2D col){
		Wheel wheel = CarWheel();
		wheel.IsGrounded = true;

		// The first contact's normal turned a quarter turn clockwise: (0, 1) gives (1, 0)
		Vector2 normal = col.contacts[0].normal;
		wheel.VectorForce = new Vector2(normal.y, -normal.x).normalized;
	}

	void OnCollisionExit2D (Collision2D col){
		CarWheel().IsGrounded = false;
	}

	// The car's Wheel of this wheel's type
	Wheel CarWheel(){
		CarController2D car = CarController.GetComponent<CarController2D>();
		if (WheelType == WheelTyp.FrontWheelA) { return car.FrontWheelA; }
		if (WheelType == WheelTyp.BackWheelA) { return car.BackWheelA; }
		return car.BackWheelB;
	}
}
