/*
 * Penguin warrior unit view whose AI loop is fall, find a direction, move, melee attack, then find
 * a direction again, wired through finish callbacks in Init. It also has a flee AI: Flee stops
 * attacking and moving and runs toward the given position, and when fleeing finishes it raises
 * UnitFleeFinish through NotifyManager. Death and game over disable all five AIs; a repel cancels
 * the attack and moves again in the last direction.
 */
using UnityEngine;
using Core.MVC;

/// <summary>
/// 企鹅战士
/// </summary>
public class ViewPenguinWarrior : ViewUnit
{
    private UnitAIFall         _aiFall;
    private UnitAIFindDirection _aiDirection;
    private UnitAIMove         _aiMove;
    private UnitAIFlee         _aiFlee;
    
    public override void Init(Core.MVC.Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false); 
        _aiDirection    = gameObject.Get<UnitAIFindDirection>(false);
        _aiMove         = gameObject.Get<UnitAIMove>(false);
                        
        _aiAttack       = gameObject.Get<UnitAIMeleeAttack>(false);      
        _aiFlee         = gameObject.Get<UnitAIFlee>(false);
        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init("penguin_drop");
        // The direction search leaves out DefensMilitary and uses a range of 0, while the move
        // mask includes DefensMilitary.
        _aiDirection.Init(attackPos, (int)(Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle | Layers.Ceiling), 0);
        _aiMove.Init(modelUnit.moveSpeed, attackPos, modelUnit.attackRange, (int)(Layers.DefensMilitary | Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle | Layers.Ceiling));       
        (_aiAttack as UnitAIMeleeAttack).Init (modelUnit.attackInterval,modelUnit.attackRange,modelUnit.lowDamage,modelUnit.highDamage,"penguin_attack_01");
        _aiFlee.Init(modelUnit.moveSpeed, attackPos);
        _aiDie.SetDieAuido("penguin_death");
        
        // The fall's finish state is passed straight into the direction search.
        _aiFall.AddFinishAction(_aiDirection.Active);
        _aiDirection.AddFinishAction(FindDirectionFinish);       
        _aiMove.AddFinishAction(MoveFinish);          
        _aiAttack.AddFinishAction(AttackFinish);
        _aiFlee.AddFinishAction(FleeFinish);
        
        _aiFall.Active();
    }
    
    private void FindDirectionFinish(int state)
    {
        _aiMove.Active(_aiDirection.direction);
    }

    private void MoveFinish(int state)
    {
        // State 1 from the move AI sends the unit back to falling; any other state starts a melee
        // attack.
        if (state == 1) {
            _aiFall.Active();
        }else{
            // The move AI is disabled before the attack starts, so it is not left active while
            // attacking.
            _aiMove.Disabled();
            (_aiAttack as UnitAIMeleeAttack).Active(_aiMove.target,_aiDirection.direction);
        }       
    }

    private void AttackFinish(int state)
    {
        // Every finished attack restarts the direction search with state 0.
        _aiDirection.Active(0);         
    }

    private void FleeFinish(int state)
    {
        // Other listeners learn of the finished flee only through this global event.
        NotifyManager.RaiseEvent(EventTypes.UnitFleeFinish);
    }

    protected override void DieHandle(params object[] obj)
    {
        base.DieHandle (obj);
        _aiFall.Disabled();
        _aiDirection.Disabled();
        _aiMove.Disabled();
        _aiAttack.Disabled();
        _aiFlee.Disabled();
    }

    public override void GameOver ()
    {
        base.GameOver();
        _aiFall.Disabled();
        _aiDirection.Disabled();
        _aiMove.Disabled();
        _aiAttack.Disabled();
        _aiFlee.Disabled();
    }
  
    public override void RepelHandle(params object[] obj)
    {
        base.RepelHandle (obj);
        _aiAttack.Disabled();
        _aiMove.Active(_aiDirection.direction);
    }
     
    public override void Flee(Vector3 pos)
    {
        _aiAttack.Disabled();
        _aiMove.Disabled();
        // Only attack and move are stopped here; the fall and direction AIs keep whatever state
        // they had.
        _aiFlee.Active(pos);
    }
}
