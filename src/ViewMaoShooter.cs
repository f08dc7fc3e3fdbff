using UnityEngine;

/// <summary>
/// The pirate cat. Chain: fall, sphere search, ranged attack with its bullet, then search again.
/// </summary>
public class ViewMaoShooter : ViewUnit
{
    private UnitAIFall         _aiFall;
    private UnitAISphereSearch _aiSearch;

    /// <summary>The start of this unit's sound names.</summary>
    protected virtual string SoundName
    {
        get { return "mao"; }
    }

    public override void Init(Core.MVC.Model model)
    {
        base.Init (model);
        _aiFall         = gameObject.Get<UnitAIFall>(false);
        _aiSearch       = gameObject.Get<UnitAISphereSearch>(false);
        _aiAttack       = gameObject.Get<UnitAIRangedAttack>(false);

        ModelUnit modelUnit = model as ModelUnit;
        _aiFall.Init(SoundName + "_drop");
        _aiSearch.Init(modelUnit.moveSpeed, transform, attackPos, modelUnit.attackRange, 247808);
        (_aiAttack as UnitAIRangedAttack).Init (attackPos, modelUnit.modelBullet, modelUnit.attackInterval, modelUnit.attackRange, SoundName + "_attack_01");
        _aiDie.SetDieAuido(SoundName + "_death");

        _aiFall.AddFinishAction(_aiSearch.Active);
        _aiSearch.AddFinishAction(SearchFinish);
        _aiAttack.AddFinishAction(AttackFinish);

        _aiFall.Active();
    }

    private void SearchFinish(int state)
    {
        if (state != 0) {
            (_aiAttack as UnitAIRangedAttack).Active(_aiSearch.target, _aiSearch.attackPos);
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

    public override void RepelHandle(params object[] obj)
    {
        base.RepelHandle (obj);
        _aiAttack.Disabled();
        _aiSearch.Active(0);
    }
}
