using UnityEngine;

/// <summary>
/// The "FirstRecharge" pref: nothing paid yet, paid with the reward waiting, reward taken.
/// </summary>
public enum FirstRechargeType
{
    RT_NoRecharge = 0,
    RT_ReadyGetReward = 1,
    RT_AlReadyGetReward = 2
}
