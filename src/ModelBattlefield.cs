/*
 * Holds the state of the current level in a singleton that is created on first access and owns
 * five sub-models: grid, castle, record, military and inventory. Init must run before any
 * sub-model is used, because it creates all five fresh for the given map id, resets AttackID and
 * initialises them in that order. ModelMilitary reaches the inventory back through Instance.
 * DestorySelf drops the sub-models but keeps the map id.
 */
using Core.CSV;
using Core.MVC;
using UnityEngine;

/***
 * 存储关卡相关数据
 * **/
public class ModelBattlefield : Model
{
    private static ModelBattlefield _instance;
    private int attackID;

    public ModelGrid modelGrid;
    public ModelCastle modelCastle;
    public ModelRecord modelRecord;
    public ModelMilitary modelMilitary;
    public ModelInventory modelInventory;

    private string _mapId;

    public static ModelBattlefield Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ModelBattlefield();
            return _instance;
        }
    }

    public int AttackID
    {
        get { return attackID; }
        set
        {
            if (attackID != value)
            {
                attackID = value;
            }
                
        }
    }

    /// <summary>
    /// Calling Init again replaces every sub-model, so anything still holding one of the old ones
    /// goes stale.
    /// </summary>
    public void Init(string mapID)
    {
		_mapId = mapID;
        modelGrid = new ModelGrid();
        modelCastle = new ModelCastle();
        modelRecord = new ModelRecord();
        modelMilitary = new ModelMilitary();
        modelInventory = new ModelInventory();
        attackID = 0;
        modelGrid.Init();
        modelCastle.Init(mapID);
        modelRecord.Init();
        modelMilitary.Init();
        modelInventory.Init(mapID);
    }

    public void DestorySelf()
    {
        modelGrid = null;
        modelCastle = null;
        modelRecord = null;
        modelMilitary = null;
        modelInventory = null;
    }

    public string CurMapID
    {
        get { return _mapId; }
    }
}
