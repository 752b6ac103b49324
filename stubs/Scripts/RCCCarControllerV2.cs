// Stand-in for the third-party vehicle controller: the tuning values the game sets and the two resets it calls.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public Transform spawn_point;
	public Transform reposition_point;
	public float engineTorque, maxspeed, minEngineRPM, maxEngineRPM, brake;
	public bool useAccelerometerForSteer, steeringWheelControl;

	/// <summary>Puts the car at spawn_point and stops it.</summary>
	public void resetCar_at_CheckPoint()
	{
		transform.position = spawn_point.position;
		transform.rotation = spawn_point.rotation;
		Stop();
	}

	/// <summary>Puts the car at reposition_point when one is set, else upright where it is, and stops it.</summary>
	public void resetCarPosition()
	{
		if (reposition_point)
		{
			transform.position = reposition_point.position;
			transform.rotation = reposition_point.rotation;
		}
		else
		{
			Vector3 ahead = transform.rotation * Vector3.forward;
			transform.rotation = Quaternion.Euler(0f, (float)(System.Math.Atan2(ahead.x, ahead.z) * 180.0 / System.Math.PI), 0f);
		}
		Stop();
	}

	void Stop()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body)
		{
			body.velocity = Vector3.zero;
		}
	}
}
