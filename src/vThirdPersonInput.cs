using UnityEngine;

/// <summary>
/// Values start at 1, so a default of 0 matches no member.
/// </summary>
public enum ControlMode { simple = 1, touch = 2 }

public enum TPCameraMode
{
    FreeDirectional,                // rotate camera freely around the player based on the movement direction
    FixedAngle,                     // allow the player to adjust the camera while the direction is fixed
    FixedPoint,                     // camera will have a fixed position but will rotate based on the movement direction
}
