/*
 * Bit flags allow any mix of points; for example, Top | Bottom is 1 | 4 = 5.
 */
using System;
using UnityEngine;

namespace Invector
{
    [Flags]
    public enum HitBarPoints
    {
        None = 0,
        Top = 1,
        Center = 2,
        Bottom = 4
    }
}
