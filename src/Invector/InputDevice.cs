/*
 * Lists three input sources: mouse and keyboard, joystick, and mobile.
 */
using UnityEngine;

namespace Invector
{
    [HideInInspector]
    public enum InputDevice
    {
        MouseKeyboard,
        Joystick,
        Mobile
    }
}
