using UnityEngine;
using Core.MVC;

/// <summary>
/// Battle scene for the story levels; the instance is set and initialised in Awake.
/// </summary>
public class ManagerBattlefield : BattleBase
{
	private static ManagerBattlefield _instance;

	public static ManagerBattlefield Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
		_instance.Init();
	}

	override public void Init()
	{
		base.Init();
		ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Select_AttackItem;
	}

	/// <summary>
	/// Builds the same level again and enters it anew.
	/// </summary>
	override public void Restart()
	{
		base.Restart();
		ManagerController.Instance.ReleaseCTR(1);
		ModelBattlefield.Instance.Init(ModelBattlefield.Instance.CurMapID);
		ManagerController.Instance.InitCTR(1);
		NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneBattlefield, string.Empty);
	}

	/// <summary>
	/// The battle ends; two seconds on, its controllers stop and a won map that unlocks a troop
	/// announces it, else the result shows.
	/// </summary>
	override public void GameOver()
	{
		base.GameOver();
		Invoke("ShowResult", 2f);
	}

	void ShowResult()
	{
		ManagerController.Instance.ReleaseCTR(1);
		string unlock = ModelBattlefield.Instance.modelCastle.UnlockMilitary();
		if (unlock == string.Empty || !ModelBattlefield.Instance.modelCastle.RoomCoreDestory)
		{
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_Result);
			return;
		}
		UIUnlock window = (UIUnlock)UIManager.GetInstance().ShowWindow(WindowID.WindowID_Unlock);
		window.SetIcon(unlock);
	}

	/// <summary>
	/// Leaves this level and enters the next one.
	/// </summary>
	public void NextLevel()
	{
		base.Restart();
		ManagerController.Instance.ReleaseCTR(1);
		ToolSingleton<LevelManager>.Instance.SelSmallLevel++;
		NotifyManager.RaiseEvent(EventTypes.EnterLevel, ToolSingleton<LevelManager>.Instance.SelSmallLevel + 1000);
	}

	/// <summary>
	/// Leaves the battle for the level map.
	/// </summary>
	public void ReturnUILevel()
	{
		NotifyManager.RaiseEvent(EventTypes.ReturnMap);
	}
}
