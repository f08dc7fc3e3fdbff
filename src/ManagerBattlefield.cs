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
}
