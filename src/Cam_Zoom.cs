/*
 * Each frame resizes this camera's viewport to a square pinned to the top of the screen. Its side
 * is the screen width divided by 7 plus half the shared size_value.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Cam_Zoom : MonoBehaviour
{
    public Cam_Zoom()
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
        Rect rect = camera.rect;
        // For example, a width of 1400 with size_value 0 gives a 200-pixel side, which is a width
        // fraction of 200/1400.
        rect.width = Screen.width / (7f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / Screen.width;
        camera.rect = rect;
        rect = camera.rect;
        rect.height = Screen.width / (7f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / Screen.height;
        camera.rect = rect;
        rect = camera.rect;
        // This puts the top edge of the viewport on the top edge of the screen.
        rect.y = 1f - camera.rect.height;
        camera.rect = rect;
        rect = camera.rect;
        // With multi 0 the view sits at the left edge; a positive multi moves it left by that many
        // widths, partly off screen.
        rect.x = 0f - camera.rect.width * multi;
        camera.rect = rect;
    }

    public virtual void Main()
    {
    }

    public Transform GUI_size_value;

    public float multi;
}
