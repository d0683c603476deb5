/*
 * A component with no fields or behaviour of its own.
 */
using System;
using UnityEngine;
[Serializable]
public class MavlinkData : MonoBehaviour
{
    public MavlinkData()
    {
    }
}
