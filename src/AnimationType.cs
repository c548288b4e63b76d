/*
 * Declares a two-value enum for picking a Humanoid or a Generic rig.
 */
using UnityEngine;

public enum AnimationType
{
    Humanoid,
    Generic,
}
