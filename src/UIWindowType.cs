/*
 * Window categories Normal, Fixed and PopUp, numbered 0 to 2.
 */
using UnityEngine;

public enum UIWindowType
{
    Normal,
    Fixed,
    PopUp
}
