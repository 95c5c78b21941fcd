/*
 * Enables the first vehicle's controller, and each physics step eases the main camera after it,
 * leading sideways with x velocity and pulling back with speed. On game over, completion, a crash
 * or exit, the zoom settles near 0.02 and GlobalScript.fCameraMover is zeroed. It also writes the
 * vehicle's speed to GlobalScript.CurrentSpeed.
 */
using UnityEngine;



public class Vehicles2D : MonoBehaviour
{
	public GameObject[] Vehicles;
	private GameObject _currentVehicle;
	private float fXNow = 5.0f;
	private float fZNow = 5.0f;
	private float fDivider = 5.0f;
	private float fZNowRounded;
	private float fZCameraMover;

	private void Start()
	{
		SetControls(0);
		
		if (Random.Range(-5.0f, 5.0f) < 0.0f)
			fXNow = -5.0f;
		if (Random.Range(-5.0f, 5.0f) < 0.0f)
			fZNow = -5.0f;
		
		// Later checks override earlier ones: e.g. MaxSpeed 100 gives 6, 50 gives 5.5 and 10 gives
		// 1.4.
		if (GlobalScript.MaxSpeed >= 80.0f)
		{
			fDivider = GlobalScript.MaxSpeed * 0.06f;
		}

		if (GlobalScript.MaxSpeed < 80.0f)
		{
			fDivider = GlobalScript.MaxSpeed * 0.11f;
		}

		if (GlobalScript.MaxSpeed < 20.0f)
		{
			fDivider = GlobalScript.MaxSpeed * 0.14f;
		}
	}

	private void FixedUpdate()
	{
		//-- CAMERA--
		if (_currentVehicle != null)
		{
			// Moves 2.5% of the gap toward velocity.x / fDivider each step; e.g. velocity 12,
			// divider 6 and fXNow 0 give 0.05.
			if (fXNow < _currentVehicle.GetComponent<Rigidbody2D>().velocity.x/fDivider)
				fXNow += (_currentVehicle.GetComponent<Rigidbody2D>().velocity.x/fDivider - fXNow) * 0.025f;
			
			if (fXNow > _currentVehicle.GetComponent<Rigidbody2D>().velocity.x/fDivider)
				fXNow -= (fXNow - _currentVehicle.GetComponent<Rigidbody2D>().velocity.x/fDivider) * 0.025f;

			GlobalScript.CurrentSpeed = _currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude;
		

			// Subtracting and then adding back 0.02 holds fZNow just above 0.02 once it gets
			// there; e.g. 0.03 goes to 0.01 and back.
			if (GlobalScript.bGameOver || GlobalScript.bGameComplete || GlobalScript.bCarCrashed || GlobalScript.bGameExit)
			{
				//NOTE: NEAR TO 0.02
				if(fZNow > 0.02f)
					fZNow -= 0.02f;
				
				//NOTE: NEAR TO 0.02
				if(fZNow < 0.02f)
					fZNow += 0.02f;
				
				GlobalScript.fCameraMover = 0;
			}
			else
			{
				// The zoom target is speed / (2 * fDivider), approached by 1% of the gap per step.
				if (fZNow < _currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude/(fDivider * 2.0f))
				{
					fZNow += (_currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude/(fDivider * 2.0f) - fZNow) * 0.01f;
				}
				
				if (fZNow > _currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude/(fDivider * 2.0f))
				{
					fZNow -= (fZNow - _currentVehicle.GetComponent<Rigidbody2D>().velocity.magnitude/(fDivider * 2.0f)) * 0.01f;
				}
			}

			if (Mathf.Abs(GlobalScript.fCameraMover - fZCameraMover) > 0.01f)
			{
				if (fZCameraMover < GlobalScript.fCameraMover)
				{
					fZCameraMover += ((GlobalScript.fCameraMover - fZCameraMover) * 0.02f);
				}
				else if (fZCameraMover > GlobalScript.fCameraMover)
				{
					fZCameraMover -= ((fZCameraMover - GlobalScript.fCameraMover) * 0.02f);
				}
			}
			
			// Rounds to two decimals, e.g. 1.2345 becomes 123.45, then 123, then 1.23.
			fZNowRounded = (fZNow + fZCameraMover) * 100.0f;
			fZNowRounded = Mathf.Round(fZNowRounded);
			fZNowRounded = fZNowRounded / 100.0f;
			
			// Camera z is -9 minus the rounded zoom, so a larger value moves it farther back.
			Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(_currentVehicle.transform.position.x + fXNow, _currentVehicle.transform.position.y, -9 - fZNowRounded), Time.deltaTime * 30);
			
			if (GlobalScript.iFXSounds > 0)
				GlobalScript.iFXSounds--;
		}
	}

	private void SetControls(int id)
	{
		for (int i = 0; i < Vehicles.Length; ++i)
		{
			if (i == id)
			{
				Vehicles[i].GetComponent<CarController2D>().Enabled = true;
				_currentVehicle = Vehicles[i];
			}
			else
			{
				Vehicles[i].GetComponent<CarController2D>().Enabled = false;
			}
		}
	}
}
