/*
 * Each frame pushes this object's rigidbody forward by speed_forward per second and yaws it by
 * speed_turn.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Boat_move : MonoBehaviour
{
    public Boat_move()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void LateUpdate()
    {
        rigidbody.AddRelativeForce(0, 0, (speed_forward) * Time.deltaTime);
        // speed_turn is not scaled by the frame time, so the total turning grows with the frame
        // rate.
        rigidbody.AddRelativeTorque(0, speed_turn, (0) * Time.deltaTime);
    }

    public virtual void Main()
    {
    }

    public int speed_forward;

    public int speed_turn;
}
