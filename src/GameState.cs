/*
 * Game flow states with explicit codes 0 to 5; GS_NONE is the zero default.
 */
using UnityEngine;

public enum GameState
{
    GS_NONE = 0,
    GS_Select_AttackItem = 1,
    GS_Game_Play = 2,
    GS_Game_Pause = 3,
    GS_Game_Over = 4,
    GS_Battle_Pre = 5,
}
