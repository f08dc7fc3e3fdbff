using UnityEngine;

/// <summary>
/// The steps of the activity tutorial that the activity window raises: the window opened, then
/// the melee kind chosen.
/// </summary>
public enum ActivityGuidanceType
{
    ST_BeginGuidance = 1,
    ST_Select = 2
}
