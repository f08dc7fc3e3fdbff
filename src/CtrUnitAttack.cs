/*
 * Handles unit combat events. UnitAttack damages a ModelBlock, UnitAttackUnit damages a ModelUnit
 * and refreshes the boss HP bar, MilitaryDie forwards the unit id string to the game window's
 * target tracker, and the AttackBoss handler is empty.
 */
using UnityEngine;

public class CtrUnitAttack : Core.MVC.Controller
{
     
    public CtrUnitAttack()
    {
    }
    
    override public void RegistEventHandle()
    {
        this.AddEventHandler(EventTypes.UnitAttack,UnitAttackHandle);
        this.AddEventHandler(EventTypes.MilitaryDie, UnitDieHandle);
        this.AddEventHandler(EventTypes.UnitAttackUnit, UnitAttackUnit);
        this.AddEventHandler(EventTypes.AttackBoss, AttackBossHandle);
    }
    
    /// <summary>
    /// 单位攻击时，处理函数。
    /// </summary>
    void UnitAttackHandle(params object[] objs)
    {
        ModelBlock block = objs[0] as ModelBlock;

        // A first argument that is not a ModelBlock is ignored.
        if (block == null)
            return;

        int demage = (int)objs[1];
        block.GetAttack(demage);
    }

    /// <summary>
    /// 单位因为多种原因死亡
    /// </summary>
    void UnitDieHandle(params object[] objs)
    {
        UIGame gameWindow = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
        // When the game window is not open, the death is not counted in the target life counts.
        if (gameWindow == null)
            return;
       
        gameWindow.GameTarget.UpdateUnitLifeCount((string)objs[0]);      
    }

    void UnitAttackUnit(params object[] objs)
    {
        // This path hits the unit directly, not through modelMilitary, then refreshes the boss's HP bar.
        ModelUnit unit = objs[0] as ModelUnit;
        
        if (unit == null)
            return;
        
        int demage = (int)objs[1];
        unit.GetAttack(demage);
		
		UIGame gameWindow = (UIGame)UIManager.GetInstance().GetGameWindow (WindowID.WindowID_Game);
		// The boss check parses UnitID as an int.
		if (ConstantFun.IsBoss(int.Parse(unit.UnitID)))
			gameWindow.UpdateHPBar (unit._life, unit._maxLife);
    }

	/// <summary>
    /// boss攻击
    /// </summary>
    void AttackBossHandle(params object[] objs) {
    }
}
