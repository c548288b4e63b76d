/*
 * Groups three positions, top, center and bottom, into one value type.
 */
using UnityEngine;

namespace Invector
{
    public struct BoxPoint
    {
        public Vector3 top;
        public Vector3 center;
        public Vector3 bottom;
    }
}
