/*
 * Holds the two link flags that the receivers report. update_status chooses the flag by the
 * caller's type, so a call from any other type changes nothing. Both flags start false. Start,
 * Update and Main do nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ConnectionStatus : MonoBehaviour
{
    public ConnectionStatus()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Sets sticks_status for reports from RCReceiver and button_status for reports from BtnReceiver.
    /// </summary>
    public virtual void update_status(bool status, Type source)
    {
        if (source == typeof(RCReceiver))
        {
            sticks_status = status;
        }
        else if (source == typeof(BtnReceiver))
        {
            button_status = status;
        }
    }

    public virtual void Main()
    {
    }

    public bool sticks_status;

    public bool button_status;
}
