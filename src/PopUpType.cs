using UnityEngine;

/// <summary>
/// What a window opens the shop on; the value is the shop item's id, which the shop reads as an int.
/// </summary>
public enum PopUpType
{
    PUT_Diamonds = 50000
}
