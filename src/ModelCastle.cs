/*
 * Builds a level's castle from its TemplateCastleMap row, tracks how much of it is destroyed and
 * pays out the level's rewards. Init sorts the map's building ids into rooms, defences and
 * defending units, and parses the three star-reward strings and the win-reward string into reward
 * triples. During a battle CoreDestory counts destroyed rooms and defences, which feeds
 * DestoryRate. Afterwards GetStarReward and GetWinReward pay the rewards, adding counts to
 * PlayerPrefs and totals to rewardInfo.
 */
using Core.CSV;
using Core.MVC;
using System.Collections.Generic;
using UnityEngine;

/**建筑物或者部队在地图中的布局目前是静态的描述**/
public class ModelCastle:Model
{
    public List<ModelRoom> modelRoomList;
    public List<ModelDefense> modelDefenseList;
    public List<ModelUnit> modelMilitoryList;
    private int _totalCount;
    private int _destoryCount;
    private TemplateCastleMap mCastleMap;
    /// <summary>
    /// Holds a destroy count per room id, filled by CoreDestory; an id that was never destroyed is
    /// absent and reads as 0.
    /// </summary>
    private Dictionary<string, int> mDestoryRoomList;
    private bool _roomCoreDestory;
    /// <summary>
    /// Column shift added to the X of every building and unit in the map table; a gridX of 10 lands
    /// on grid column 55.
    /// </summary>
    private int _offset = 45;

    public RewardInfo rewardInfo;
    /// <summary>
    /// One reward list per star tier, index 0 to 2; a slot stays null when its reward string in the
    /// map row is empty.
    /// </summary>
    public List<StarReward>[] rewardList = new List<StarReward>[3];
    public List<StarReward> winRewardList = new List<StarReward>();

    public void Init(string mapID)
    {
        modelRoomList = new List<ModelRoom>();
        modelDefenseList = new List<ModelDefense>();
        mDestoryRoomList = new Dictionary<string, int>();

        rewardInfo = new RewardInfo();
        rewardInfo.itemList = new Dictionary<int, int>();
        rewardInfo.stuffList = new Dictionary<int, int>();

        modelMilitoryList = new List<ModelUnit>();
        mCastleMap = CSVManager.GetInstance().GetData<TemplateCastleMap>(mapID);
        // The three arrays are read in parallel, entry i of each describing one placement, so
        // gridX and gridY need at least as many entries as buildingId.
        string[] castleIds = mCastleMap.buildingId.ToStringArray();
        int[] castlePosX = mCastleMap.gridX.ToIntArray();
        int[] castlePosY = mCastleMap.gridY.ToIntArray();
        for (int i = 0; i < castleIds.Length; i++)
        {
            string id = castleIds[i];
            int posX = castlePosX[i]; 
            int posY = castlePosY[i];
            // An id that none of the three ConstantFun checks accepts is skipped and placed
            // nowhere.
            if (ConstantFun.IsNormalRoom(int.Parse(id)))
            {
                ModelRoom room = new ModelRoom();
                room.Init(mCastleMap.buildDataId, id, posX + _offset, posY);
                modelRoomList.Add(room);
            }else if(ConstantFun.IsDefenseRoom(int.Parse(id)))
            {
                ModelDefense defense = new ModelDefense();
                defense.Init(mCastleMap.buildDataId, id, posX + _offset, posY);
                modelDefenseList.Add(defense);
            }else if(ConstantFun.IsDefenseMilitary(int.Parse(id)))
            {
                ModelUnit militory = new ModelUnit();
                militory.Init(id, ModelGrid.PointToPos(posX + _offset, posY));
                modelMilitoryList.Add(militory);
            }
        }
        // Only rooms and defences count toward the destruction total; defending units do not.
        _totalCount = modelDefenseList.Count + modelRoomList.Count;
        if (mCastleMap.reward1 != string.Empty)
            FillRewardInfo(0, mCastleMap.reward1);
        if (mCastleMap.reward2 != string.Empty)
            FillRewardInfo(1, mCastleMap.reward2);
        if (mCastleMap.reward3 != string.Empty)
            FillRewardInfo(2, mCastleMap.reward3);
        if (mCastleMap.winReward != string.Empty)
        {
            int[] rewardArr = mCastleMap.winReward.ToIntArray();
            // StarReward is a struct, so each Add stores a copy, and reusing one variable does not
            // alter earlier entries.
            StarReward reward = new StarReward();
            // Values are taken in triples: [2, 1001, 5] gives one reward of type 2 with param1
            // 1001 and param2 5, and fewer than three values give none.
            for (int j = 0; j < rewardArr.Length && rewardArr.Length > 2; j+=3)
            {
                reward.type = rewardArr[j];
                reward.param1 = rewardArr[j + 1];
                reward.param2 = rewardArr[j + 2];
                winRewardList.Add(reward);
            }
        }
    }

    private void FillRewardInfo(int index, string rewardInfo)
    {
        rewardList[index] = new List<StarReward>();
        StarReward reward = new StarReward();
        int[] rewardArr = rewardInfo.ToIntArray();
        for (int j = 0; j < rewardArr.Length && rewardArr.Length > 2; j+=3)
        {
            reward.type = rewardArr[j];
            reward.param1 = rewardArr[j + 1];
            reward.param2 = rewardArr[j + 2];
            rewardList[index].Add(reward);
        }
    }

