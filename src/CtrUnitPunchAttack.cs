/*
 * Handles UnitPunchAttack by damaging every block in a patch of grid cells three wide and two tall
 * around the given position, with x offsets -1 to +1 and y offsets 0 to +1. A block found in
 * several of these cells is added once, so it takes the damage a single time.
 */
using UnityEngine;
using System.Collections.Generic;

public class CtrUnitPunchAttack : Core.MVC.Controller
{
    override public void RegistEventHandle()
    {
        this.AddEventHandler(EventTypes.UnitPunchAttack, UnitPunchAttackHandle);
    }

    private void UnitPunchAttackHandle(params object[] objs)
    {
        Vector3 lastAttackGridPos = (Vector3)objs[0];
        int demage = (int)objs[1];

        List<SingleGridInfo> gridInfoList = new List<SingleGridInfo>();

        // There are six positions. For (5,3) the cells are x 4 to 6 and y 3 to 4; positions that
        // return no grid info are skipped.
        for (int i = -1; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                Vector3 gridPos = lastAttackGridPos;
                gridPos.x += i;
                gridPos.y += j;

                SingleGridInfo gridInfo = ModelBattlefield.Instance.modelGrid.GetGridInfoByPos(gridPos);
                if (gridInfo != null)
                    gridInfoList.Add(gridInfo);
            }
        }

        if (gridInfoList.Count != 0)
        {
            // 这里不这样做会导致 让不同的block收到攻击，同一帧里， 经过同一个block的次数不同，而受到不同的伤害值
            // 比如 两个block挨着，一颗子弹，打过来，这个block收到了两次攻击，另外一个block只收到了1次

            var blockDamages = new Dictionary<GridItemInfo, int>();
            gridInfoList.ApplyAllItem(item => item.ItemList.ApplyAllItem(gridInfo =>
            {
                if (!blockDamages.ContainsKey(gridInfo))
                {
                    blockDamages.Add(gridInfo, demage);
                }

            }));
            blockDamages.ApplyAllItem(item => (item.Key.ItemModel as ModelBlock).GetAttack(item.Value));
        }
    }
}
