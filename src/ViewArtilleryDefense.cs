/*
 * Registers the defence on the grid on Init and idles. InitAI then configures the targeting AI
 * from the model's bullet, search radius, interval and height, starts it and switches to the
 * attack animation; the model must be a ModelCoreDefense.
 */
using UnityEngine;
/// <summary>
/// 对地高射炮
/// </summary>
public class ViewArtilleryDefense : ViewBlock
{
    public override void Init(Core.MVC.Model model)
    {
        base.Init(model);
		RegistToGrid(GridItemType.Defense);
        if (_myAni)
            _myAni.SetBool("idle",true);
    }

    public void InitAI(DefenseAITargetsAttack aiAttack)
    {
        _aiAttack = aiAttack;
        ModelCoreDefense model = _myModel as ModelCoreDefense;
		((DefenseAITargetsAttack)_aiAttack).Init(firePos, model.modelBullet, model.searchRadius, model.attackInterval, model.attackHeight);
        _aiAttack.Active();
        if (_myAni)
            _myAni.SetBool("attack", true);
    }
}
