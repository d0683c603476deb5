/*
 * Tilts and stretches this object every frame from channel 7 of the RCReceiver on the object named
 * "Controller_Link". That object is looked up once, in Start.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Artoo_Camera_Stick_Move : MonoBehaviour
{
    public Artoo_Camera_Stick_Move()
    {
    }

    public virtual void Start()
    {
        artoo_Cont = GameObject.Find("Controller_Link").transform;
    }

    public virtual void LateUpdate()
    {
        Vector3 vector = transform.localEulerAngles;
        // An empty channel falls back to "500". The angle is (v/500 - 1) * 40, so 0 gives -40
        // degrees, 500 gives 0 and 1000 gives 40.
        vector.x = (UnityBuiltins.parseFloat(!(((RCReceiver)artoo_Cont.GetComponent(typeof(RCReceiver))).channel_7 == string.Empty) ? ((RCReceiver)artoo_Cont.GetComponent(typeof(RCReceiver))).channel_7 : "500") / 500f - 1f) * 40f;
        transform.localEulerAngles = vector;
        vector = transform.localScale;
        // This uses the same mapping at 0.1, so the x scale runs from 0.9 at 0, through 1 at 500,
        // to 1.1 at 1000.
        vector.x = 1f + (UnityBuiltins.parseFloat(!(((RCReceiver)artoo_Cont.GetComponent(typeof(RCReceiver))).channel_7 == string.Empty) ? ((RCReceiver)artoo_Cont.GetComponent(typeof(RCReceiver))).channel_7 : "500") / 500f - 1f) * 0.1f;
        transform.localScale = vector;
    }

    public virtual void Main()
    {
    }

    public Transform artoo_Cont;
}
