/*
 * Ice penguin unit view whose AI loop is fall, sphere search for a target, ranged attack, then
 * search again, each step started from the previous one's finish callback. The ranged attack gets
 * the model's bullet model along with attackPos, interval and range. Death, game over and repel
 * disable the AIs.
 */
using UnityEngine;
using Core.MVC;

/// <summary>
/// 冰企鹅
/// </summary>
public class ViewIcePenguin : ViewUnit
{
    private UnitAIFall         _aiFall;
    private UnitAISphereSearch _aiSearch;
     
    public override void Init(Core.MVC.Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false); 
        _aiSearch       = gameObject.Get<UnitAISphereSearch>(false);
        _aiAttack       = gameObject.Get<UnitAIRangedAttack>(false);
        
        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init("icePenguin_drop");
        _aiSearch.Init(modelUnit.moveSpeed,transform, attackPos, modelUnit.attackRange, (int)(Layers.DefensMilitary | Layers.Defens | Layers.RoomCore | Layers.RoomWall | Layers.Obstacle));
        (_aiAttack as UnitAIRangedAttack).Init (attackPos, modelUnit.modelBullet, modelUnit.attackInterval, modelUnit.attackRange , "icePenguin_attack_01");
        _aiDie.SetDieAuido("icePenguin_death");
        
        // The fall's finish state is passed straight into the search.
        _aiFall.AddFinishAction(_aiSearch.Active);        
        _aiSearch.AddFinishAction(SearchFinish);
        _aiAttack.AddFinishAction(AttackFinish);
        
        _aiFall.Active();
    }

    private void SearchFinish(int state)
    {
        // Any non-zero state, negative included, starts the attack at the search's target and
        // position; only 0 makes the unit fall again.
        if (state != 0) {
            (_aiAttack as UnitAIRangedAttack).Active(_aiSearch.target,_aiSearch.attackPos);
        }else{
            _aiFall.Active();
        }
    }

    private void AttackFinish(int state)
    {
        // Every finished attack restarts the search with state 0.
        _aiSearch.Active(0);             
    }

    protected override void DieHandle(params object[] obj)
    {
        base.DieHandle (obj);
        _aiFall.Disabled();
        _aiSearch.Disabled();
        _aiAttack.Disabled();
    }

    public override void GameOver ()
    {
        base.GameOver();
        _aiFall.Disabled();
        _aiSearch.Disabled();
        _aiAttack.Disabled();
    }

    public override void RepelHandle(params object[] obj)
    {
        base.RepelHandle (obj);
        _aiAttack.Disabled();
        // With no move AI, a repel restarts the search instead.
        _aiSearch.Active(0);
    }
}
