/*
 * Shared enums for player, battle, wall, placement, attack-target, bullet and rescue states, plus
 * constant folder prefixes used to load building, military, missile, bullet, magic and interface
 * prefabs.
 */
using UnityEngine;

public enum PlayerStates
{
    Idle,
    Moving,
    Turning,
    Attacking,
    Dead
}

public enum Direction
{
    Left = 0,
    Right = 1
}

public enum WallGridType
{
    Horizontal,
    FrontLeanning,
    BackLeanning
}

public enum BattleStates
{
    Battling,
    LeftDone,
    Victory,
    Lose
}

//放置
public enum PutPosition
{
    Outside,
    Inside,
    Both,
    Middle
}

//攻击目标
public enum AttackTarget
{
    Ground,
    Air
}

//子弹类型
public enum BulletType
{
    Line = 0,
    Parabola = 1,
    DropDown = 2
}

//去营救的工具类型
public enum SaveType
{
    All,
    Equal,
}

public class ConstantFolds
{
    /// <summary>
    /// Each prefix ends in a slash so a prefab name can be appended straight after it.
    /// </summary>
    public const string FOLD_BUILDING = "Building/Prefab/";
    public const string FOLD_MILITARY = "Military/Prefab/";
    public const string FOLD_MISSILE = "Missile/Prefab/";
    public const string FOLD_BULLET = "Bullet/Prefab/";
    public const string FOLD_MAGIC = "Magic/prefab/";
    public const string FOLD_INTERFACE = "UserInterface/Prefab/";
}
