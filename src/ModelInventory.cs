/*
 * Tracks the armaments a player may deploy in a level. Init reads the map's inventory string as
 * id/count pairs and caches each id's icon and description. Missiles are counted in PlayerPrefs
 * under the bare id instead, so the checks branch on ConstantFun.IsMissile. UseInventory spends
 * one item, records how often each id was used and notifies views; for non-missiles it raises
 * InventoryExhausted when the total set through MilitaryTotalCount is reached.
 */
using Core.CSV;
using Core.MVC;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡军备清单
/// </summary>
public class ModelInventory : Model
{
	public Dictionary<int, int> _inventoryCount;
    private Dictionary<int, string> _militaryIcon;
    private Dictionary<int, int> mUseCountList;
    private Dictionary<int, string> _militaryDiscription;
    private int _totalCount; //清单中可以投放的东西
    private int _useCount;   //清单投放的总个数
    private TemplateCastleMap mCastleMap;

    public void Init(string mapID)
    {
        _militaryIcon = new Dictionary<int, string>();
        _militaryDiscription = new Dictionary<int, string>();
        mCastleMap = CSVManager.GetInstance().GetData<TemplateCastleMap>(mapID);
        int[] inventoryArr = mCastleMap.inventory.ToIntArray();
        _inventoryCount = new Dictionary<int,int>();
        // Pairs are id then count, so [201, 5] gives five of id 201; a repeated id makes
        // Dictionary.Add throw.
        for (int i = 0; i < inventoryArr.Length; i+=2)
        {
            _inventoryCount.Add(inventoryArr[i], inventoryArr[i+1]);
            // Icon and description come from the template's first level row, index 0.
            _militaryIcon.Add(inventoryArr[i], TemplateMilitary.Instance().get(inventoryArr[i], 0, "icon"));
            _militaryDiscription.Add(inventoryArr[i], TemplateMilitary.Instance().get(inventoryArr[i], 0, "discription"));
        }
        mUseCountList = new Dictionary<int,int>();
    }

    public int GetCount(int id)
    {
        if (!_inventoryCount.ContainsKey(id))
            return 0;
        return _inventoryCount[id];
    }

    public void AddCount(int id, int addCount)
    {
        // Ids that are not in the level list and amounts of zero or less are ignored.
        if (!_inventoryCount.ContainsKey(id) || addCount <= 0)
            return;
        _inventoryCount[id] += addCount;
    }

    public int GetMissileCount(int id)
    {
        return PlayerPrefs.GetInt(id.ToString(), 0);
    }

    public string GetIcon(int id)
    {
        if (!_militaryIcon.ContainsKey(id))
            return string.Empty;
        return _militaryIcon[id];
    }

    public string GetDiscription(int id)
    {
        if (!_militaryDiscription.ContainsKey(id))
            return string.Empty;
        return _militaryDiscription[id];
    }

    public int GetUseCount(int id)
    {
        if (!mUseCountList.ContainsKey(id))
            return 0;
        return mUseCountList[id];
    }

    public bool CanUseInventory(int id)
    {
        if (ConstantFun.IsMissile(id))
        {
            int count = PlayerPrefs.GetInt(id.ToString(), 0);
            return count > 0;
        }else
        {
            if (!_inventoryCount.ContainsKey(id))
                return false;
            return _inventoryCount[id] > 0;
        }
    }

    //点击清单特定项时
    public bool UseInventory(int id)
    {

        // Missile stock lives in PlayerPrefs, so a launch persists beyond the level, and missile
        // uses do not advance _useCount.
        if (ConstantFun.IsMissile(id))
        {
            int count = PlayerPrefs.GetInt(id.ToString(), 0);
            if (count > 0)
            {
                count -= 1;
                PlayerPrefs.SetInt(id.ToString(), count);
                Refresh(InventoryEvents.UseInventory, new object[] { id, count });
                if (!mUseCountList.ContainsKey(id))
                    mUseCountList.Add(id, 1);
                else
                    mUseCountList[id]++;
                return true;
            }else
                return false;
        }else
        {
            if (!_inventoryCount.ContainsKey(id))
                return false;
            if (_inventoryCount[id] > 0)
            {
                _inventoryCount[id]--;
                if (!mUseCountList.ContainsKey(id))
                    mUseCountList.Add(id, 1);
                else
                    mUseCountList[id]++;
                Refresh(InventoryEvents.UseInventory, new object[] { id, _inventoryCount[id] });
                _useCount++;
                // With an equality check the event fires at most once. If no total was set,
                // _totalCount stays 0 and the count never matches it.
                if (_useCount == _totalCount)
                    RaiseEvent(EventTypes.InventoryExhausted);
                return true;
            }else
                return false;
        }
    }

    public TemplateCastleMap CurCastleMap
    {
        get { return mCastleMap; }
    }

    public int MilitaryTotalCount
    {
        set { _totalCount = value; }
    }

    public void UpdateInventoryCount()
    {
        // Adds 30% of each configured starting count, rounded up, to the current count: 7 gives 21
        // / 10 = 2 remainder 1, so 3 more, and 10 gives exactly 3. Each call adds again.
        int[] inventoryArr = mCastleMap.inventory.ToIntArray();
        for (int i = 0; i < inventoryArr.Length; i += 2)
        {
            int increase = 0;
            int res = inventoryArr[i + 1] * 3;
            increase = res / 10;
            if (res % 10 > 0)
                increase++;
            _inventoryCount[inventoryArr[i]] += increase;
        }
    }
}
