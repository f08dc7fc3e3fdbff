/*
 * Castle core block: registers as core on the grid, and each hit plays the rob effect, if one is
 * assigned, before the base red flash; SetDestoryAction sets the destroy callback.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

public class ViewCoreRoom : ViewBlock
{
    public ParticleSystem robEff;
    public override void Init(Model model)
    {
        base.Init(model);
        RegistToGrid(GridItemType.CastleCore);
        BindModel(BlockEvents.GetAttack, base.GetAttackHandle);
    }

    public void SetDestoryAction(System.Action action)
    {
        _coreDestory = action;
    }
    public override void GetAttackHandle(object[] objs)
    {
        if (robEff != null)
            robEff.Play();
        base.GetAttackHandle(objs);
    }
}
