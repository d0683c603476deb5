/*
 * Reloads the first scene when a ray cast from this camera at a left click hits an object with the
 * sensor's name.
 */
using System;
using UnityEngine;

[System.Serializable]
public class reset : MonoBehaviour
{
	public bool touch_started;
	public Transform reset_touch_sensor;
	public string touch_sensor_name;
	public virtual void Start()
	{
		// Caches the name so that each click needs only a string comparison.
		touch_sensor_name = reset_touch_sensor.gameObject.name;
	}
	
	public virtual void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			var ray = camera.ScreenPointToRay(Input.mousePosition);
			var hit = default(RaycastHit);
			if(Physics.Raycast(ray,out hit,100))
			{
				if(hit.collider.gameObject.name.Equals(touch_sensor_name))
				{
					execute_touch(hit.collider.gameObject.name);
				}
			}
		}
	}
	
	public virtual void execute_touch(string name)
	{
		// Loads scene index 0 whatever name is passed.
		Application.LoadLevel(0);
	}
	
	public virtual void Main()
	{
	}
	
	public reset()
	{
	}
}
