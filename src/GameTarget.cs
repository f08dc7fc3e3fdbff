/*
 * Level goal kinds bracketed by GT_Begin and GT_End; GT_End takes the next value, 8.
 */
using UnityEngine;

public enum GameTarget
{
    GT_Begin = 0,
    GT_Destroy_Building_Count = 1,
    GT_Destroy_Castle_Percent = 2,
    GT_Item_Count_Limit = 3,
    GT_Item_Use_Limit = 4,
    GT_Military_Count_Limit = 5,
    GT_Military_Use_Limit = 6,
    GT_Military_Life_Count = 7,

    GT_End
}
