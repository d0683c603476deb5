/*
 * Turns a three-position switch model by taps and drags on a collider that has the same name as
 * touch_sensor. Rays from this camera pick out the sensor. The vertical distance from where the
 * press began chooses up, middle or down. execute_touch then tilts switch_s to 25, 0 or -25
 * degrees. Mouse clicks and touches are handled separately each frame, and touches keep a drag
 * going across frames through touch_started.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class GUI_Object_Button : MonoBehaviour
{
    public GUI_Object_Button()
    {
        button_pos = 1;
    }

    public virtual void Start()
    {
        // The drag threshold is a thirtieth of the screen height, using integer division; for
        // example, 900 pixels gives 30.
        action_move_pixels = Screen.height / 30;
        // The sensor is matched by name only, so any other collider with the same name also works
        // the switch.
        touch_sensor_name = touch_sensor.gameObject.name;
        button_pos = 1;
        // Sets the switch to the up position at startup. execute_touch never reads its name
        // argument.
        execute_touch(string.Empty);
    }

    public virtual void Update()
    {
        // The mouse is handled only on the press frame. The start point is set to the current
        // position just before the comparison, so a click always gives position 0.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo = default(RaycastHit);
            // Rays reach only 100 units, so a sensor farther away from this camera is ignored.
            if (Physics.Raycast(ray, out hitInfo, 100f))
            {
                if (hitInfo.collider.gameObject.name.Equals(touch_sensor_name))
                {
                    t_pos_start = Input.mousePosition;
                }
                if (hitInfo.collider.gameObject.name.Equals(touch_sensor_name))
                {
                    if (Input.mousePosition.y > (t_pos_start.y + action_move_pixels))
                    {
                        button_pos = 1;
                    }
                    else
                    {
                        if (Input.mousePosition.y < (t_pos_start.y - action_move_pixels))
                        {
                            button_pos = -1;
                        }
                        else
                        {
                            button_pos = 0;
                        }
                    }
                    execute_touch(hitInfo.collider.gameObject.name);
                }
            }
        }
        if (Input.touchCount > 0)
        {
            // Each touch casts its own ray, so several fingers can work the switch in one frame,
            // and the last one processed wins.
            for (int i = 0; i < Input.touchCount; i++)
            {
                Ray ray = camera.ScreenPointToRay(Input.touches[i].position);
                RaycastHit hitInfo = default(RaycastHit);
                if (Physics.Raycast(ray, out hitInfo, 100f))
                {
                    // A drag starts only when a touch begins on the sensor. A finger that slides
                    // onto it later does not start one.
                    if (hitInfo.collider.gameObject.name.Equals(touch_sensor_name) && (Input.touches[i].phase == TouchPhase.Began))
                    {
                        touch_started = true;
                        t_pos_start = Input.touches[i].position;
                    }
                    // Once started, any touch over the sensor is compared with the start point;
                    // for example, a start y of 400 with a threshold of 30 gives 1 at 435, -1 at
                    // 365 and 0 in between.
                    if (touch_started && hitInfo.collider.gameObject.name.Equals(touch_sensor_name))
                    {
                        if (Input.touches[i].position.y > (t_pos_start.y + action_move_pixels))
                        {
                            button_pos = 1;
                        }
                        else
                        {
                            if (Input.touches[i].position.y < (t_pos_start.y - action_move_pixels))
                            {
                                button_pos = -1;
                            }
                            else
                            {
                                button_pos = 0;
                            }
                        }
                        // This runs on every frame the touch stays over the sensor, so the angle
                        // is reapplied continuously.
                        execute_touch(hitInfo.collider.gameObject.name);
                    }
                }
                // Clears the drag when a touch ends or is cancelled, wherever it lifts off.
                if ((Input.touches[i].phase == TouchPhase.Ended) || (Input.touches[i].phase == TouchPhase.Canceled))
                {
                    touch_started = false;
                }
            }
        }
    }

    /// <summary>
    /// Sets only the x Euler angle of switch_s, keeping its y and z angles; any value other than 1
    /// or -1 gives 0.
    /// </summary>
    public virtual void execute_touch(string name)
    {
        Vector3 eulerAngles;
        if (button_pos == 1)
        {
            eulerAngles = switch_s.transform.eulerAngles;
            eulerAngles.x = 25f;
            switch_s.transform.eulerAngles = eulerAngles;
        }
        else
        {
            if (button_pos == -1)
            {
                eulerAngles = switch_s.transform.eulerAngles;
                eulerAngles.x = -25f;
                switch_s.transform.eulerAngles = eulerAngles;
            }
            else
            {
                eulerAngles = switch_s.transform.eulerAngles;
                eulerAngles.x = 0f;
                switch_s.transform.eulerAngles = eulerAngles;
            }
        }
    }

    public virtual void Main()
    {
    }

    public Transform switch_s;

    public Vector2 t_pos_start;

    public Vector2 t_pos_current;

    public bool touch_started;

    public int fing_id;

    public string touch_sensor_name;

    public Transform touch_sensor;

    public int button_pos;

    public int action_move_pixels;
}
