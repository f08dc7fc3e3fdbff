/*
 * Creation event codes for units, missiles and magic, numbered 0 to 2.
 */
using UnityEngine;

public enum MilitaryEvents
{
	CreateUnit = 0,
    CreateMissile,
    CreateMagic
}
