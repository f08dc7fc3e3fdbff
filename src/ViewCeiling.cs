/*
 * Registers the block's points on the grid as castle ground.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

public class ViewCeiling : ViewBlock
{
    public override void Init(Model model)
    {
        base.Init(model);
        RegistToGrid(GridItemType.CastleGround);
    }

}
