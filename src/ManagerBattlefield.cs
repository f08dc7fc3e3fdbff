using UnityEngine;
using Core.Asset;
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

	override public void GameOver()
	{
		base.GameOver();
		// The result window opens after a 2 second delay so the end of the battle stays visible.
		Invoke("ShowResult", 2f);
	}

	void ShowResult()
	{
		UIManager.GetInstance().ShowWindow(WindowID.WindowID_Result);
	}

	/// <summary>
	/// Leaves the battle and enters the level after this one.
	/// </summary>
	public void NextLevel()
	{
		Release();
		ToolSingleton<LevelManager>.Instance.SelSmallLevel++;
		NotifyManager.RaiseEvent(EventTypes.EnterLevel, ToolSingleton<LevelManager>.Instance.SelSmallLevel + 1000);
	}

	/// <summary>
	/// Leaves the battle for the level map.
	/// </summary>
	public void ReturnUILevel()
	{
		Release();
		NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneLevel, "Level");
	}

	private void Release()
	{
		ModelBattlefield.Instance.DestorySelf();
		ManagerController.Instance.ReleaseCTR(1);
		ToolSingleton<AssetPrefabFactory>.Instance.Clean();
	}
}
