/*
 * Shapes of a range indicator; rectangles come as separate left and right members.
 */
using UnityEngine;

public enum RangeIndicatorType
{
	RIT_None = 0,
	RIT_Round = 1,
	RIT_Cone = 2,
	RIT_RectLeft = 3,
	RIT_RectRight = 4
}
