/*
 * Init gets the goblin's fall, sphere-search and melee-attack jobs, sets each one up, then links
 * them through finish callbacks so that one job's end starts the next. The fall begins the loop. A
 * search result that is not zero attacks the found target, zero goes back to falling, and every
 * attack end starts a new search. Death and game over disable all three jobs.
 */
using UnityEngine;

/// <summary>
/// A goblin of the castle. Chain: fall, sphere search for dropped units, melee attack, then search
/// again.
/// </summary>
public class ViewGeBulin : ViewUnit
{
    private UnitAIFall         _aiFall;
    private UnitAISphereSearch _aiSearch;

    public override void Init(Core.MVC.Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false);
        _aiSearch       = gameObject.Get<UnitAISphereSearch>(false);
        _aiAttack       = gameObject.Get<UnitAIMeleeAttack>(false);

        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init("gebulin_drop");
        _aiSearch.Init(modelUnit.moveSpeed, transform, attackPos, modelUnit.attackRange, (int)Layers.Military);
        (_aiAttack as UnitAIMeleeAttack).Init (modelUnit.attackInterval, modelUnit.attackRange, modelUnit.lowDamage, modelUnit.highDamage, "gebulin_attack_01");
        _aiDie.SetDieAuido("gebulin_death");

        // UnitAISphereSearch.Active takes an int and ignores it, so it can be passed directly as
        // the fall's finish action.
        _aiFall.AddFinishAction(_aiSearch.Active);
        _aiSearch.AddFinishAction(SearchFinish);
        _aiAttack.AddFinishAction(AttackFinish);

        _aiFall.Active();
    }

    private void SearchFinish(int state)
    {
        // The search finishes with 1 when something on the Military layer is within attack range,
        // and with 0 when nothing is left or the goblin is off the ground.
        if (state != 0) {
            (_aiAttack as UnitAIMeleeAttack).Active(_aiSearch.target, 0);
        }else{
            _aiFall.Active();
        }
    }

    private void AttackFinish(int state)
    {
        _aiSearch.Active(0);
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
        _aiSearch.Disabled();
        _aiAttack.Disabled();
    }
}
