/*
 * Handles SpoilsChange by passing the int count in objs[0] to the record model's RobGold, first
 * playing the coin sound when the count is nonzero.
 */
using UnityEngine;

public class CtrSpoilsChange : Core.MVC.Controller {

    public CtrSpoilsChange()
    {

    }

    override public void RegistEventHandle()
    {
        this.AddEventHandler(EventTypes.SpoilsChange, SpoilsChangeHandler);
    }

    /// <summary>
    /// 战利品发生变化。
    /// </summary>
    void SpoilsChangeHandler(params object[] objs)
    {
        int count = (int)objs[0];
        if(count!=0)
        {
            ManagerAudio.PlayAudio("steal_coins_01");
        }
        // Called even when the count is 0.
        ModelBattlefield.Instance.modelRecord.RobGold (count);
    }
}
