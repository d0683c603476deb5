/*
 * Drives a three-segment battery icon from Solo_Behavior.Energy_used on Phantom_Main, counting
 * steps of 300 units. The enable flag flips once per second. At odd steps the segment currently
 * draining blinks with that flag. From step 5 the low segment and this object's own material turn
 * red.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Battery_Meter : MonoBehaviour
{
    public Battery_Meter()
    {
        enable = true;
    }

    public virtual void Start()
    {
    }

    public virtual void LateUpdate()
    {
        // The flag flips after each full second, giving a blink with a two-second period.
        if (Time.time > (time_record + 1f))
        {
            enable = !enable;
            time_record = Time.time;
        }
        // The step is energy used divided by 300 and truncated; for example, 950 gives step 3.
        battery_meter = (int)(((Solo_Behavior)Phantom_Main.GetComponent(typeof(Solo_Behavior))).Energy_used / 300f);
        // At step 0 all three segments are lit.
        if (battery_meter == 0)
        {
            Battery_full.renderer.enabled = true;
            Battery_mid.renderer.enabled = true;
            Battery_low.renderer.enabled = true;
        }
        else
        {
            // At step 1 the full segment blinks while the other two stay lit.
            if (battery_meter == 1)
            {
                if (enable)
                {
                    Battery_full.renderer.enabled = true;
                }
                else
                {
                    Battery_full.renderer.enabled = false;
                }
                Battery_mid.renderer.enabled = true;
                Battery_low.renderer.enabled = true;
            }
            else
            {
                // At step 2 the full segment is off and the other two are lit.
                if (battery_meter == 2)
                {
                    Battery_full.renderer.enabled = false;
                    Battery_mid.renderer.enabled = true;
                    Battery_low.renderer.enabled = true;
                }
                else
                {
                    // At step 3 the mid segment blinks, the full segment is off and the low
                    // segment stays lit.
                    if (battery_meter == 3)
                    {
                        Battery_full.renderer.enabled = false;
                        if (enable)
                        {
                            Battery_mid.renderer.enabled = true;
                        }
                        else
                        {
                            Battery_mid.renderer.enabled = false;
                        }
                        Battery_low.renderer.enabled = true;
                    }
                    else
                    {
                        // At step 4 only the low segment is lit.
                        if (battery_meter == 4)
                        {
                            Battery_full.renderer.enabled = false;
                            Battery_mid.renderer.enabled = false;
                            Battery_low.renderer.enabled = true;
                        }
                        else
                        {
                            // At step 5 the low segment blinks and both it and this object's first
                            // material are set to red.
                            if (battery_meter == 5)
                            {
                                Battery_full.renderer.enabled = false;
                                Battery_mid.renderer.enabled = false;
                                if (enable)
                                {
                                    Battery_low.renderer.enabled = true;
                                }
                                else
                                {
                                    Battery_low.renderer.enabled = false;
                                }
                                renderer.materials[0].color = Color.red;
                                Battery_low.renderer.materials[0].color = Color.red;
                            }
                            else
                            {
                                // At step 6 or above, all segments are hidden and the red colours
                                // are set again. A negative step matches no branch and leaves the
                                // renderers as they were.
                                if (battery_meter >= 6)
                                {
                                    Battery_full.renderer.enabled = false;
                                    Battery_mid.renderer.enabled = false;
                                    Battery_low.renderer.enabled = false;
                                    renderer.materials[0].color = Color.red;
                                    Battery_low.renderer.materials[0].color = Color.red;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }

    public int battery_meter;

    public Transform Phantom_Main;

    public Transform Battery_full;

    public Transform Battery_mid;

    public Transform Battery_low;

    public bool enable;

    public float time_record;
}
