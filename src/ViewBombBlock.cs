/*
 * Bomb block: both AI parts start disabled, and a hit enables the search instead of flashing red.
 * The search ends on its next interval, handing its targets to the attack with side 0; when the
 * attack finishes, the search is switched off and the bomb action runs.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

public class ViewBombBlock : ViewBlock
{
    System.Action _bombAction;

    DefenseAIBombSearch _bombSearch;
    DefenseAIBombAttack _bombAttack;
    public override void Init(Model model)
    {
        base.Init(model);
        RegistToGrid(GridItemType.Defense);
    }

    public void InitAI(DefenseAIBombSearch aiSearch, DefenseAIBombAttack aiAttack)
    {
        _bombSearch = aiSearch;
        _bombAttack = aiAttack;
        ModelCoreDefense model = _myModel as ModelCoreDefense;

        // The search overlap sphere looks on the Military layer.
        _bombSearch.Init(firePos, model.searchRadius, model.attackInterval, (int)Layers.Military);
        _bombAttack.Init(firePos, model.modelBullet, model.searchRadius, model.attackInterval, model.attackHeight);
        _bombSearch.AddFinishAction(SearchFinish);
        _bombAttack.AddFinishAction(AttackFinish);
        // In this class only GetAttackHandle turns the search on, so nothing runs before the first
        // hit.
        _bombSearch.Disabled();
        _bombAttack.Disabled();
    }

    private void SearchFinish()
    {
        _bombAttack.Active(_bombSearch.targets, 0);
    }

    public override void GetAttackHandle(object[] objs)
    {
        if (!_bombSearch.enabled)
        {
            _bombSearch.Active();
        }
    }

    private void AttackFinish()
    {
        _bombSearch.Disabled();
        if (null != _bombAction)
            _bombAction();
    }

    public void SetBombAction(System.Action action)
    {
        _bombAction = action;
    }
}
