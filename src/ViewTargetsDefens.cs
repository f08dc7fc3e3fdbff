/*
 * Multi-target defense block: registers as a defense, wires the targets search and attack with the
 * attack height, and starts searching.
 */
using UnityEngine;
using Core.Task;
using Core.MVC;
using Core.Asset;

public class ViewTargetsDefens : ViewBlock
{
    public override void Init(Model model)
    {
        base.Init(model);
        RegistToGrid(GridItemType.Defense);
    }


    public void InitAI(DefenseAITargetsSearch aiSearch, DefenseAITargetsAttack aiAttack)
    {
        _aiSearch = aiSearch;
        _aiAttack = aiAttack;

        ModelCoreDefense model = _myModel as ModelCoreDefense;
        (_aiSearch as DefenseAITargetsSearch).Init(firePos, model.searchRadius, model.attackInterval, (int)Layers.Military);
        (_aiAttack as DefenseAITargetsAttack).Init(firePos, model.modelBullet, model.searchRadius, model.attackInterval, model.attackHeight);
        _aiSearch.AddFinishAction(SearchFinish);
        _aiAttack.AddFinishAction(_aiSearch.Active);
        _aiSearch.Active();
    }

    /// <summary>
    /// A finished search hands the attack its whole target list and its leftOrRight side; the
    /// attack's finish action re-enables the search directly.
    /// </summary>
    private void SearchFinish()
    {
        (_aiAttack as DefenseAITargetsAttack).Active((_aiSearch as DefenseAITargetsSearch).targets, (_aiSearch as DefenseAITargetsSearch).leftOrRight);
    }
}
