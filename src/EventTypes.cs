/*
 * Numeric codes for game-wide events, each given explicitly from 101 to 143, so values stay fixed
 * even if members are reordered.
 */
using UnityEngine;

public enum EventTypes
{
	// 点击
    ClickMouse = 101,
	GuideMouse = 102,
	LongPress = 103,

	ChangeSceneBegin = 104,
    ChangeSceneFinish = 105,

    ChangeAttackID = 106,

	// Enter level
	EnterLevel = 107,

	// 时间到
	TimeOut = 108,
    /// <summary>
    /// Combat events run consecutively from 109 through 113.
    /// </summary>
    UnitAttack = 109,
    UnitPunchAttack = 110,
    MagicAttack = 111,
    UnitBeAttacked = 112,
    MissileExplode = 113,

    CoreDestory = 114,
    SpoilsChange = 115,

    AttackItemClear = 116,
    InventoryExhausted = 117,

    EndGame = 118,

    ExitGame = 119,

    LoadCastle = 120,

    ReturnMap = 121,

    MilitaryDie = 122,

    /// <summary>
    /// Unit status effect events occupy 123 to 125.
    /// </summary>
    UnitBeRepel = 123,
    UnitSubAttackSpeed = 124,
    UnitStopMove = 125,

    MouseStateChange = 126,

    UnitAttackUnit = 127,

    UnitStartTalk = 128,

    UnitMilitaryFlee = 129,
    UnitFleeFinish = 130,

    /// <summary>
    /// Camera movement events take 131 to 133.
    /// </summary>
    CameraMoveToLeft = 131,
    CameraMoveToRight = 132,
    CameraMoveToFarthest = 133,

	StartGame = 134,

	SelectMilitary = 135,

	AttackBoss = 136,
	StaminaExchange = 137,
	EnterActivity = 138,
	GoldUpdate = 139,
	MilitaryUpgrade = 140,
	MilitaryUpgradeSucceed = 141,
	ActivityGuidance = 142,

	// 显示游戏结算画面
	ShowGameResult = 143,
}
