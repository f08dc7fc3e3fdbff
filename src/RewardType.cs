/*
 * Reward kinds numbered 1 to 5 after an RT_Begin member at 0.
 */
using UnityEngine;

public enum RewardType
{
    RT_Begin = 0,
    RT_Diamond = 1,
    RT_Item = 2, // 道具
    RT_Stuff = 3, // 物资
    RT_Glod = 4,
    RT_Stamina = 5,
}
