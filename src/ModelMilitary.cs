/*
 * Turns a deploy request into a unit or a missile and keeps live counts of both, so it can
 * announce when the attack has nothing left. CreateMilitary checks ModelBattlefield's inventory,
 * creates the item and then spends one from the inventory. A unit lowers its count when it dies
 * through UnitGetAttack, and a missile when MissileExplode is called. AttackItemClear is raised
 * when both counts are at or below zero after such a drop.
 */
using Core.MVC;
using UnityEngine;

/**
 * 存储部队兵种数据
 * **/
public class ModelMilitary : Model
{
    private int _unitCount;
    private int _missileCount;

    public bool IsAttackItemClear
    {
        get { return (_unitCount <= 0 && _missileCount <= 0); }
    }

    public void Init()
    {
        //清零兵种数据
        _unitCount = 0;
        _missileCount = 0;
    }

    /***
     * 在具体位置创建部队
     * ***/
    public bool CreateMilitary(int id, Vector3 pos)
    {
        // Ids at or above 10010001 become units and the rest missiles. A missile out of range
        // returns false before the inventory is spent.
        if (ModelBattlefield.Instance.modelInventory.CanUseInventory(id))
        {
            if (id >= 10010001)
            {
                CreateUnit(id, pos);
            }
            else if (!CreateMissile(id, pos))
            {
                return false;
            }
            ModelBattlefield.Instance.modelInventory.UseInventory(id);
            return true;
        }
        else
            return false;
    }

    /***
     * 在具体位置创建单位
     * ***/
    public void CreateUnit(int id, Vector3 pos)
    {
        _unitCount++;
        // Depth cycles with the unit count: 1 gives -1.5, 3 gives -0.5 and 8 wraps to -2, so eight
        // values from -2 to 1.5 repeat.
        pos.z = -2 + (0.5f * _unitCount) % 4;
        ModelUnit militory = new ModelUnit();
        militory.Init(id.ToString(), pos);
        Refresh(MilitaryEvents.CreateUnit, new object[]{ militory });
    }

    /***
     * 创建导弹
     * ***/
    public bool CreateMissile(int id, Vector3 pos)
    {
        ModelMissile missile = new ModelMissile();
        missile.Init(id.ToString(), pos);
        Vector3 subValue = missile.TargetPos - missile.InitPos;
        float g = -Physics.gravity.y;
        float V = 30f;
        //向上为正方向
        float tanAng = (2 * subValue.y + g * ((V * V - subValue.y * g - Mathf.Sqrt((subValue.y * g - V * V) * (subValue.y * g - V * V) - g * g * (subValue.x * subValue.x + subValue.y * subValue.y))) * 2 / (g * g))) / (2 * subValue.x);
        // NaN never equals itself, so the test compares string forms instead.
        if (tanAng.ToString() == float.NaN.ToString())
        {
            UIManager.GetInstance().ShowErrorMessage("超出投射范围");  
            return false;
        }
        _missileCount++;
        Refresh(MilitaryEvents.CreateMissile, new object[] { missile });
        return true;
    }

    private void CreateMagic(int id, Vector3 pos)
    {   
    }

    public void UnitGetAttack(ModelUnit unit, int demage)
    {
        if (unit != null && unit.isAlive)
        {
            unit.GetAttack(demage);
            if (!unit.isAlive)
            {
                _unitCount--;
                RaiseEvent(EventTypes.MilitaryDie, new object[] { unit.UnitID });
                if (IsAttackItemClear)
                    RaiseEvent(EventTypes.AttackItemClear);
            }
        }
    }

    public void UnitRepel(ModelUnit unit, float distance, int direction)
    {
        if(unit.isAlive)
            unit.Repel(distance, direction);
    }

    public void SubAttackSpeed(ModelUnit unit, int percent, float time)
    {
        if(unit.isAlive)
            unit.SubAttackSpeed(percent, time);
    }

    public void StopMove(ModelUnit unit, float time)
    {
        if(unit.isAlive)
            unit.StopMove(time);
    }

    public void MissileExplode()
    {
        _missileCount--;
        if (IsAttackItemClear)
            RaiseEvent(EventTypes.AttackItemClear);
    }

    public int UnitCount()
    {
        return _unitCount;
    }
}
