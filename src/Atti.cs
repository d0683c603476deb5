/*
 * Copies rotation from Phantom_Atti onto this object every frame, mapping the target's x angle to
 * x and its z angle to y.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Atti : MonoBehaviour
{
    public Atti()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Vector3 eulerAngles = transform.eulerAngles;
        eulerAngles.x = Phantom_Atti.eulerAngles.x;
        transform.eulerAngles = eulerAngles;
        eulerAngles = transform.eulerAngles;
        // The target's z angle, not its y angle, drives this object's y angle.
        eulerAngles.y = Phantom_Atti.eulerAngles.z;
        transform.eulerAngles = eulerAngles;
    }

    public virtual void Main()
    {
    }

    public Transform Phantom_Atti;
}
