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
            float num = (float)Screen.width / (3f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / (float)Screen.width;
            Rect rect = ((Component)this).camera.rect;
            rect.width = num;
            ((Component)this).camera.rect = rect;
            float num2 = (float)Screen.height / (3f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.5f) / (float)Screen.height;
            rect = ((Component)this).camera.rect;
            rect.height = num2;
            ((Component)this).camera.rect = rect;
            float num3 = 1f - ((Component)this).camera.rect.height;
            rect = ((Component)this).camera.rect;
            rect.y = num3;
            ((Component)this).camera.rect = rect;
            float num4 = 1f - ((Component)this).camera.rect.width;
            rect = ((Component)this).camera.rect;
            rect.x = num4;
            ((Component)this).camera.rect = rect;
        }
        else
        {
            // When active, eases toward full screen at a rate of 15 × deltaTime each frame, so the
            // approach slows as it nears the target.
            if (((Component)this).camera.rect.width < 0.99f)
            {
                float num5 = Mathf.Lerp(((Component)this).camera.rect.width, 1f, Time.deltaTime * 15f);
                Rect rect2 = ((Component)this).camera.rect;
                rect2.width = num5;
                ((Component)this).camera.rect = rect2;
                float num6 = Mathf.Lerp(((Component)this).camera.rect.height, 1f, Time.deltaTime * 15f);
                rect2 = ((Component)this).camera.rect;
                rect2.height = num6;
                ((Component)this).camera.rect = rect2;
                float num7 = Mathf.Lerp(((Component)this).camera.rect.x, 0f, Time.deltaTime * 15f);
                rect2 = ((Component)this).camera.rect;
                rect2.x = num7;
                ((Component)this).camera.rect = rect2;
                float num8 = Mathf.Lerp(((Component)this).camera.rect.y, 0f, Time.deltaTime * 15f);
                rect2 = ((Component)this).camera.rect;
                rect2.y = num8;
                ((Component)this).camera.rect = rect2;
            }
            else
            {
                Rect rect3 = ((Component)this).camera.rect;
                rect3.width = 1f;
                ((Component)this).camera.rect = rect3;
                rect3 = ((Component)this).camera.rect;
                rect3.height = 1f;
                ((Component)this).camera.rect = rect3;
                rect3 = ((Component)this).camera.rect;
                rect3.y = 0f;
                ((Component)this).camera.rect = rect3;
                rect3 = ((Component)this).camera.rect;
                rect3.x = 0f;
                ((Component)this).camera.rect = rect3;
            }
        }
    }

    public virtual void Main()
    {
    }

    public Transform GUI_size_value;

    public bool cam_active;
}
