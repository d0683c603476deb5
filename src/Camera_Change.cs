/*
 * Holds a gimbal-camera flag that Start sets to true and Camera_Gimbal flips on each call. The
 * other fields are not read by these methods.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Camera_Change : MonoBehaviour
{
    public Camera_Change()
    {
    }

    public virtual void Start()
    {
        cam_change_gimbal = true;
    }

    public virtual void LateUpdate()
    {
    }

    public virtual void Camera_Gimbal()
    {
        // Each call toggles the flag, so two calls restore the previous state.
        cam_change_gimbal = !cam_change_gimbal;
    }

    public virtual void Main()
    {
    }

    public Transform Camera_Human;

    public Transform Camera_Zoom;

    public Transform Camera_gimbal;

    public Transform camera_display_text;

    public bool cam_change_gimbal;

    public Transform solo_vehicle;

    public Transform GUI_size_value;

    public float multi;
}
