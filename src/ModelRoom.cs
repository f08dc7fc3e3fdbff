/*
 * Sets up a room building: its id decides whether it is a core room, a defense room or an ordinary
 * room worth gold, and the core block receives that gold as spoils.
 */
using Core.MVC;
using Core.CSV;

public class ModelRoom : ModelBuilding
{
    private BuildingTypes _buildType;       //Core模型类初始化的时候会用到 必须先于InitCore调用
    private string _id;

    public ModelRoom() { }

    public void Init(int dataid, string id, int gridX, int gridY)
    {
        _gridX = gridX;
        _gridY = gridY;
        _id = id;
        int gold = 0;   //建筑物价值
        int roomId = int.Parse(id);
        // Only rooms that are neither core nor defense read a gold value; the others give their
        // core 0 spoils.
        if (ConstantFun.IsCoreRoom(roomId))
            BuildType = BuildingTypes.RoomCore;     //核心模块
        else if (ConstantFun.IsDefenseRoom(roomId))
            BuildType = BuildingTypes.Defense;     //防御？
        else
            gold = RoomsData.Instance().getInt(dataid, int.Parse(id), "gold");
        var roomData = CSVManager.GetInstance().GetData<TemplateRoom>(id);
        base.Init(gridX, gridY, BuildType);
        InitBlockData(dataid, id, roomData.prefabName);
        (theCore as ModelCoreRoom).InitSpoils(gold);
    }

    public BuildingTypes BuildType
    {
        get { return _buildType; }
        set { _buildType = value; }
    }
    public string GetRoomID
    {
        get
        {
            return _id;
        }
    }
}
