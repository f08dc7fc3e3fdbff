/*
 * Unit view whose AI loop is fall, find a direction, move, punch attack, then find a direction
 * again. FallFinish passes the fall's state into the direction search, and the punch attack gets
 * the move AI's target and attack position along with the direction. Death, game over and repel
 * disable or restart the AIs.
 */
using UnityEngine;
using Core.MVC;

public class ViewXiang : ViewUnit
{
    private UnitAIFall        _aiFall;
    private UnitAIFindDirection _aiDirection;
    private UnitAIMove        _aiMove;
      
    public override void Init(Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false); 
        _aiDirection    = gameObject.Get<UnitAIFindDirection>(false);
        _aiMove         = gameObject.Get<UnitAIMove>(false);
        _aiAttack       = gameObject.Get<UnitAIPunchAttack>(false);
        
        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init("xiang_drop");
        // The direction search leaves out DefensMilitary and uses range 0; the move mask adds
        // DefensMilitary.
        _aiDirection.Init(attackPos, (int)(Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle), 0);
        _aiMove.Init(modelUnit.moveSpeed, attackPos, modelUnit.attackRange, (int)(Layers.DefensMilitary | Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle));
        (_aiAttack as UnitAIPunchAttack).Init (modelUnit.attackInterval, modelUnit.attackRange ,modelUnit.lowDamage, modelUnit.highDamage, "xiang_attack_01");
        _aiDie.SetDieAuido("xiang_death");
        
        _aiFall.AddFinishAction(FallFinish);
        _aiDirection.AddFinishAction(FindDirectionFinish);
        _aiMove.AddFinishAction(MoveFinish);
        _aiAttack.AddFinishAction(AttackFinish);
        
        _aiFall.Active();
    }

    private void FallFinish(int state)
    {
        // The fall's finish state is passed on unchanged.
        _aiDirection.Active(state);
    }

    private void FindDirectionFinish(int state)
    {     
        _aiMove.Active(_aiDirection.direction);                
    }

    private void MoveFinish(int state)
    {
        // State 1 from moving sends the unit back to falling; any other value starts a punch, and
        // the move AI is not disabled first.
        if (state == 1) {
            _aiFall.Active();
        }else{
            (_aiAttack as UnitAIPunchAttack).Active(_aiMove.target, _aiMove.attackPos, _aiDirection.direction); 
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
        // Skips disabling when this view's Init has not run, since the AI fields would still be
        // null.
        if (_aiFall == null) {
            return;
        }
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
