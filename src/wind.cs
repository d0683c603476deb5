/*
 * Pushes this rigidbody each physics step with a fixed wind plus drag proportional to its
 * velocity.
 */
using System;
using UnityEngine;

[System.Serializable]
public class wind : MonoBehaviour
{
	public float wind_direction;
	public float wind_force;
	public Vector3 wind_vector;
	public Vector3 quadcopter_velocity;
	public virtual void Start()
	{
		// 45 degrees gives a vector of about (0.707, 0, 0.707) and overrides any inspector value.
		wind_direction = 45;
		wind_vector = new Vector3(
											Mathf.Sin(Mathf.Deg2Rad * wind_direction),
											0,
											Mathf.Cos(Mathf.Deg2Rad * wind_direction));
	}
	
	public virtual void FixedUpdate()
	{
		quadcopter_velocity = rigidbody.velocity;
		rigidbody.AddForce((wind_vector - quadcopter_velocity * 0.1f) * wind_force);
	}
	
	public virtual void Main()
	{
	}
	
	public wind()
	{
	}
}
