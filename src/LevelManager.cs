/*
 * Singleton that tracks level progress in PlayerPrefs. ActiveLevel is the highest unlocked small
 * level, counting from 0, and it can only grow. SelSmallLevel holds the chosen level in memory,
 * and PassLevel moves the unlock to the next level when the chosen one is the frontier.
 * UnlockCondition checks a castle map's CSV conditions against stored per-castle and per-level
 * counts.
 */
using System;
using UnityEngine;
using Core.CSV;

public class LevelManager : ToolSingleton<LevelManager>
{
    int mSmallLevel = 0;
    /// <summary>
    /// Highest index counting from 0, so there are 50 levels.
    /// </summary>
    int maxlevel = 49;  

    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// 当前已解锁的关卡，0表示第1关，1表示第2关，以此顺序
    /// 小关卡
    /// </summary>
    public int ActiveLevel
    {
        set
        {
            // Values at or below the stored one are ignored.
            if (value > PlayerPrefs.GetInt("AC_Small_Level", 0))
            {
                PlayerPrefs.SetInt("AC_Small_Level", value);
            }
        }
        get
        {
            return PlayerPrefs.GetInt("AC_Small_Level", 0);
        }
    }

    public int SelSmallLevel
    {
        set { mSmallLevel = value; }
        get { return mSmallLevel; }
    }

    /// <summary>
    /// 取小关卡最大值
    /// return 0-49
    /// </summary>
    /// <returns></returns>
    public int GetMaxLevel()
    {
        return maxlevel;
    }

    /// <summary>
    /// 过关后，需设置最大解锁值
    /// </summary>
    public void PassLevel()
    {
        // Passing level 5 while ActiveLevel is 5 unlocks 6. Replaying level 3 changes nothing, and
        // passing level 49 unlocks nothing further.
        if (SelSmallLevel >= ActiveLevel && SelSmallLevel < maxlevel)
        {
            ActiveLevel = SelSmallLevel + 1;
        }
    }

    /// <summary>
    /// 解锁条件
    /// </summary>
    /// <returns><c>true</c>, if condition was unlocked, <c>false</c> otherwise.</returns>
    /// <param name="mapid">Mapid.</param>
    public bool UnlockCondition(int mapid)
    {
        TemplateCastleMap cMap = CSVManager.GetInstance().GetData<TemplateCastleMap>(mapid);
        if (cMap == null)
        {
            return false;
        }
        //解锁条件1：由CSV中的condition1,是上一个城堡通关,CSV中condition1找的是城堡id cid+number{<int>;levelNum}levelNum是说城堡id 需要通关的个数,比如“c001;1”
        if (cMap.condition1 != String.Empty)
        {
            string[] condition = cMap.condition1.Split(new char[]{ ';' });
            // Format "castle;count". For "c002;3", the value stored under "c002level" must be at
            // least 3; a missing key counts as 1.
            if (int.Parse(condition[1]) > PlayerPrefs.GetInt(condition[0] + "level", 1))
            {
                return false;
            }
        }
        //解锁条件2：由Condition2表示总的城堡过图要求个数，图总数在CSVTTemplateCastleMap中
        if (cMap.condition2 != String.Empty)
        {
            int allMapNum = 0;
            // Sums the values stored under the keys "0" through ActiveLevel inclusive, counting
            // missing keys as 0, and compares the total with condition2 parsed as an int.
            for (int i = 0; i <= ToolSingleton<LevelManager>.Instance.ActiveLevel; i++)
            {
                allMapNum += PlayerPrefs.GetInt(i.ToString(), 0);
            }
            if (allMapNum < int.Parse(cMap.condition2))
            {
                return false;
            }
        }
        return true;
    }
}
