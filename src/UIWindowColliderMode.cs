/*
 * Window collider settings (none, normal, or with background) numbered 0 to 2.
 */
using UnityEngine;

public enum UIWindowColliderMode
{
    None,
    Normal,
    WithBg
}
