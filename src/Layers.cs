/*
 * Layer mask values; each non-zero member is a single bit (5, then 10 to 18), so they combine with
 * bitwise OR.
 */
using UnityEngine;

public enum Layers
{
    Default = 0,
    UI = 1 << 5,
    Military = 1 << 10,
    DefensMilitary = 1 << 11,
    Missile = 1 << 12,
    Ground = 1 << 13,
    Defens = 1 << 14,
    RoomCore = 1 << 15,
    RoomWall = 1 << 16,
    Obstacle = 1 << 17,
    Ceiling = 1<< 18
}
