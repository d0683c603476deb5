/*
 * Lays out this camera's viewport every frame from a shared size setting. While cam_active is
 * false the view is a corner inset; once it is true, the view grows toward full screen. Start and
 * LateUpdate both call GUI_Size, so the rect follows screen and size changes. This class only
 * reads cam_active; something else must set it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Camera_at_Corner : MonoBehaviour
{
    public Camera_at_Corner()
    {
    }

    public virtual void Start()
    {
        GUI_Size();
    }

    public virtual void LateUpdate()
    {
        GUI_Size();
    }

    public virtual void GUI_Size()
    {
        // While inactive, sits at the top-right corner at 1 / (3 + 0.5 × size_value) of each
        // screen dimension, so it keeps the screen's aspect.
        if (!cam_active)
        {
            Rect rect = camera.rect;
            // Dividing by the screen size cancels it out, so at size_value 0 both width and height
            // are 1/3 ≈ 0.333, and at size_value 2 both are 0.25.
            rect.width = Screen.width / (3f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / Screen.width;
            camera.rect = rect;
            rect = camera.rect;
            rect.height = Screen.height / (3f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / Screen.height;
            camera.rect = rect;
            rect = camera.rect;
            rect.y = 1f - camera.rect.height;
            camera.rect = rect;
            rect = camera.rect;
            rect.x = 1f - camera.rect.width;
            camera.rect = rect;
        }
        else
        {
            // When active, eases toward full screen at a rate of 15 × deltaTime each frame, so the
            // approach slows as it nears the target.
            if (camera.rect.width < 0.99f)
            {
                Rect rect2 = camera.rect;
                // Lerp clamps t to 1. At 60 fps t is 0.25, so a width of 0.333 becomes 0.5. Below
                // 15 fps the view jumps straight to full screen.
                rect2.width = Mathf.Lerp(camera.rect.width, 1f, Time.deltaTime * 15f);
                camera.rect = rect2;
                rect2 = camera.rect;
                rect2.height = Mathf.Lerp(camera.rect.height, 1f, Time.deltaTime * 15f);
                camera.rect = rect2;
                rect2 = camera.rect;
                rect2.x = Mathf.Lerp(camera.rect.x, 0f, Time.deltaTime * 15f);
                camera.rect = rect2;
                rect2 = camera.rect;
                rect2.y = Mathf.Lerp(camera.rect.y, 0f, Time.deltaTime * 15f);
                camera.rect = rect2;
            }
            else
            {
                // Snaps exactly to full screen once width reaches 0.99, since easing alone only
                // approaches 1.
                Rect rect3 = camera.rect;
                rect3.width = 1f;
                camera.rect = rect3;
                rect3 = camera.rect;
                rect3.height = 1f;
                camera.rect = rect3;
                rect3 = camera.rect;
                rect3.y = 0f;
                camera.rect = rect3;
                rect3 = camera.rect;
                rect3.x = 0f;
                camera.rect = rect3;
            }
        }
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Must hold a Size_Value component. Only the inactive branch reads it.
    /// </summary>
    public Transform GUI_size_value;

    /// <summary>
    /// Setting this back to false returns the view to the corner on the next frame, with no easing.
    /// </summary>
    public bool cam_active;
}
