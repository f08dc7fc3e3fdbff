/*
 * Suslik unit view with a fall, move, melee attack loop and no separate direction search: the move
 * AI is given this transform and provides both the target and the direction for the attack. The
 * attack's finish state decides what comes next.
 */
using UnityEngine;
using Core.MVC;

/// <summary>
/// 小黄
/// </summary>
public class ViewSuslik : ViewUnit
{
    private UnitAIFall       _aiFall;
    private UnitAISuslikMove _aiMove; 
     
    public override void Init(Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false); 
        _aiMove         = gameObject.Get<UnitAISuslikMove>(false);
        _aiAttack       = gameObject.Get<UnitAIMeleeAttack>(false);
        
        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init("suslik_drop");
        // The move AI gets this unit's own transform instead of attackPos.
        _aiMove.Init(modelUnit.moveSpeed, gameObject.transform ,modelUnit.attackRange, (int)(Layers.DefensMilitary | Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle | Layers.Ceiling));
        (_aiAttack as UnitAIMeleeAttack).Init(modelUnit.attackInterval ,modelUnit.attackRange,modelUnit.lowDamage,modelUnit.highDamage,"suslik_attack_01");
        _aiDie.SetDieAuido("suslik_death");
        
        _aiFall.AddFinishAction(FallFinish);
        _aiMove.AddFinishAction(MoveFinish);
        _aiAttack.AddFinishAction(AttackFinish);

        _aiFall.Active();
    }

    public void FallFinish(int state)
    {
        // The fall's state is ignored; moving always starts with no argument.
        _aiMove.Active();
    }

    public void MoveFinish(int state)
    {
        // A state of 0 or below starts no next AI here.
        if (state > 0)
        {
            (_aiAttack as UnitAIMeleeAttack).Active(_aiMove.target, _aiMove._direction);
        }        
    }

    public void AttackFinish(int state)
    {
        // -1 sends the unit back to falling; any other state resumes moving.
        if (state == -1) {
            _aiFall.Active();
        }else{
            _aiMove.Active();
        }        
    }
  
    protected override void DieHandle(params object[] obj)
    {
        base.DieHandle (obj);
        _aiFall.Disabled();
        _aiMove.Disabled();
        _aiAttack.Disabled();
    }

    public override void GameOver ()
    {
        base.GameOver();
        _aiFall.Disabled();
        _aiMove.Disabled();
        _aiAttack.Disabled();
    }

    public override void RepelHandle(params object[] obj)
    {
        base.RepelHandle (obj);
        _aiAttack.Disabled();
        // A repel restarts movement with no direction argument, as after a fall.
        _aiMove.Active();
    }
}
