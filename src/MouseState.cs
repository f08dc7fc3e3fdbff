/*
 * Input states numbered from 0 in listed order, so None is 4, not 0.
 */
using UnityEngine;

public enum MouseState
{
    Click, LongPress, Drag,Guide,None
}
