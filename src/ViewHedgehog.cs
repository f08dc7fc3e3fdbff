/*
 * Hedgehog unit view that chains AI components into a cycle: fall, find a direction, move, attack,
 * then find a direction again. Each AI is added disabled, configured from the ModelUnit, and
 * linked to the next through finish callbacks that receive an int state; the cycle starts by
 * activating the fall AI. Death and game over disable every AI, and a repel stops the attack and
 * resumes moving in the last direction.
 */
using UnityEngine;
using Core.MVC;

/// <summary>
/// 刺猬
/// </summary>
public class ViewHedgehog : ViewUnit
{
    private UnitAIFall        _aiFall;
    private UnitAIFindDirection _aiDirection;
    private UnitAIHedgehogMove _aiMove;
      
    public override void Init(Core.MVC.Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false);
        _aiDirection    = gameObject.Get<UnitAIFindDirection>(false);
        _aiMove         = gameObject.Get<UnitAIHedgehogMove>(false);
        // _aiAttack and _aiDie belong to ViewUnit; _aiDie is created in base.Init, so that call
        // must come first.
        _aiAttack       = gameObject.Get<UnitAIHedgehogAttack>(false);
        
        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init("hedgehog_drop");
        _aiDirection.Init(attackPos, (int)(Layers.DefensMilitary | Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle), modelUnit.attackRange);
        // The move mask adds Ceiling to the layers used by the direction search.
        _aiMove.Init(modelUnit.moveSpeed, attackPos, modelUnit.attackRange, (int)(Layers.DefensMilitary | Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle | Layers.Ceiling));
        (_aiAttack as UnitAIHedgehogAttack).Init (modelUnit.attackInterval,modelUnit.attackRange,modelUnit.lowDamage,modelUnit.highDamage,"hedgehog_attack_01");
        _aiDie.SetDieAuido("hedgehog_death");
        
        // When falling finishes, its state is passed straight into the direction search.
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
        // A positive state attacks the move AI's target along the found direction; zero or
        // negative sends the unit back to falling.
        if (state > 0) {
            (_aiAttack as UnitAIHedgehogAttack).Active(_aiMove.target,_aiDirection.direction);
        }else{
            _aiFall.Active();
        }
    }

    private void AttackFinish(int state)
    {
        // Every finished attack restarts the direction search with state 0.
        _aiDirection.Active(0);     
    }

    protected override void DieHandle(params object[] obj)
    {
        base.DieHandle (obj);
        _aiFall.Disabled();
        _aiDirection.Disabled();
        _aiMove.Disabled();
        _aiAttack.Disabled();
    }

    public override void GameOver ()
    {
        base.GameOver();
        _aiFall.Disabled();
        _aiDirection.Disabled();
        _aiMove.Disabled();
        _aiAttack.Disabled();
    }

    public override void RepelHandle(params object[] obj)
    {
        base.RepelHandle (obj);
        _aiAttack.Disabled();
        // Movement resumes in the direction found before the repel.
        _aiMove.Active(_aiDirection.direction);
    }
  
}
