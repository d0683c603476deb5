/*
 * Reloads scene 0 after the controller sits idle for 60 seconds. Idle means channels 0 to 3 are
 * near 1500, channel 7 is near 500, and the BtnReceiver event name stays the same. Any stick
 * movement or new button event restarts the wait. time_to_reset holds the whole seconds left.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Auto_Reset : MonoBehaviour
{
    public Auto_Reset()
    {
    }

    public virtual void Start()
    {
        artoo = GameObject.Find("Controller_Link").transform;
    }

    public virtual void LateUpdate()
    {
        // An empty channel string counts as centred, so a controller that sends nothing at all
        // still counts as idle.
        ch0 = UnityBuiltins.parseInt(!(((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_0 == string.Empty) ? ((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_0 : "1500");
        ch1 = UnityBuiltins.parseInt(!(((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_1 == string.Empty) ? ((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_1 : "1500");
        ch2 = UnityBuiltins.parseInt(!(((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_2 == string.Empty) ? ((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_2 : "1500");
        ch3 = UnityBuiltins.parseInt(!(((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_3 == string.Empty) ? ((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_3 : "1500");
        ch8 = UnityBuiltins.parseInt(!(((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_7 == string.Empty) ? ((RCReceiver)artoo.GetComponent(typeof(RCReceiver))).channel_7 : "500");
        // The bounds are strict, so a reading of exactly 1480 or 1520 (or 480 or 520 on channel 7)
        // counts as moved.
        if (ch0 < 1520 && ch0 > 1480 && ch1 < 1520 && ch1 > 1480 && ch2 < 1520 && ch2 > 1480 && ch3 < 1520 && ch3 > 1480 && ch8 < 520 && ch8 > 480)
        {
            // On the first idle frame this starts the timer and remembers the current button
            // event, so a later press can be detected.
            if (!free_time_once)
            {
                free_time_reset = Time.time;
                free_time_once = true;
                last_button_pressed = ((BtnReceiver)artoo.GetComponent(typeof(BtnReceiver))).event_name;
            }
            // A changed event name clears the flag. The next idle frame then restarts the timer
            // from that moment.
            if (last_button_pressed != ((BtnReceiver)artoo.GetComponent(typeof(BtnReceiver))).event_name)
            {
                free_time_once = false;
            }
            if (Time.time > (free_time_reset + 60f))
            {
                Application.LoadLevel(0);
            }
            if (free_time_once)
            {
                // For example, a timer started at 10 s with Time.time at 25.4 gives 44.6,
                // truncated to 44.
                time_to_reset = (int)((free_time_reset + 60f) - Time.time);
            }
        }
        else
        {
            // Moving any stick out of its band keeps pushing the start time forward, so the
            // countdown begins only once everything is centred.
            free_time_once = false;
            free_time_reset = Time.time;
        }
    }

    public virtual void Main()
    {
    }

    bool free_time_once;

    public float free_time_reset;

    public Transform artoo;

    public string last_button_pressed;

    public int time_to_reset;

    public int ch0;

    public int ch1;

    public int ch2;

    public int ch3;

    public int ch8;
}
