/*
 * Registers the wall's points on the grid as castle wall after the base setup.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

/// <summary>
/// 围墙
/// </summary>
public class ViewWall : ViewBlock
{
    public Transform supportPoint;

    public override void Init(Model model)
    {
        base.Init(model);
        RegistToGrid(GridItemType.CastleWall);
    }
}
