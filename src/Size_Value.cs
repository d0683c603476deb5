using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Size_Value : MonoBehaviour
{
    public Size_Value()
    {
    }

    // The user's size setting that the camera viewports read.
    public float size_value;
}
