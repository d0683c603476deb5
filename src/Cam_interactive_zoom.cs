/*
 * Keeps a reference to a vehicle transform. Its Start and LateUpdate do nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Cam_interactive_zoom : MonoBehaviour
{
    public Cam_interactive_zoom()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void LateUpdate()
    {
    }

    public virtual void Main()
    {
    }

    public Transform solo_vehicle;
}
