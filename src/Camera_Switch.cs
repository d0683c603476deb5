/*
 * Each frame resizes this camera's viewport to a square whose top edge is at 0.9 of the screen
 * height. Its side is the screen width divided by 5 plus half the shared size_value. When
 * is_switch_cam_right is set, the view is also moved flush to the right edge.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Camera_Switch : MonoBehaviour
{
    public Camera_Switch()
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
        // The side is truncated to whole pixels before the fractions are taken; for example, a
        // width of 1000 with size_value 1 gives 181.
        pixel_width = (int)(Screen.width / (5f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f));
        // Puts the top edge at 0.9 of the screen height.
        Rect rect = transform.camera.rect;
        rect.y = 0.9f - pixel_width / UnityBuiltins.parseFloat(Screen.height);
        transform.camera.rect = rect;
        // When this flag is false, x is never touched, so the horizontal position stays as set in
        // the scene.
        if (is_switch_cam_right)
        {
            rect = transform.camera.rect;
            // This places the view's right edge exactly on the screen's right edge.
            rect.x = 1f - pixel_width / UnityBuiltins.parseFloat(Screen.width);
            transform.camera.rect = rect;
        }
        rect = transform.camera.rect;
        rect.width = pixel_width / UnityBuiltins.parseFloat(Screen.width);
        transform.camera.rect = rect;
        rect = transform.camera.rect;
        rect.height = pixel_width / UnityBuiltins.parseFloat(Screen.height);
        transform.camera.rect = rect;
    }

    public virtual void Main()
    {
    }

    public bool is_switch_cam_right;

    int pixel_width;

    public Transform GUI_size_value;
}
