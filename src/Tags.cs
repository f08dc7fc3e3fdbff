/*
 * Object tags with explicit codes: Room 0, Defense 1.
 */
using UnityEngine;

public enum Tags
{
    Room = 0,
    Defense = 1,
}
