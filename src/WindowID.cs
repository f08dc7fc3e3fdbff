/*
 * Explicit window IDs running consecutively from 0 to 40 with no gaps or repeats.
 */
using UnityEngine;

public enum WindowID
{
    /// <summary>
    /// Zero is the default value of any WindowID, and this member names it.
    /// </summary>
    WindowID_Invaild = 0,
    WindowID_Loading = 1,
    WindowID_Level = 2,
    WindowID_Game = 3,
    WindowID_Pause = 4,
    WindowID_Result = 5,
    WindowID_MainMenu = 6,
    WindowID_TopBar = 7,
    WindowID_MessageBox = 8,
    WindowID_Shop = 9,
    WindowID_Set = 10,
    WindowID_Preview = 11,
    WindowID_PreviewEnd = 12,
    WindowID_Unlock = 13,
	WindowID_MilitaryUpgrade = 14,
	WindowID_MoneyExchange = 15,
	WindowID_DiamondExchange = 16,
	WindowID_StaminaExchange = 17,
	WindowID_Activity = 18,
	WindowID_LevelLock = 19,
	WindowID_ActivityResult = 20,
	WindowID_Lottery = 21,
	WindowID_FirstRecharge = 22,
	WindowID_VipPanel = 23,
	/// <summary>
	/// Fifteen guidance windows occupy 24 to 38, so WindowID_GuidanceN equals N plus 23; for
	/// example, Guidance15 is 38.
	/// </summary>
	WindowID_Guidance1 = 24,
	WindowID_Guidance2 = 25,
	WindowID_Guidance3 = 26,
	WindowID_Guidance4 = 27,
	WindowID_Guidance5 = 28,
	WindowID_Guidance6 = 29,
	WindowID_Guidance7 = 30,
	WindowID_Guidance8 = 31,
	WindowID_Guidance9 = 32,
	WindowID_Guidance10 = 33,
	WindowID_Guidance11 = 34,
	WindowID_Guidance12 = 35,
	WindowID_Guidance13 = 36,
	WindowID_Guidance14 = 37,
	WindowID_Guidance15 = 38,
	/// <summary>
	/// Numbering after the guidance run resumes at 39 and ends at 40.
	/// </summary>
	WindowID_UIShowPrizes = 39,
	WindowID_Service = 40,
}
