/*
 * A building made of five ModelBlock parts (a core, two walls, a ceiling and a floor), whose
 * lives, defense and materials come from RoomsData. Init must run before InitBlockData, because
 * the building type it stores decides whether the core is a defense core or a room core.
 * Destroying both walls collapses the ceiling, and the core's destruction is raised as a
 * CoreDestory event. SupportPointsRuined collapses the building and all parts together.
 */
using Core.CSV;
using Core.MVC;
using UnityEngine;

public class ModelBuilding : Model
{
    public string prefabPath;
    public float collapseTime;

    public ModelBlock theCore;
    public ModelWall leftWall, rightWall;
    public ModelGround theCeiling, theFloor;

    protected int _gridX;
    protected int _gridY;
    private BuildingTypes _buildingType;
    private Vector3 _initPos;
    private int _wallCount;
    private string mRoomId;

    protected virtual void Init(int gridX, int gridY, BuildingTypes type)
    {
        _buildingType = type;
        _gridX = gridX;
        _gridY = gridY;
        collapseTime = 0.5f;
    }

    protected void InitBlockData(int dataId, string roomId, string prefab)
    {
        _wallCount = 2;     //每个对象有两边墙
        prefabPath = "Building/Prefab/" + prefab;
        mRoomId = roomId;

        var coreLife = RoomsData.Instance().getInt(dataId, int.Parse(roomId), "coreLife");
        var leftLife = RoomsData.Instance().getInt(dataId, int.Parse(roomId), "leftLife");
        var rightLife = RoomsData.Instance().getInt(dataId, int.Parse(roomId), "rightLife");
        var ceilingLife = RoomsData.Instance().getInt(dataId, int.Parse(roomId), "ceilingLife");
        var floorLife = RoomsData.Instance().getInt(dataId, int.Parse(roomId), "floorLife");
        var defens = RoomsData.Instance().getInt(dataId, int.Parse(roomId), "defens");
        if (_buildingType == BuildingTypes.Defense || _buildingType == BuildingTypes.Abstacle)
            theCore = new ModelCoreDefense();
        else 
            theCore = new ModelCoreRoom();

        theCore.Init(coreLife, collapseTime, defens, RoomsData.Instance().get(dataId, int.Parse(roomId), "coreMaterial"), CoreDestory);

        leftWall = new ModelWall();
        leftWall.Init(leftLife, collapseTime, defens, RoomsData.Instance().get(dataId, int.Parse(roomId), "wallMaterial"), WallDestory);
        rightWall = new ModelWall();
        rightWall.Init(rightLife, collapseTime, defens, RoomsData.Instance().get(dataId, int.Parse(roomId), "wallMaterial"), WallDestory);

        theCeiling = new ModelGround();
        // Ceiling and floor get no defense and no destroy callback; the floor also has no
        // material.
        theCeiling.Init(ceilingLife, collapseTime, 0, RoomsData.Instance().get(dataId, int.Parse(roomId), "ceilingMaterial"), null);

        theFloor = new ModelGround();
        theFloor.Init(floorLife, collapseTime, 0, string.Empty, null);
    }

    protected virtual void CoreDestory()
    {
        RaiseEvent(EventTypes.CoreDestory, mRoomId, _buildingType);     // 回传删节点信息
    }

    public void WallDestory()
    {
        // Each wall's destroy callback lands here; the second one brings the count from 2 to 0 and
        // collapses the ceiling.
        _wallCount--;
        if (_wallCount == 0)
        {
            theCeiling.Collapse();
        }
    }

    public Vector3 InitPos
    {
        get
        {
            // Vector3.zero marks the position as not yet computed, so a grid point that really
            // maps to zero is recomputed on every read.
            if (_initPos == Vector3.zero)
            {
                _initPos = ModelGrid.PointToPos(_gridX, _gridY);
            }
            return _initPos;
        }
    }

    protected void Collapse()
    {
        Refresh(BuildingEvents.Collapse);

        // Screen shake goes to the battlefield manager when present, otherwise to the activity
        // manager.
        if (ManagerBattlefield.Instance)
            ManagerBattlefield.Instance.EnableShake();

        else if (ManagerActivity.Instance)
            ManagerActivity.Instance.EnableShake();

    }

    public virtual void SupportPointsRuined()
    {
        Collapse();
        theCore.Collapse();
        // The ceiling collapses before the walls, so when the walls' callbacks then bring the wall
        // count to zero, its second Collapse finds _isExist false and does nothing.
        theCeiling.Collapse();
        theFloor.Collapse();
        leftWall.Collapse();
        rightWall.Collapse();
    }


}
