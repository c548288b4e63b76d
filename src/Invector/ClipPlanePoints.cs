/*
 * Holds four corner positions, upper and lower, left and right, in one struct.
 */
using UnityEngine;

namespace Invector
{
    public struct ClipPlanePoints
    {
        public Vector3 UpperLeft;
        public Vector3 UpperRight;
        public Vector3 LowerLeft;
        public Vector3 LowerRight;
    }
}
