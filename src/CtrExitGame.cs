/*
 * Tears down a battle: both handlers destroy the battlefield model and clean the prefab factory.
 * ExitGame releases controller group 1 and goes to the pre-battle scene; ReturnMap releases group
 * 5 for an activity or 1 for a level and returns to the level scene, tagged "Activity" or "Level".
 */
using Core.MVC;
using UnityEngine;

using Core.Asset;

public class CtrExitGame : Controller
{
	public CtrExitGame()
	{
	}

	private void ExitGameHandle(params object[] objs)
	{
		ModelBattlefield.Instance.DestorySelf();
		ManagerController.Instance.ReleaseCTR(1);
        ToolSingleton<AssetPrefabFactory>.Instance.Clean();
        base.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneBattlePre, string.Empty);
	}

	public override void RegistEventHandle()
	{
		base.AddEventHandler(EventTypes.ExitGame, new NotifyManager.StandardDelegate(this.ExitGameHandle));
		base.AddEventHandler(EventTypes.ReturnMap, new NotifyManager.StandardDelegate(this.ReturnMapHandle));
	}

	private void ReturnMapHandle(params object[] objs)
	{
		ModelBattlefield.Instance.DestorySelf();
		ToolSingleton<AssetPrefabFactory>.Instance.Clean();
		// The activity manager is checked first, so it wins if both exist; if neither exists, no
		// controllers are released and no scene change is raised.
		if (ManagerActivity.Instance)
		{
			ManagerController.Instance.ReleaseCTR(5);
			base.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneLevel, "Activity");
		}
		else if (ManagerBattlefield.Instance)
		{
			ManagerController.Instance.ReleaseCTR(1);
			base.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.SceneLevel, "Level");
		}
	}
}
