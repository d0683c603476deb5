/*
 * Pushes three boats forward and turns them every frame through their rigidbodies. Boat_1 gets
 * three times the force and torque of Boat_2 and Boat_3.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Boat_Control : MonoBehaviour
{
    public Boat_Control()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void LateUpdate()
    {
        // The forward force is multiplied by the frame time, so it adds up to about 15000 per
        // second whatever the frame rate.
        Boat_1.rigidbody.AddRelativeForce(0, 0, (15000) * Time.deltaTime);
        // Only the z argument, which is 0, is multiplied by deltaTime. The yaw torque of -150 is
        // applied in full on every frame.
        Boat_1.rigidbody.AddRelativeTorque(0, (-(150)), (0) * Time.deltaTime);
        Boat_2.rigidbody.AddRelativeForce(0, 0, (5000) * Time.deltaTime);
        Boat_2.rigidbody.AddRelativeTorque(0, (-(50)), (0) * Time.deltaTime);
        Boat_3.rigidbody.AddRelativeForce(0, 0, (5000) * Time.deltaTime);
        Boat_3.rigidbody.AddRelativeTorque(0, (-(50)), (0) * Time.deltaTime);
    }

    public virtual void Main()
    {
    }

    public Transform Boat_1;

    public Transform Boat_2;

    public Transform Boat_3;
}
