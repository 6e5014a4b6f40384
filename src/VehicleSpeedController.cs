/*
 * Keeps a vehicle near a squared speed of 10 by setting both wheels to reverse torque above it and
 * forward torque below it. Stop lowers the cap to 0.1, so the same loop brakes the vehicle almost
 * to a halt.
 */
using UnityEngine;

public class VehicleSpeedController : MonoBehaviour
{
	public WheelCollider FrontWheel;
	public WheelCollider BackWheel;

	public float speed;
    private float maxSpeed = 10;
    private float acceleration = 100;

	void Start()
	{
	}

	void Update() 
	{
		speed = rigidbody.velocity.sqrMagnitude;
		if(speed > maxSpeed)
		{
		FrontWheel.motorTorque = -acceleration;
		BackWheel.motorTorque = -acceleration;
		}
		else
		{
		FrontWheel.motorTorque = acceleration;
		BackWheel.motorTorque = acceleration;
        }
  	}
  	
  	void Stop()
  	{
  		maxSpeed = 0.1f;
  	}
}
