/*
 * Forwards per-unit status events to ModelBattlefield's military model: damage, knockback,
 * attack-speed slowdown and movement stop. Each handler unboxes its positional arguments from objs
 * and calls the matching model method. The unboxing casts need exact types (int damage and
 * direction, float force and time), so a boxed int in a float slot throws InvalidCastException.
 */
using UnityEngine;

public class CtrUnitBeAttacked : Core.MVC.Controller {

    public CtrUnitBeAttacked()
    {

    }

    override public void RegistEventHandle()
    {
        this.AddEventHandler(EventTypes.UnitBeAttacked, UnitBeAttackedHandle);
        this.AddEventHandler(EventTypes.UnitBeRepel, UnitBeRepelHandle);
        this.AddEventHandler(EventTypes.UnitSubAttackSpeed, UnitSubAttackSpeedHandle);
        this.AddEventHandler(EventTypes.UnitStopMove, UnitStopMoveHandle);
    }

    /// <summary>
    /// 单位被攻击，导致损血
    /// </summary>
    void UnitBeAttackedHandle(params object[] objs)
    {
        // The unit is null when objs[0] is not a ModelUnit, and it is passed on unchanged.
        ModelUnit unit = objs[0] as ModelUnit;
        int demage = (int)objs[1];

        ModelBattlefield.Instance.modelMilitary.UnitGetAttack(unit, demage);
    }
  
    /// <summary>
    /// 单位被击飞
    /// </summary>
    void UnitBeRepelHandle(params object[] objs)
    {
        ModelUnit unit = objs[0] as ModelUnit;
        float repelForce = (float)objs[1];
        int dir = (int)objs[2];

        ModelBattlefield.Instance.modelMilitary.UnitRepel(unit, repelForce, dir);
    }

    /// <summary>
    /// 让单位攻击时，攻击速度变缓
    /// </summary>
    void UnitSubAttackSpeedHandle(params object[] objs)
    {
        ModelUnit unit = objs[0] as ModelUnit;
        // The argument order here is unit, dir, time, while repel uses unit, force, dir.
        int dir = (int)objs[1];
        float time = (float)objs[2];

        ModelBattlefield.Instance.modelMilitary.SubAttackSpeed(unit, dir, time);
    }

    /// <summary>
    /// 让单位移动减缓
    /// </summary>
    void UnitStopMoveHandle(params object[] objs)
    {
        ModelUnit unit = objs[0] as ModelUnit;
        float time = (float)objs[1];

        ModelBattlefield.Instance.modelMilitary.StopMove(unit, time);
    }
}
