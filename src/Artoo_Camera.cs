/*
 * Sizes and places this object's camera viewport every frame as a square near the right edge of
 * the screen. The size comes from the size_value of the Size_Value component on GUI_size_value, so
 * changing that shared value resizes the view on the next frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Artoo_Camera : MonoBehaviour
{
    public Artoo_Camera()
    {
        offset_move = 1f;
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
        // The side in pixels is the screen width divided by 4 plus 0.15 per size step; for
        // example, a width of 1200 with size_value 0 gives 300 pixels, truncated to an int.
        pixel_width = (int)(Screen.width / (4f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.15f));
        Rect rect = transform.camera.rect;
        // Width and height are each divided by their own screen dimension, so the viewport stays
        // square in pixels on any aspect ratio.
        rect.width = pixel_width / UnityBuiltins.parseFloat(Screen.width);
        transform.camera.rect = rect;
        rect = transform.camera.rect;
        rect.height = pixel_width / UnityBuiltins.parseFloat(Screen.height);
        transform.camera.rect = rect;
        rect = transform.camera.rect;
        // With offset_move 1 the right edge sits 0.02 in from the screen edge; a value of 2 moves
        // the view one more width-plus-gap to the left.
        rect.x = 1f - (transform.camera.rect.width + 0.02f) * offset_move;
        transform.camera.rect = rect;
    }

    public virtual void Main()
    {
    }

    int pixel_width;

    public Transform GUI_size_value;

    public float offset_move;
}
