using UnityEngine;

/// <summary>
/// The bear. Chain: fall, find direction, move, melee attack, back to find direction.
/// </summary>
public class ViewXiong : ViewUnit
{
    private UnitAIFall          _aiFall;
    private UnitAIFindDirection _aiDirection;
    private UnitAIMove          _aiMove;

    public override void Init(Core.MVC.Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false);
        _aiDirection    = gameObject.Get<UnitAIFindDirection>(false);
        _aiMove         = gameObject.Get<UnitAIMove>(false);
        _aiAttack       = gameObject.Get<UnitAIMeleeAttack>(false);

        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init("bear_drop");
        _aiDirection.Init(attackPos, 507904, 0);
        _aiMove.Init(modelUnit.moveSpeed, attackPos, modelUnit.attackRange, 509952);
        (_aiAttack as UnitAIMeleeAttack).Init (modelUnit.attackInterval, modelUnit.attackRange, modelUnit.lowDamage, modelUnit.highDamage, "bear_attack_01");

        _aiFall.AddFinishAction(_aiDirection.Active);
        _aiDirection.AddFinishAction(FindDirectionFinish);
        _aiMove.AddFinishAction(MoveFinish);
        _aiAttack.AddFinishAction(AttackFinish);

        _aiFall.Active();
    }

    private void FindDirectionFinish(int state)
    {
        _aiMove.Active(_aiDirection.direction);
    }

    private void MoveFinish(int state)
    {
        if (state == 1) {
            _aiFall.Active();
        }else{
            (_aiAttack as UnitAIMeleeAttack).Active(_aiMove.target, _aiDirection.direction);
        }
    }

    private void AttackFinish(int state)
    {
        _aiDirection.Active(0);
    }

    protected override void DieHandle(params object[] obj)
    {
        base.DieHandle (obj);
        StopAI();
    }

    public override void GameOver ()
    {
        base.GameOver();
        StopAI();
    }

    private void StopAI()
    {
        _aiFall.Disabled();
        _aiDirection.Disabled();
        _aiMove.Disabled();
        _aiAttack.Disabled();
    }

    public override void RepelHandle(params object[] obj)
    {
        base.RepelHandle (obj);
        _aiAttack.Disabled();
        _aiMove.Active(_aiDirection.direction);
    }
}
