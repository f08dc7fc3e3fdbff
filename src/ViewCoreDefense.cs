/*
 * Defense block with one target at a time: Init registers it on the grid as a defense, and InitAI,
 * which must follow Init since it reads the model, wires search and attack so they hand off
 * through their finish actions while the animator switches between idle and attack.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

public class ViewCoreDefense : ViewBlock
{
   public override void Init(Model model)
   {
        base.Init(model);
        RegistToGrid(GridItemType.Defense);
    }

    public void InitAI(DefenseAISearch aiSearch, DefenseAIAttack aiAttack)
    {

        _aiSearch = aiSearch;
        _aiAttack = aiAttack;

        ModelCoreDefense model = _myModel as ModelCoreDefense;
        (_aiSearch as DefenseAISearch).Init(firePos, model.searchRadius, model.attackInterval,(int)Layers.Military);
        (_aiAttack as DefenseAIAttack).Init(firePos, model.modelBullet, model.searchRadius, model.attackInterval);
        _aiSearch.AddFinishAction(SearchFinish);
        _aiAttack.AddFinishAction(AttackFinish);
        // The search starts at once on the Military layer, and the attack waits until a search
        // finishes.
        _aiSearch.Active();
        _aiAttack.Disabled();

        if (_myAni)
        {
            _myAni.SetBool("idle",true);
        }
    }

    private void SearchFinish()
    {
        (_aiAttack as DefenseAIAttack).Active((_aiSearch as DefenseAISearch).target);
        if(_myAni)
        {
            _myAni.SetBool("idle", false);
            _myAni.SetBool("attack", true);
        }
    }

    private void AttackFinish()
    {
        _aiSearch.Active();
        if (_myAni)
        {
            _myAni.SetBool("attack", false);
            _myAni.SetBool("idle", true);
        }
    }

    public void SetDestoryAction(System.Action action)
    {
        _coreDestory = action;
    }
}
