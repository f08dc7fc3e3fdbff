/*
 * Sets up a defense building from the TemplateDefense table and the per-room RoomsData values,
 * then gives its core the attack settings.
 */
using Core.MVC;
using Core.CSV;
using UnityEngine;

public class ModelDefense : ModelBuilding
{
    /// <summary>
    /// model层初始化时调用，封装业务逻辑
    /// paramId 数据表根据此id查找信息
    /// </summary>
    /// <param name="gridX"></param>
    /// <param name="gridY"></param>
    public virtual void Init(int dataId, string paramID, int gridX, int gridY)
    {
        var defenseData = CSVManager.GetInstance().GetData<TemplateDefense>(paramID);

        // Passing BuildingTypes.Defense before InitBlockData makes the core a ModelCoreDefense,
        // which the cast below depends on.
        base.Init(gridX, gridY, BuildingTypes.Defense);
        InitBlockData(dataId, paramID, defenseData.prefabName);

        var bulletId = RoomsData.Instance().get(dataId, int.Parse(paramID), "bulletID");
        var interval = RoomsData.Instance().getFloat(dataId, int.Parse(paramID), "attackInterval");

        (theCore as ModelCoreDefense).InitDefense(interval, defenseData.seekRadius, bulletId, defenseData.shape, defenseData.height);
    }
}
