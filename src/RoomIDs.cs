/*
 * Explicit room ID numbers; listing order does not follow value, so ArrowTower (20000) comes after
 * AbstacleCeiling (20090).
 */
using UnityEngine;

public enum RoomIDs
{
	BuildingBase = 10000,
	CrystalCollection = 10002,
	GoldCollection = 10003,
	AbstacleWall = 20080,
	AbstacleCeiling = 20090,
	ArrowTower = 20000,
	CannonTower = 20100,
}
