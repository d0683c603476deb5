/*
 * Each frame sets this camera's near clip plane from solo_vehicle's distance to the ground. The
 * plane is 0.02 below 0.5 and 0.2 at 0.5 or above.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Camera_Near_Change : MonoBehaviour
{
    public Camera_Near_Change()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Near the ground the closer plane keeps geometry between 0.02 and 0.2 from the camera
        // from being clipped away.
        if (((Solo_Behavior)solo_vehicle.GetComponent(typeof(Solo_Behavior))).distanceToGround < 0.5f)
        {
            transform.camera.nearClipPlane = 0.02f;
        }
        else
        {
            transform.camera.nearClipPlane = 0.2f;
        }
    }

    public virtual void Main()
    {
    }

    public Transform solo_vehicle;
}
