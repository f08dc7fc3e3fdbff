/*
 * Two horizontal grid directions; LEFT is 0 and RIGHT is 1 implicitly.
 */
using UnityEngine;

public enum GridDirection
{
    LEFT, RIGHT
}
