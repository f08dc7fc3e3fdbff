/*
 * Kinds of grid item; only Defense is numbered, the rest follow as 1 to 4.
 */
using UnityEngine;

public enum GridItemType
{
	Defense = 0,
	CastleCore,
	CastleWall,
	CastleGround,
	Worrior
}
