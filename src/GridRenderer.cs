/*
 * Holds per-grid contents and draws editor markers for occupied grids. SingleGridInfo keeps a
 * grid's id, world position and item list. When the battlefield grid model exists, GridDebugView
 * draws a red cross at each position that model returns as non-empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

#region Grid 单元信息
public class SingleGridInfo
{
    public int id;
    private List<GridItemInfo> _itemList;
    public Vector3 position;

    public SingleGridInfo(int id)
    {
        this.id = id;
        _itemList = new List<GridItemInfo>();
    }

    public List<GridItemInfo> ItemList
    {
        get { return _itemList; }
    }

    public bool IsEmpty()
    {
        return _itemList.Count <= 0;
    }

    public bool IsExitsType(GridItemType type)
    {
        return _itemList.Exists(item => item.type == type);
    }

    public void AddItem(GridItemInfo item)
    {
        _itemList.Add(item);
    }

    public void RemoveItem(GridItemInfo item)
    {
        _itemList.Remove(item);
    }
}
#endregion

public class GridDebugView : MonoBehaviour
{
    private int offsetZ = -1;
    void OnDrawGizmos()
    {
        if (ModelBattlefield.Instance.modelGrid != null)
            ToolExtensionMethod.ApplyAllItem(ModelBattlefield.Instance.modelGrid.GetNonemptyGridPosAll(),
                item =>
                {
                    CreateGridFlag(item);
                });
    }

    private void CreateGridFlag(Vector3 pos)
    {
        Gizmos.color = Color.red;
        // The two diagonals of a one-unit square whose lower-left corner is pos, shifted by
        // offsetZ along z, form an X.
        Gizmos.DrawLine(pos + new Vector3(0, 0, offsetZ), pos + new Vector3(1, 1, offsetZ));
        Gizmos.DrawLine(pos + new Vector3(0, 1, offsetZ), pos + new Vector3(1, 0, offsetZ));
    }
}
