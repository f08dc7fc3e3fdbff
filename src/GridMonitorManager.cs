/*
 * Tracks groups of grid IDs and runs a callback once every ID in a group has been removed.
 * GridMonitorManager.AddMonotorAction wraps each group in a GridMonitor under a rising monitor
 * number and records, for each grid ID, which monitor owns it. CheckRemove then routes a removed
 * grid to that monitor's RemoveID. ClearEmptyGrid asks each monitor to drop IDs the battlefield
 * grid no longer reports as valid. Init must run before any other call, since it creates both
 * dictionaries.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// grid 监视器
/// 每一个break都对应一个Monitor
/// grid间需要关心的关系
/// grid可 1.确定基地被完全摧毁
/// grid可 2.确定部队无法行进
/// </summary>
public class GridMonitor
{
    private List<int> _gridIDList;
    private Action _action;

    public void Init(List<int> list, Action action)
    {
        _gridIDList = list;
        _action = action;
    }
    /// <summary>
    /// 当Monitor正常显示，其监控ID被摧毁，执行Action
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<int> RemoveID(int id)
    {
        // An ID not in the list is ignored, so the action fires at most once: after the list
        // reaches zero, no later call can remove anything.
        if (_gridIDList.Contains(id))
        {
            _gridIDList.Remove(id);
            if (_gridIDList.Count == 0)
            {
                _action();
            }
        }
        return _gridIDList;
    }
    /// <summary>
    /// 清理空Grid
    /// 由于会存在网络传输顺序不同造成某些指令不被执行，需定时刷新grid
    /// </summary>
    public void RemoveEmptyGrid()
    {
        for (int i = 0; i < _gridIDList.Count; i++)
        {
            if (!ModelBattlefield.Instance.modelGrid.IsValidGrid(_gridIDList[i]))
            {
                _gridIDList.RemoveAt(i);
                // Step back after RemoveAt so the element that shifted into index i is checked
                // too.
                i--;
            }
        }
    }
}

public class GridMonitorManager
{
    /// <summary>
    /// Next monitor number; it only grows, so numbers are not reused within one Init.
    /// </summary>
    private int _monitorID;
    /// <summary>
    /// <grid编号 , 监视器Address>
    /// 每个gridID存对应的监视器编号
    /// </summary>
    private Dictionary<int, int> _idAddress;
    private Dictionary<int, GridMonitor> _monitorDict;

    public void Init()
    {
        _monitorID = 0;
        _idAddress = new Dictionary<int, int>();
        _monitorDict = new Dictionary<int, GridMonitor>();
    }

    public void AddMonotorAction(List<SingleGridInfo> list, Action action)
    {
        var idList = new List<int>();
        idList = list.Select(item => item.id).ToList();
        GridMonitor monitor = new GridMonitor();
        monitor.Init(idList, action);
        _monitorDict.Add(_monitorID, monitor);
        ToolExtensionMethod.ApplyAllItem(idList,
            item =>
            {
                try
                {
                    // A grid ID already owned by another monitor makes Dictionary.Add throw; the
                    // exception is logged and the first monitor keeps the ID.
                    _idAddress.Add(item, _monitorID);
                }
                catch (Exception e)
                {
                    Debug.Log("Add Item " + item + " Error: " + e.Message);
                }
            });
        _monitorID++;
    }

    public bool CheckRemove(SingleGridInfo gridInfo)
    {
        if (_idAddress.ContainsKey(gridInfo.id))
        {
            _monitorDict[_idAddress[gridInfo.id]].RemoveID(gridInfo.id);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 清理空GridInfo
    /// </summary>
    public void ClearEmptyGrid()
    {
        var i = _monitorDict.GetEnumerator();
        while (i.MoveNext())
        {
            i.Current.Value.RemoveEmptyGrid();
        }
    }
}
