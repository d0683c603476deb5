using UnityEngine;

/// <summary>
/// Log for the receivers and the sender on the same object.
/// </summary>
public class Logger : MonoBehaviour
{
    public void log(string msg)
    {
        Debug.Log(msg);
    }
}
