/*
 * Divides the drop area into a 101 by 51 array of unit cells, each a SingleGridInfo that holds the
 * items placed on it. Callers add and remove items by world position, which is truncated to a
 * cell. The placement checks then scan square neighbourhoods to refuse drops near an occupied cell
 * or to list nearby occupants. Cells that were ever filled are kept as valid ids, and the monitor
 * manager is told when a cell empties.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// 投放区域网格划分
/// </summary>
public class ModelGrid : Core.MVC.Model
{
    #region 根据实际添加-------------------------------------
    public const int OFFSET_X = 0;
    public const int OFFSET_Y = 0;
    public const int COUNT_X = 100;
    public const int COUNT_Y = 50;
    #endregion

    public const int GRID_SIZE = 1;

    private SingleGridInfo[,] _gridDataArray;

    private GridMonitorManager _gridMonitorManager;
    private List<int> _validGridList;

    public void Init()
    {
        // Indices run from 0 to COUNT_X and from 0 to COUNT_Y inclusive, hence 101 by 51.
        _gridDataArray = new SingleGridInfo[101, 51];
        for (int i = 0; i <= COUNT_X; i++)
            for (int j = 0; j <= COUNT_Y; j++)
            {
                // The id is a 1 followed by a three-digit x and a three-digit y: x 7 and y 42 give
                // 1007042.
                int id = System.Convert.ToInt32("1" + i.ToString("D3") + j.ToString("D3"));
                _gridDataArray[i, j] = new SingleGridInfo(id);
                _gridDataArray[i, j].position = PointToPos(i, j);
            }
        _gridMonitorManager = new GridMonitorManager();
        _gridMonitorManager.Init();

        _validGridList = new List<int>();
    }

    public void AddItemAt(GridItemInfo item,Vector3 pos)
    {
        IntPoint point = PosToPoint(pos);
        if (IsPointLegal(point))
        {
            // An id is recorded only when its cell goes from empty to occupied. RemoveItemAt never
            // takes it out, and a refilled cell adds its id again.
            if (_gridDataArray[point.x, point.y].IsEmpty())
                _validGridList.Add(_gridDataArray[point.x, point.y].id);

            _gridDataArray[point.x, point.y].AddItem(item);
        }
    }

    public void RemoveItemAt(GridItemInfo item,Vector3 pos)
    {
        IntPoint point = PosToPoint(pos);
        if (IsPointLegal(point))
        {
            SingleGridInfo info = _gridDataArray[point.x, point.y];
            info.RemoveItem(item);
            // Only a cell that becomes fully empty is passed to the monitor manager.
            if (info.IsEmpty())
            {
                _gridMonitorManager.CheckRemove(info);
            }
        }
    }

    #region deprecered
    /// <summary>
    /// 寻找所有非空网格，返回所有非空网格的具体坐标点
    /// </summary>
    public List<Vector3> GetNonemptyGridPosAll()
    {
        List<Vector3> _list = new List<Vector3>();

        for (int i = 0; i < COUNT_X; i++)
            for (int j = 0; j < COUNT_Y; j++)
            {
                if (!_gridDataArray[i, j].IsEmpty())
                {
                    _list.Add(_gridDataArray[i, j].position);
                }
            }

        return _list;
    }

    //加粗机制
    public Dictionary<int, Vector3> GetIsNonemptyGridAroundAll()
    {
        // Collects the empty cells within two cells of any occupied cell, a 5 by 5 square around
        // each; keying by id keeps each cell once where squares overlap.
        Dictionary<int, Vector3> _dicIDAndPos = new Dictionary<int, Vector3>();
        for (int i = 0; i < COUNT_X; i++)
        {
            for (int j = 0; j < COUNT_Y; j++)
            {
                //非空网格周围一圈
                if (!_gridDataArray[i, j].IsEmpty())
                {
                    IntPoint point = PosToPoint(_gridDataArray[i, j].position);
                    for (int m = point.x - 2; m <= point.x + 2; m++)
                        for (int n = point.y - 2; n <= point.y + 2; n++)
                        {
                            if (IsPoingLegal(m, n))
                            {
                                if (_gridDataArray[m, n].IsEmpty() && !_dicIDAndPos.ContainsKey(_gridDataArray[m, n].id))
                                {
                                    _dicIDAndPos.Add(_gridDataArray[m, n].id, _gridDataArray[m, n].position);
                                }
                            }
                        }

                }

            }
        }
        return _dicIDAndPos;
    }
    #endregion deprecered

    /// <summary>
    /// 判断以坐标点向外搜索几格范围内是否可以放置坦克
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="radius"></param>
    public bool IsNonemptyGridAround(Vector3 pos, int radius)
    {
        // Returns true when the drop must be refused: below height 1, or an occupied cell in the
        // (2 × radius + 1) square around pos, so radius 2 checks 25 cells. A pos off the grid
        // returns false unchecked. On an occupied hit it asks whichever manager exists to
        // highlight the occupied cells for 2 seconds.
        if (pos.y < 1f)
        {
			UIManager.GetInstance().ShowErrorMessage("距离地面太近");
            return true;
        }
        IntPoint point = PosToPoint(pos);
        if (!IsPointLegal(point))
            return false;
        for (int i = point.x - radius; i <= point.x + radius; i++)
            for (int j = point.y - radius; j <= point.y + radius; j++)
            {
                if (IsPoingLegal(i, j))
                    if (!_gridDataArray[i, j].IsEmpty())
                    {
                        UIManager.GetInstance().ShowErrorMessage("距离建筑物太近");
                        if (ManagerBattlefield.Instance)
                            ManagerBattlefield.Instance.ShowNonemptyGridAround(2f);
                        else if (ManagerActivity.Instance)
                            ManagerActivity.Instance.ShowNonemptyGridAround(2f);
                        return true;
                    }
            }
        return false;
    }

    public List<SingleGridInfo> GetNonemptyGridAround(Vector3 pos, int radius)
    {
        // An off-grid pos gives an empty list, and neighbours outside columns 0 to 99 and rows 0
        // to 49 are skipped.
        IntPoint point = PosToPoint(pos);
        List<SingleGridInfo> gridInfoList = new List<SingleGridInfo>();
        if (!IsPointLegal(point))
            return gridInfoList;
        // Radius 1 checks x-1..x+1 and y-1..y+1, and the centre cell is skipped.
        for (int i = point.x - radius; i <= point.x + radius; i++)
            for (int j = point.y - radius; j <= point.y + radius; j++)
            {
                if (IsPoingLegal(i, j))
                {
                    if (i == point.x && j == point.y)
                        continue;
                    if (!_gridDataArray[i, j].IsEmpty())
                    {
                        gridInfoList.Add(_gridDataArray[i, j]);
                    }
                }
            }
        return gridInfoList;
    }

    public List<SingleGridInfo> GetNonemptyGrid(Vector3 pos, int width, int height)
    {
        // With width 2 and height 1 it checks 5 columns by 3 rows, which leaves 14 cells once the
        // centre is skipped.
        IntPoint point = PosToPoint(pos);
        List<SingleGridInfo> gridInfoList = new List<SingleGridInfo>();
        if (!IsPointLegal(point))
            return gridInfoList;
        // Spans width columns and height rows on each side of the centre.
        for (int i = point.x - width; i <= point.x + width; i++)
            for (int j = point.y - height; j <= point.y + height; j++)
            {
                if (IsPoingLegal(i, j))
                {
                    if (i == point.x && j == point.y)
                        continue;
                    if (!_gridDataArray[i, j].IsEmpty())
                    {
                        gridInfoList.Add(_gridDataArray[i, j]);
                    }
                }
            }
        return gridInfoList;
    }

    public SingleGridInfo GetGridInfoByPos(Vector3 pos)
    {
        // Returns null off the grid, which AddGridMonitor uses to drop such positions.
        IntPoint point = PosToPoint(pos);
        if (IsPointLegal(point))
            return _gridDataArray[point.x, point.y];
        else
            return null;
    }

    /// <summary>
    /// 将网格以整数形式转换位置信息
    /// </summary>
    public static Vector3 PointToPos(int x, int y)
    {
        return new Vector3(x * GRID_SIZE, y * GRID_SIZE);
    }

    public void AddGridMonitor(List<Vector3> posList, Action action)
    {
        // Nothing is registered when none of the positions fall on the grid.
        List<SingleGridInfo> gridList = new List<SingleGridInfo>();
        posList.ApplyAllItem(item =>
        {
            SingleGridInfo info = GetGridInfoByPos(item);
            if (info != null)
                gridList.Add(info);
        });
        if(gridList.Count != 0)
            _gridMonitorManager.AddMonotorAction(gridList, action);
    }


    //转化成整数值，比如返回点（0，0）可以覆盖范围为x:[0,0.9999]y:[0,0.9999]，即都源于同一个整数的划分
    private IntPoint PosToPoint(Vector3 pos)
    {
        // The cast truncates toward zero, so any x from -0.99 to 0.99 maps to column 0.
        int X = (int)pos.x / GRID_SIZE;
        int Y = (int)pos.y / GRID_SIZE;
        return new IntPoint(X, Y);
    }

    private bool IsPointLegal(IntPoint point)
    {
        if (point.x < 0 || point.x > COUNT_X || point.y < 0 || point.y > COUNT_Y)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// Upper bounds here are exclusive, unlike IsPointLegal, so the neighbourhood scans never reach
    /// column 100 or row 50.
    /// </summary>
    private bool IsPoingLegal(int x, int y)
    {
        if (x < 0 || x >= COUNT_X || y < 0 || y >= COUNT_Y)
            return false;
        else
            return true;
    }

    #region 建筑物可用部分

    /// <summary>
    /// True for any cell id that has ever received an item through AddItemAt.
    /// </summary>
    public bool IsValidGrid(int id)
    {
        return _validGridList.Contains(id);
    }

    public void UpdateMonitorGrid()
    {
        _gridMonitorManager.ClearEmptyGrid();
    }
    #endregion
}
