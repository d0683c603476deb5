using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class Connection_Status : MonoBehaviour
{
    public Connection_Status()
    {
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Does nothing each frame.
    /// </summary>
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
