/*
 * Decides when a battle ends by setting the game state manager's next state to GS_Game_Over.
 * Timeout and EndGame end it at once, as does destruction of the core room's core. Running out of
 * inventory ends it only once all attack items are also cleared, and those two events may arrive
 * in either order.
 */
using Core.MVC;

public class CtrGameOver : Controller
{
	/// <summary>
	/// Set when InventoryExhausted fires and reset by Init, so each battle starts with it false.
	/// </summary>
	private bool _isInventoryExhausted;

	public CtrGameOver()
	{
	}

	public override void Init()
	{
		base.Init();
		this._isInventoryExhausted = false;
	}

	private void CoreDestoryHandle(params object[] objs)
	{
		ModelBattlefield.Instance.modelCastle.CoreDestory((string)objs[0], (BuildingTypes)((int)objs[1]));
		UIGame gameWindowScript = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
		// The castle info is refreshed for every destroyed core, not only the one that ends the
		// game.
		gameWindowScript.GameTarget.UpdateCastleInfo();
		// Only the core of the core room (RoomCore, 1) ends the battle, and the HP bar is drawn as 0 of 1.
		if ((int)objs[1] == (int)BuildingTypes.RoomCore)
		{
			gameWindowScript.UpdateHPBar(0, 1);
			this.GameOver();
		}
	}

	private void EndGameHandle(params object[] objs)
	{
		this.GameOver();
	}

	private void InventoryExhaustedHandle(params object[] objs)
	{
		this._isInventoryExhausted = true;
		// If attack items are still in play, the game waits; AttackItemClear ends it later because
		// the flag is now set.
		if (ModelBattlefield.Instance.modelMilitary.IsAttackItemClear)
		{
			this.GameOver();
		}
	}

	private void AccackItemClearHandle(params object[] objs)
	{
		// Without exhausted inventory, clearing the attack items alone does not end the game.
		if (this._isInventoryExhausted)
		{
			this.GameOver();
		}
	}

	private void GameOver()
	{
		ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Over;
	}

	public override void RegistEventHandle()
	{
		base.AddEventHandler(EventTypes.CoreDestory, new NotifyManager.StandardDelegate(this.CoreDestoryHandle));
		base.AddEventHandler(EventTypes.TimeOut, new NotifyManager.StandardDelegate(this.EndGameHandle));
		base.AddEventHandler(EventTypes.EndGame, new NotifyManager.StandardDelegate(this.EndGameHandle));
		base.AddEventHandler(EventTypes.InventoryExhausted, new NotifyManager.StandardDelegate(this.InventoryExhaustedHandle));
		base.AddEventHandler(EventTypes.AttackItemClear, new NotifyManager.StandardDelegate(this.AccackItemClearHandle));
	}
}
