/*
 * Unit event codes numbered from 0 for Die through 4 for StopMove.
 */
using UnityEngine;

public enum UnitEvents
{
	Die = 0,
    GetAttack,
    Repel,
    SubAttackSpeed,
    StopMove,
}