    /// <summary>
    /// Each call raises both the overall count and the per-room count. The first time a RoomCore
    /// falls, every living defending unit takes 10000 damage, from which GetAttack still subtracts
    /// its defence. After that the early return keeps the flag true, so later calls only count.
    /// </summary>
    public void CoreDestory(string roomId, BuildingTypes buildType)
    {
        _destoryCount++;
        //增加所有部队的一次性杀伤
        if (!mDestoryRoomList.ContainsKey(roomId))
            mDestoryRoomList.Add(roomId, 1);
        else
            mDestoryRoomList[roomId]++;
        if (_roomCoreDestory)
            return;
        if(buildType == BuildingTypes.RoomCore)
        {
            foreach (ModelUnit modelUnit in modelMilitoryList)
            {
                if (!modelUnit.isAlive)
                    continue;
                modelUnit.GetAttack(10000);
            }
        }
        _roomCoreDestory = buildType == BuildingTypes.RoomCore;

    }

    /// <summary>
    /// Fraction of rooms and defences destroyed: 3 of 12 gives 0.25. With none placed, the float
    /// division yields NaN or infinity.
    /// </summary>
    public float DestoryRate
    {
        get { return (_destoryCount * 1f) / _totalCount; }
    }

    public bool RoomCoreDestory
    {
        get { return _roomCoreDestory; }
    }

    public int GetCastleDestoryCount(string roomId)
    {
        if (mDestoryRoomList.ContainsKey(roomId))
            return mDestoryRoomList[roomId];
        else
            return 0;
    }

    /// <summary>
    /// Pays each star tier newly reached, from beforStar up to curStar - 1 and capped at index 2.
    /// Going from 1 to 3 stars pays rewardList[1] and rewardList[2]; no change, a drop or zero
    /// stars pays nothing.
    /// </summary>
    public void GetStarReward(int beforStar, int curStar)
    {
        if (curStar <= 0 || beforStar >= curStar)
            return;
        for (int i = beforStar; i < 3 && i < curStar; i++)
        {
            foreach (var reward in rewardList[i])
            {
                GetReward(reward.type, reward.param1, reward.param2);
            }
        }
    }

    public void GetWinReward()
    {
        foreach (StarReward reward in winRewardList)
        {
            GetReward(reward.type, reward.param1, reward.param2);
        }
    }

    /// <summary>
    /// Cash adds to player storage under its resource key, and Item and Stuff under param1 with
    /// amount param2. Gold and RewardGold are only recorded in rewardInfo; the result pays them
    /// with the spoils. Other types are ignored.
    /// </summary>
    private void GetReward(int type, int param1, int param2)
    {
        switch (type)
        {
            case (int)ConstEnum.RewardType.Cash:
                int diamondKey = (int)ConstEnum.SpecialResourceMap.Diamond;
                rewardInfo.diamond += param1;
                PlayerPrefs.SetInt(diamondKey.ToString(), PlayerPrefs.GetInt(diamondKey.ToString(), 0) + param1);
                break;
            case (int)ConstEnum.RewardType.Item:
                // Item and Stuff share PlayerPrefs keyed by the bare id, the same store that
                // ModelInventory reads for missile stock.
                PlayerPrefs.SetInt(param1.ToString(), PlayerPrefs.GetInt(param1.ToString(), 0) + param2);
                if (rewardInfo.itemList.ContainsKey(param1))
                    rewardInfo.itemList[param1] += param2;
                else
                    rewardInfo.itemList.Add(param1, param2);
                break;
            case (int)ConstEnum.RewardType.Stuff:
                PlayerPrefs.SetInt(param1.ToString(), PlayerPrefs.GetInt(param1.ToString(), 0) + param2);
                if (rewardInfo.stuffList.ContainsKey(param1))
                    rewardInfo.stuffList[param1] += param2;
                else
                    rewardInfo.stuffList.Add(param1, param2);
                break;
            case (int)ConstEnum.RewardType.RewardGold:
                rewardInfo.gold += param1;
                break;
            case (int)ConstEnum.RewardType.Gold:
                rewardInfo.gold += param1;
                break;
        }
    }

    public string UnlockMilitary()
    {
        return mCastleMap.unlock;
    }

    /// <summary>
    /// Returns the id of the first defending unit that ConstantFun marks as a boss, or 0 when there
    /// is none.
    /// </summary>
    public int GetBossId()
    {
        foreach (var unit in modelMilitoryList)
        {
            if (ConstantFun.IsBoss(int.Parse(unit.UnitID)))
                return int.Parse(unit.UnitID);
        }
        return 0;
    }

    /// <summary>
    /// Running totals filled by GetReward; both dictionaries map an id to the amount received.
    /// </summary>
    public struct RewardInfo
    {
        public int diamond;
        public int gold;
        public Dictionary<int, int> itemList;
        public Dictionary<int, int> stuffList;
    }

    public struct StarReward
    {
        public int type;
        public int param1;
        public int param2;
    }
}
