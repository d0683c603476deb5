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
        // Width comes to 1 / (10 + 0.5 × size_value) of the screen; size_value 0 gives 0.1.
        float num = (float)Screen.width / (10f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / (float)Screen.width;
        Rect rect = ((Component)this).camera.rect;
        rect.width = num;
        ((Component)this).camera.rect = rect;
        // Same pixel count over screen height, for a square view.
        float num2 = (float)Screen.width / (10f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / (float)Screen.height;
        rect = ((Component)this).camera.rect;
        rect.height = num2;
        ((Component)this).camera.rect = rect;
        // Pins the view to the top.
        float num3 = 1f - ((Component)this).camera.rect.height;
        rect = ((Component)this).camera.rect;
        rect.y = num3;
        ((Component)this).camera.rect = rect;
        // Places the right edge at 0.78 of the screen width, whatever the size.
        float num4 = 0.78f - ((Component)this).camera.rect.width;
        rect = ((Component)this).camera.rect;
        rect.x = num4;
        ((Component)this).camera.rect = rect;
    }

    public virtual void Main()
    {
    }

    public Transform GUI_size_value;

    public float multi;
}
