/*
 * A room placed in the castle editor, holding its table id, footprint size, building type and grid
 * origin, which Init loads from the TemplateEditRoom table. ModelEditCastle moves it cell by cell
 * and uses listIndex as its place in the castle's room list. The room forwards selection, moves
 * and removal to its view through Refresh.
 */
using Core.MVC;
using Core.CSV;
using UnityEngine;

//不声明struct 内部空间可能无法识别Vector2i 相关信息
public struct Vector2i
{
    public int x;
    public int y;
    public Vector2i(int _x, int _y)
    {
        x = _x;
        y = _y;
    }
}

public class ModelEditRoom : Model
{
    public string prefabPath;
    private string roomId;
    private int _gridsWidth;
    private int _gridsHeight;
    private int _gridX;
    private int _gridY;
    private int _listIndex; //在castle中的list位置

    private BuildingTypes _buildingType;
    private const int OFFSET_X = 27;
    private const int OFFSET_Y = 0;
    private const int GRID_SIZE = 1;

    #region 属性

    public string RoomId
    {
        get { return roomId; }
    }

    public int gridsWidth
    {
        get { return _gridsWidth; }
    }

    public int gridsHeight
    {
        get { return _gridsHeight; }
    }

    public int listIndex
    {
        get { return _listIndex; }
        set { _listIndex = value; }
    }

    public int gridX
    {
        get { return _gridX; }
    }

    public int gridY
    {
        get { return _gridY; }
    }

    public BuildingTypes buildingType
    {
        get { return _buildingType; }
    }

    #endregion


    /// <summary>
    /// Init属于必须实现的函数
    /// 将属性参数设置写在这里面，之后通过model来进行初始化
    /// </summary>
    /// <param name="id"></param>
    /// <param name="gridX"></param>
    /// <param name="gridY"></param>
    public void Init(string id, int gridX, int gridY)
    {
        roomId = id;
        _gridX = gridX;
        _gridY = gridY;
        var ter = CSVManager.GetInstance().GetData<TemplateEditRoom>(id);
        prefabPath = ter.prefabName;
        _gridsWidth = ter.gridsWidth;
        _gridsHeight = ter.gridsHeight;
        _buildingType = (BuildingTypes)ter.buildType;
    }

    /// <summary>
    /// 更新模型坐标
    /// </summary>
    /// <param name="vec"></param>
    /// <param name="posIsOk"></param>
    public void EditUpdateGridPos(Vector2i vec, bool posIsOk)
    {
        _gridX = vec.x;
        _gridY = vec.y;
        // The view receives posIsOk, the placement check result for this spot.
        Refresh(EditBuildingEvents.UpdateGridPos, posIsOk);
    }

    public void EditSelectBuiding()
    {
        Refresh(EditBuildingEvents.SelectBuiding);
    }

    public void EditBuildingClean()
    {
        Refresh(EditBuildingEvents.DestroyBuilding);
    }

    public Vector3 PointToPos()
    {
        // Each cell is one unit wide and the grid starts at x 27: cell (3,2) maps to (30,2,0).
        return new Vector3(gridX * GRID_SIZE + OFFSET_X, gridY * GRID_SIZE + OFFSET_Y, 0);
    }

}
