/*
 * Each frame resizes this camera's viewport to a square at the top of the screen with its right
 * edge at 0.78 of the screen width. Its side is the screen width divided by 10 plus half the
 * shared size_value.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Camera_Menu : MonoBehaviour
{
    public Camera_Menu()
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
        // For example, a width of 1000 with size_value 0 gives a 100-pixel side, which is a width
        // fraction of 0.1.
        rect.width = Screen.width / (10f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / Screen.width;
        camera.rect = rect;
        rect = camera.rect;
        rect.height = Screen.width / (10f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / Screen.height;
        camera.rect = rect;
        rect = camera.rect;
        rect.y = 1f - camera.rect.height;
        camera.rect = rect;
        rect = camera.rect;
        // The right edge stays at 0.78 whatever the size; multi is not used here.
        rect.x = 0.78f - camera.rect.width;
        camera.rect = rect;
    }

    public virtual void Main()
    {
    }

    public Transform GUI_size_value;

    public float multi;
}
