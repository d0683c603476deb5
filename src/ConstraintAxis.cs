/*
 * Names the three coordinate axes as serializable enum values.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z
}
