/*
 * Adds up the gold and crystal taken during one level, starting from zero after Init. A gold
 * change notifies views with the new total, while RobWater only adds to the crystal total.
 */
using UnityEngine;
using Core.MVC;

/***
 * 记录此次关卡的拿走数据
 * ***/
public class ModelRecord : Model
{
    private int _spoilsGoldGet;
    private int _spoilsCrystalGet;

    public int SpoilsGoldGet
    {
        get { return _spoilsGoldGet; }
    }

    public int SpoilsCrystalGet
    {
        get { return _spoilsCrystalGet; }
    }

    public void Init()
    {
        _spoilsGoldGet = 0;
        _spoilsCrystalGet = 0;
    }

    public void RobGold(int count)
    {
        if (count == 0) return;
        _spoilsGoldGet += count;
        Refresh(RecordEvents.SelfGoldChange, new object[] { _spoilsGoldGet });
    }

    public void RobWater(int count)
    {
        if (count == 0) return;
        _spoilsCrystalGet += count;
    }
}
